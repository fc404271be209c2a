using UnityEngine;

/// <summary>
/// Counts every change of hoMove.currentPoint. Starting prev at -1 makes the first frame count as
/// one.
/// </summary>
public class get_covered_waypoints : MonoBehaviour {

	public int prev;
	public int covered_points;

	hoMove hm;
	// Use this for initialization
	void Start () {
		hm = GetComponent<hoMove>();
		prev = -1;
		covered_points = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if( prev != hm.currentPoint ){

			prev = hm.currentPoint;
			covered_points++;
		}
	}

	public int get_covered_points(){
		return covered_points;
	}

}
