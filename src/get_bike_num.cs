using UnityEngine;

/// <summary>
/// Exposes the bike number set in the inspector.
/// </summary>
public class get_bike_num : MonoBehaviour {

	public int bike_num;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public int return_bike_num(){
		return bike_num;
	}

}
