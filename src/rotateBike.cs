/*
 * Turns this object -2 degrees about its Y axis every frame, so its speed depends on frame rate.
 */
using UnityEngine;

public class rotateBike : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		transform.Rotate (new Vector3 (0f, -2f, 0f));
	}
}
