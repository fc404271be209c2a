using UnityEngine;

public class start_moving : MonoBehaviour {

	public GameObject[] opponents_bikes;
	public GameObject position_handler;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Enables the AI on every opponent at once. The invoked follow-up does nothing.
	/// </summary>
	public void start_movement(){

			for(int i = 0 ; i < opponents_bikes.Length ; i++){
				opponents_bikes[i].GetComponent<Show_turning_heavy>().enabled = true;
			}

			Invoke("call_func_to_set_positions",1f);
	}

	void  call_func_to_set_positions(){
	
	}
}
