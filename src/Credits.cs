using UnityEngine;

public class Credits : MonoBehaviour {
	public GameObject Textie;
	public float speed;
	public bool scrolling = true;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// The text moves a fixed distance each frame, so how fast it scrolls depends on the frame
		// rate.
		if (scrolling)
			Textie.transform.Translate (Vector3.up*speed);
	}
}
