/*
 * At Start, builds a lattice of grid lines by instantiating three prefabs. xline is placed at each
 * grid point of the plane x = 0, yline in y = 0 and zline in z = 0, spaced lineDistance apart
 * around the origin.
 */
using UnityEngine;

public class GraphLines : MonoBehaviour {
	public int numLines;
	public float lineDistance;
	public GameObject xline;
	public GameObject yline;
	public GameObject zline;

	// Use this for initialization
	void Start () {
		// Indices run from -numLines to numLines, so numLines = 2 gives 5 × 5 = 25 copies of each
		// prefab, 75 in all.
		for (int i = -numLines; i <= numLines; i++) {
			for (int j = -numLines; j <= numLines; j++) {
				Vector3 position1 = new Vector3 (0, i * lineDistance, j * lineDistance);
				Instantiate (xline, position1, Quaternion.identity);
			}
		}
		for (int k = -numLines; k <= numLines; k++) {
			for (int l = -numLines; l <= numLines; l++) {
				Vector3 position2 = new Vector3 (k * lineDistance, 0, l * lineDistance);
				Instantiate (yline, position2, Quaternion.identity);
			}
		}
		for (int m = -numLines; m <= numLines; m++) {
			for (int n = -numLines; n <= numLines; n++) {
				Vector3 position3 = new Vector3 (m * lineDistance, n * lineDistance, 0);
				Instantiate (zline, position3, Quaternion.identity);
			}
		}
	}
}
