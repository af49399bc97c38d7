/*
 * Draws a bar whose x length shows amount as a share of total, clamped to 0..total, but only once
 * 28 seconds have passed or QuitCreds is pressed.
 */
using UnityEngine;

public class Bar : MonoBehaviour {
	public float size = 0.05f;
	public float amount;
	public float total;
	private bool On;

	// Use this for initialization
	void Start () {
		SetAmount (amount);
		transform.localScale = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void SetAmount (float newAmount) {
		if (Input.GetButtonDown ("QuitCreds")) {
			On = true;
		}
		if (Time.time >= 28f || On) {
			amount = newAmount;
			if (amount < 0) {
				amount = 0;
			} else if (amount > total) {
				amount = total;
			}
			// With size 0.05, a half-full bar gets x scale 24 × 0.05 × 0.5 = 0.6.
			transform.localScale = new Vector3 (24f * size * amount / total, size, size);
			// With size 0.05 the left edge stays at x = -0.72: a half bar has centre 12 × (0.025 -
			// 0.06) = -0.42 and half-width 0.3.
			transform.localPosition = new Vector3 (12f * (size * amount / total - 6f / 100f), transform.localPosition.y, transform.localPosition.z);
		}
	}
}
