/*
 * RotationScript, xcurve and zcurve each run the same frame loop on their own copies of state.
 * Axis input moves s within [0, π/2] and speed within [0, 5], and speed advances a phase t around
 * 0..2π, with an optional hold after each lap. A unit quaternion built from s and t becomes the
 * object's rotation. In CameraFollow state 2, each also traces one full lap of a 2-unit point with
 * its LineRenderer.
 */
using UnityEngine;

public class RotationScript : MonoBehaviour {
	public LineRenderer line;
	public GameObject camera;
	private CameraFollow otherScript;
	/// <summary>
	/// HUDUpdater reads s and speed for bars with totals π/2 and 5.
	/// </summary>
	public float s;
	public float speed;
	private float t;
	/// <summary>
	/// Is 1 while pausing is toggled on, else 0. At each wrap it is copied into curPauseTime, which
	/// then drains at speed per second while t is held.
	/// </summary>
	private float pauseTime;
	private float curPauseTime;
	private bool pausing;
	private bool rVisible = true;
	/// <summary>
	/// Samples per traced lap; the line gets n + 1 vertices.
	/// </summary>
	public int n = 100;

	// Use this for initialization
	void Start () {
		// Width runs from 0 at the first vertex to 0.2 at the last, so the trace tapers toward the
		// current pose.
		line.SetWidth (0f, 0.2f);
		otherScript = camera.GetComponent<CameraFollow>();

	}
	

	// Update is called once per frame
	void Update () {
		if(Input.GetKey("escape"))
			Application.Quit();

		if (Input.GetButtonDown ("RedOn")) {
			rVisible = !rVisible;}

		if (!rVisible)
			line.SetWidth (0f, 0f);
		else
			line.SetWidth (0f, 0.2f);

		// Holding Horizontal at 1 for about 1.57 s takes s from 0 to its cap of π/2.
		s += Input.GetAxis ("Horizontal") * Time.deltaTime;
		if (s < 0) {
			s = 0;
		} else if (s > Mathf.PI / 2) {
			s = Mathf.PI/2;
		}

		speed += Input.GetAxis ("Vertical") * Time.deltaTime;
		if (speed < 0) {
			speed = 0;
		} else if (speed > 5f) {
			speed = 5f;
		}

		if (Input.GetKeyDown("t")) {
			pausing = !pausing;
		}
		if (pausing == false) {
			pauseTime = 0f;
		} else {
			pauseTime = 1f;
		}

		// With pausing on and speed 2, the hold after a lap lasts 1 / 2 = 0.5 s; at speed 0,
		// neither t nor the hold moves.
		if (curPauseTime > 0) {
			curPauseTime -= speed * Time.deltaTime;
			if (curPauseTime <= 0) {
				curPauseTime = 0;
			}
		} else {
			t += speed * Time.deltaTime;
		}
		// The wrap drops any overshoot past 2π rather than carrying it into the next lap.
		if (t >= 2 * Mathf.PI) {
			t = 0;
			curPauseTime = pauseTime;
		}

		Quaternion q;

		// y² + z² + w² equals 1 for every s and t. At s = π/2, q stays (0, 1, 0, 0) whatever t is;
		// at s = 0 it is (0, cos t, 0, sin t).
		q.y = 1 - 2 * Mathf.Pow(Mathf.Cos(s),2) * Mathf.Pow(Mathf.Sin(t/2),2);
		q.z = Mathf.Sin(2 * s) * Mathf.Pow(Mathf.Sin(t/2),2);
		q.x = 0;
		q.w = Mathf.Cos(s) * Mathf.Sin(t);
		// Unity applies the right-hand factor first, so the 180° y turn acts in the object's local
		// frame.
		q = q * Quaternion.Euler (0, 180, 0);

		transform.rotation = q;


		// Vertex i uses phase t + i·2π/n (steps of about 0.0628 rad for n = 100), so vertex 0
		// matches q and vertex n repeats it, closing the lap.
		if (otherScript.state == 2) {
			float sliceSize = 2 * Mathf.PI / n;
			line.SetVertexCount (n + 1);
			for (int i = 0; i < n; ++i) {
				Quaternion curQuaternion;
					
				curQuaternion.y = 1 - 2 * Mathf.Pow(Mathf.Cos(s),2) * Mathf.Pow(Mathf.Sin((i*sliceSize+t)/2),2);
				curQuaternion.z = Mathf.Sin(2 * s) * Mathf.Pow(Mathf.Sin((i*sliceSize+t)/2),2);
				curQuaternion.x = 0;
				curQuaternion.w = Mathf.Cos(s) * Mathf.Sin(i*sliceSize+t);
				curQuaternion = curQuaternion * Quaternion.Euler (0, 180, 0);
				line.SetPosition (i, (curQuaternion * new Vector3(2f,0,0)));
			}
			line.SetPosition (n, (q * new Vector3 (2f, 0, 0)));

		} else {
			// A single vertex leaves no segment, hiding the trace outside state 2.
			line.SetVertexCount (1);
		}
	}
}

