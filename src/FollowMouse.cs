using UnityEngine;

public class FollowMouse : MonoBehaviour {

	private float yaw;
	private float pitch;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Yaw and pitch build up without limit, so the view can turn fully around either axis.
		yaw += Input.GetAxis ("Mouse X");
		pitch -= Input.GetAxis ("Mouse Y");
		transform.eulerAngles = new Vector3 (pitch, yaw, 0.0f);
	}
}
