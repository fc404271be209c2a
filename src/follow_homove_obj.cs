/*
 * Keeps a bike body trailing a hoMove path object. Nothing moves until the target's world x passes
 * this object's x. At that moment start_move latches: the target's speed is set to zero and the
 * child Bike's Show_turning_heavy is enabled. From then on, each frame eases rotation at rate 2
 * and x and z at rate 3 toward the target, while y is copied directly.
 */
using UnityEngine;

public class follow_homove_obj : MonoBehaviour {

	public GameObject homove_to_follow;
	CharacterController cc;
	hoMove hm;

	bool start_move;
	public int bike_num;

	// Use this for initialization
	void Start () {
		hm = homove_to_follow.GetComponent<hoMove>();
		start_move = false;
	}
	
	// Update is called once per frame
	void Update () {

		if( homove_to_follow.transform.position.x > transform.position.x && !start_move )
		{
		hm.ChangeSpeed(0f);
		start_move = true;
		transform.Find("Bike").GetComponent<Show_turning_heavy>().enabled = true;
		}

		if(start_move)
		{
			transform.eulerAngles = new Vector3(
				Mathf.LerpAngle( transform.eulerAngles.x ,
			                 homove_to_follow.transform.eulerAngles.x ,
			                 (2.0f)*Time.deltaTime

			) ,
				Mathf.LerpAngle( transform.eulerAngles.y ,
				                homove_to_follow.transform.eulerAngles.y ,
				                 (2.0f)*Time.deltaTime

				) ,
				Mathf.LerpAngle( transform.eulerAngles.z ,
				                homove_to_follow.transform.eulerAngles.z ,
				               (2.0f)*Time.deltaTime

				) 
			);

			transform.position = new Vector3(
				Mathf.Lerp( transform.position.x ,
				           homove_to_follow.transform.position.x ,
				           (3.0f)*Time.deltaTime

				) ,
				homove_to_follow.transform.position.y ,
				Mathf.Lerp( transform.position.z ,
				           homove_to_follow.transform.position.z ,
				           3.0f*Time.deltaTime

				) 
				 

			);




		}
		
	}

	public int get_bike_num(){
		return bike_num;
	}

}