public class intro : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

/// <summary>
/// Same loop as RotationScript, toggled by BlueOn, with the identity Euler(0,0,0) as its extra turn
/// and tracing (0, 0, 2).
/// </summary>
public class xcurve: MonoBehaviour {
	public LineRenderer line;
	public GameObject camera;
	private CameraFollow otherScript;
	public float s;
	public float speed;
	private float t;
	private float pauseTime;
	private float curPauseTime;
	private bool pausing;
	private bool bVisible = true;
	public int n = 100;

	// Use this for initialization
	void Start () {
		line.SetWidth (0f, 0.2f);
		otherScript = camera.GetComponent<CameraFollow>();
		
	}
	// Update is called once per frame
	void Update () {
		
		if (Input.GetButtonDown ("BlueOn")) {
			bVisible = !bVisible;}
		
		if (!bVisible)
			line.SetWidth (0f, 0f);
		else
			line.SetWidth (0f, 0.2f);


		s += Input.GetAxis ("Horizontal") * Time.deltaTime;
		if (s < 0) {
			s = 0;
		} else if (s > Mathf.PI / 2) {
			s = Mathf.PI/2;
		}
		
		speed += Input.GetAxis ("Vertical") * Time.deltaTime;
		if (speed < 0) {
			speed = 0;
		} else if (speed > 5f) {
			speed = 5f;
		}

		if (Input.GetKeyDown("t")) {
			pausing = !pausing;
		}
		if (pausing == false) {
			pauseTime = 0f;
		} else {
			pauseTime = 1f;
		}
		
		if (curPauseTime > 0) {
			curPauseTime -= speed * Time.deltaTime;
			if (curPauseTime <= 0) {
				curPauseTime = 0;
			}
		} else {
			t += speed * Time.deltaTime;
		}
		if (t >= 2 * Mathf.PI) {
			t = 0;
			curPauseTime = pauseTime;
		}
		
		Quaternion q;
		q.y = 1 - 2 * Mathf.Pow(Mathf.Cos(s),2) * Mathf.Pow(Mathf.Sin(t/2),2);
		q.z = Mathf.Sin(2 * s) * Mathf.Pow(Mathf.Sin(t/2),2);
		q.x = 0;
		q.w = Mathf.Cos(s) * Mathf.Sin(t);
		q = q * Quaternion.Euler (0, 0, 0);
		
		transform.rotation = q;

		if (otherScript.state == 2) {
			float sliceSize = 2 * Mathf.PI / n;
			line.SetVertexCount (n + 1);
			for (int i = 0; i < n; ++i) {
				Quaternion curQuaternion;
				
				curQuaternion.y = 1 - 2 * Mathf.Pow(Mathf.Cos(s),2) * Mathf.Pow(Mathf.Sin((i*sliceSize+t)/2),2);
				curQuaternion.z = Mathf.Sin(2 * s) * Mathf.Pow(Mathf.Sin((i*sliceSize+t)/2),2);
				curQuaternion.x = 0;
				curQuaternion.w = Mathf.Cos(s) * Mathf.Sin(i*sliceSize+t);
				curQuaternion = curQuaternion * Quaternion.Euler (0, 0, 0);
				line.SetPosition (i, (curQuaternion * new Vector3(0,0,2f)));
			}
			line.SetPosition (n, (q * new Vector3 (0, 0, 2f)));
			
		} else {
			line.SetVertexCount (1);
		}
	}
}


