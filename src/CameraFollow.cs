/*
 * Moves the camera through three views, one per Fire1 press. In state 0 it shows littleRobot from
 * initialPosition. In state 1 it hides both objects, sits at the origin and copies rotator's
 * rotation each frame. In state 2 it shows basis from initialPosition. RotationScript, xcurve and
 * zcurve read state and trace their curves only in state 2.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public int state;
	public GameObject littleRobot;
	public GameObject basis;
	public GameObject rotator;
	public Vector3 initialPosition;

	// Use this for initialization
	void Start () {
		state = 0;
		littleRobot.SetActive (true);
		basis.SetActive (false);
		transform.position = initialPosition;
		// LookRotation of the negated position aims the camera at the world origin.
		transform.rotation = Quaternion.LookRotation (-transform.position);
	}
	
	// Update is called once per frame
	void Update () {

		if (state == 1) {
			transform.rotation = rotator.transform.rotation * Quaternion.Euler (0, 90, 0);
		}
		if (Input.GetButtonDown ("Fire1")) {
			state += 1;
			if (state > 2) {
				state = 0;
			}
			if (state == 0) {
				basis.SetActive (false);
				littleRobot.SetActive (true);
			} else if (state == 1) {
				basis.SetActive (false);
				littleRobot.SetActive (false);
			} else {
				basis.SetActive (true);
				littleRobot.SetActive (false);
			}
			if (state == 1) {
				transform.position = Vector3.zero;
			} else {
				transform.position = initialPosition;
				transform.rotation = Quaternion.LookRotation (-transform.position);
			}
		}
	}
}
