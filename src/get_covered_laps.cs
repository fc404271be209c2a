using UnityEngine;

public class get_covered_laps : MonoBehaviour {

	public int laps_covered;

	// Use this for initialization
	void Start () {
		laps_covered = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Vector3.Lerp clamps t to 1, so t = 30 sets the z angle straight to 0.
	/// </summary>
	public void lap_completed(){
		laps_covered ++;
		transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles,
		                                          new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,0f),30.0f);
	}

	public int get_lap_completed(){
		return laps_covered;
	}

}