/// <summary>
/// Same loop again, toggled by GreenOn, with a 0.07 end width and tracing (0, 2, 0).
/// </summary>
public class zcurve: MonoBehaviour {
	public LineRenderer line;
	public GameObject camera;
	private CameraFollow otherScript;
	public float s;
	public float speed;
	private float t;
	private float pauseTime;
	private float curPauseTime;
	private bool pausing;
	private bool gVisible = true;
	public int n = 100;

	// Use this for initialization
	void Start () {
		line.SetWidth (0f, 0.2f);
		otherScript = camera.GetComponent<CameraFollow>();

	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetButtonDown ("GreenOn")) {
			gVisible = !gVisible;}

		if (!gVisible)
			line.SetWidth (0f, 0f);
		else
			line.SetWidth (0f, 0.07f);


		s += Input.GetAxis ("Horizontal") * Time.deltaTime;
		if (s < 0) {
			s = 0;
		} else if (s > Mathf.PI / 2) {
			s = Mathf.PI/2;
		}
		
		speed += Input.GetAxis ("Vertical") * Time.deltaTime;
		if (speed < 0) {
			speed = 0;
		} else if (speed > 5f) {
			speed = 5f;
		}

		if (Input.GetKeyDown("t")) {
			pausing = !pausing;
		}
		if (pausing == false) {
			pauseTime = 0f;
		} else {
			pauseTime = 1f;
		}
		
		if (curPauseTime > 0) {
			curPauseTime -= speed * Time.deltaTime;
			if (curPauseTime <= 0) {
				curPauseTime = 0;
			}
		} else {
			t += speed * Time.deltaTime;
		}
		if (t >= 2 * Mathf.PI) {
			t = 0;
			curPauseTime = pauseTime;
		}

		
		Quaternion q;

		
		q.y = 1 - 2 * Mathf.Pow(Mathf.Cos(s),2) * Mathf.Pow(Mathf.Sin(t/2),2);
		q.z = Mathf.Sin(2 * s) * Mathf.Pow(Mathf.Sin(t/2),2);
		q.x = 0;
		q.w = Mathf.Cos(s) * Mathf.Sin(t);
		q = q * Quaternion.Euler (0, 180, 0);
		
		transform.rotation = q;


		if (otherScript.state == 2) {
			float sliceSize = 2 * Mathf.PI / n;
			line.SetVertexCount (n + 1);
			for (int i = 0; i < n; ++i) {
				Quaternion curQuaternion;
				
				curQuaternion.y = 1 - 2 * Mathf.Pow(Mathf.Cos(s),2) * Mathf.Pow(Mathf.Sin((i*sliceSize+t)/2),2);
				curQuaternion.z = Mathf.Sin(2 * s) * Mathf.Pow(Mathf.Sin((i*sliceSize+t)/2),2);
				curQuaternion.x = 0;
				curQuaternion.w = Mathf.Cos(s) * Mathf.Sin(i*sliceSize+t);
				curQuaternion = curQuaternion * Quaternion.Euler (0, 180, 0);
				// The 180° y turn leaves (0, 2, 0) unchanged, so only curQuaternion moves the
				// point.
				line.SetPosition (i, (curQuaternion * new Vector3(0,2f,0)));
			}
			line.SetPosition (n, (q * new Vector3 (0, 2f, 0)));
			
		} else {
			line.SetVertexCount (1);
		}

	}
}
