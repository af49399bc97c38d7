using UnityEngine;

public class HUDUpdater : MonoBehaviour {
	public GameObject rotator;
	private RotationScript rote;
	private Bar SpeedBar;
	private Bar SBar;

	// Use this for initialization
	void Start () {
		rote = rotator.GetComponent<RotationScript> ();
		// The child order is fixed: child 0 holds the speed bar and child 1 holds the s bar.
		SpeedBar = transform.GetChild (0).gameObject.GetComponent<Bar> ();
		SBar = transform.GetChild (1).gameObject.GetComponent<Bar> ();
		// These totals match the clamps in RotationScript: speed runs from 0 to 5, and s from 0 to
		// pi/2.
		SpeedBar.total = 5f;
		SBar.total = Mathf.PI / 2f;
	}
	
	// Update is called once per frame
	void Update () {
		SpeedBar.SetAmount (rote.speed);
		SBar.SetAmount (rote.s);
	}
}

public class Plane : MonoBehaviour {
	public GameObject InitPlane;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The intro plane is removed at the same 28 second point, or on QuitCreds, as the bars and
		// lines are shown.
		if (Time.time >= 28f) {
			Destroy(InitPlane);
		}
		if (Input.GetButtonDown ("QuitCreds")) {
			Destroy(InitPlane);
		}
	}
}
