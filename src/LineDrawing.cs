/*
 * Three classes each draw a two-point LineRenderer segment. If start and end are both left at
 * zero, the segment defaults to 20 units through the object's position: along z for BlueLine, y
 * for GreenLine and x for RedLine. GreenLine shows at width 0.08 from the start. BlueLine and
 * RedLine start at zero width and widen to 0.05 once 28 seconds pass or QuitCreds is pressed, then
 * stay on.
 */
using UnityEngine;

public class BlueLine : MonoBehaviour {
	public Vector3 start;
	public Vector3 end;
	public LineRenderer lineRenderer;
	private bool blueOn;

	// Use this for initialization
	void Start () {
		// Both ends at zero count as unset, so a segment from origin to origin is replaced by the
		// default.
		if (start == Vector3.zero && end == Vector3.zero) {
			start = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 10);
			end = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 10);

		}
		lineRenderer.SetWidth (0f, 0f);
		lineRenderer.SetVertexCount (2);
		lineRenderer.SetPosition (0, start);
		lineRenderer.SetPosition (1, end);
	}
	void Update () {
		// GetButtonDown is true only in the press frame, so blueOn latches to keep the line
		// visible afterwards.
		if (Input.GetButtonDown ("QuitCreds") || Time.time >= 28f) {
			blueOn = true;
		}
		if (blueOn)
			lineRenderer.SetWidth (0.05f, 0.05f);
	}
}

public class GreenLine : MonoBehaviour {
	public Vector3 start;
	public Vector3 end;
	public LineRenderer lineRenderer;

	// Use this for initialization
	void Start () {
		if (start == Vector3.zero && end == Vector3.zero) {
			start = new Vector3 (transform.position.x, transform.position.y - 10, transform.position.z);
			end = new Vector3 (transform.position.x, transform.position.y + 10, transform.position.z);
			
		}
		lineRenderer.SetWidth (0.08f, 0.08f);
		lineRenderer.SetVertexCount (2);
		lineRenderer.SetPosition (0, start);
		lineRenderer.SetPosition (1, end);
	}
}

public class RedLine : MonoBehaviour {
	public Vector3 start;
	public Vector3 end;
	public LineRenderer lineRenderer;
	private bool redOn;

	// Use this for initialization
	void Start () {
		if (start == Vector3.zero && end == Vector3.zero) {
			start = new Vector3 (transform.position.x - 10, transform.position.y, transform.position.z);
			end = new Vector3 (transform.position.x + 10, transform.position.y, transform.position.z);
			
		}
		lineRenderer.SetWidth (0f, 0f);
		lineRenderer.SetVertexCount (2);
		lineRenderer.SetPosition (0, start);
		lineRenderer.SetPosition (1, end);
	}
	void Update () {
		if (Input.GetButtonDown ("QuitCreds") || Time.time >= 28f) {
			redOn = true;
		}
		if (redOn)
			lineRenderer.SetWidth (0.05f, 0.05f);
	}
}
