/*
 * Handles an opponent bike's lap counting, height capping and collision responses. Each frame,
 * Update caps local y with a limit chosen by scene name. Crossing a race_over_obj trigger counts
 * one lap on the parent's get_covered_laps, and a two-second guard stops that crossing from
 * counting twice. Collisions are ignored for the first five seconds. After that, hits with the
 * player or another opponent briefly freeze the bodies and change speeds through
 * Show_turning_heavy.
 */
using UnityEngine;

public class enemy_colission_detection : MonoBehaviour {

	bool trigger_once;
	bool can_collide;
	
	GameObject tempObj;


	// Use this for initialization
	void Start () {
	trigger_once=true;
	can_collide = false;
	Invoke("invoked",5.0f);
	}
	
	// Update is called once per frame
	void Update () {
		// Example: in Level_2 a y of 2.5 exceeds 2.3 and is set to 2, while values between 2 and
		// 2.3 are left alone.
		if(Application.loadedLevelName == "Level_1"){
			if(gameObject.transform.localPosition.y > 0.2f){
				gameObject.transform.localPosition = new Vector3 (
					gameObject.transform.localPosition.x,
					0.0f,
					gameObject.transform.localPosition.z
				);
			}
		}

		if(Application.loadedLevelName == "Level_2"){
			if(gameObject.transform.localPosition.y > 2.3f){
				gameObject.transform.localPosition = new Vector3 (
					gameObject.transform.localPosition.x,
					2f,
					gameObject.transform.localPosition.z
					);
			}
		}

		if(Application.loadedLevelName == "Level_3"){
			if(gameObject.transform.localPosition.y > 1.0f){
				gameObject.transform.localPosition = new Vector3 (
					gameObject.transform.localPosition.x,
					1f,
					gameObject.transform.localPosition.z
					);
			}
		}

		if(Application.loadedLevelName == "Level_4"){
			if(gameObject.transform.localPosition.y > 2.0f){
				gameObject.transform.localPosition = new Vector3 (
					gameObject.transform.localPosition.x,
					1.8f,
					gameObject.transform.localPosition.z
					);
			}
		}
	}

	void FixedUpdate()
	{
	}

	void  invoked(){
	
	 can_collide = true;
	
	}

void	OnTriggerEnter(Collider obj)
	{
		if(obj.transform.tag == "race_over_obj" && trigger_once)
		{
			trigger_once = false;
			gameObject.transform.parent.GetComponent<get_covered_laps>().lap_completed();
			
			Invoke("can_collide_again",2.0f);
		}

	}

	void unfreezeY(){
	
	// The bitwise complement sets every constraint flag except FreezePositionY, so x and z
	// position and all rotation stay frozen while y movement is released.
	gameObject.GetComponent<Rigidbody>().constraints =  ~RigidbodyConstraints.FreezePositionY;
	// tempObj holds the other bike from the latest bike-to-bike hit, so its body is released as
	// well.
	if(tempObj != null){
			tempObj.GetComponent<Rigidbody>().constraints =  ~RigidbodyConstraints.FreezePositionY;
	}
	}

	void  can_collide_again(){
	
	trigger_once = true;
	
	}

	void OnCollisionEnter(Collision obj){

	 if(can_collide){

					if(obj.transform.tag == "Player" && gameObject.GetComponent<Show_turning_heavy>().speed_now() > 0.0f){
				
							// A player hit takes 25 off this bike, subject to the floor of 5 in
							// set_speed_as_hit_by_other_biker. speed_now returns the value from
							// the last Update.
							gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(-25);
				
								if(gameObject.GetComponent<Show_turning_heavy>().speed_now() <= 0.0f){
									gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(0);
								}
							
							// Freezing every axis and zeroing velocity cancels the physics push,
							// and unfreezeY frees y again a quarter second later.
							gameObject.GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.FreezeAll;
							gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0f,0f,0f);
				
							Invoke("unfreezeY",0.25f);
						}

					// For a bike-to-bike hit, both bikes are frozen, the faster one loses 25 and
					// the slower one gains 25. The two branches below apply the same rule on
					// either side of the 20 threshold; both bikes get the hit, and only the one
					// with the lower instance id changes the speeds.
					if(obj.transform.tag != "Player" && obj.transform.tag != "road"  && obj.transform.tag != "stones"  && obj.transform.tag != "grass" && obj.transform.parent.tag == "Opponents"){

						gameObject.GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.FreezeAll;
						gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0f,0f,0f);
						
						obj.gameObject.GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.FreezeAll;
						obj.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0f,0f,0f);

						tempObj = obj.gameObject;
						Invoke("unfreezeY",0.25f);

							// This unbraced if governs the whole if/else that follows, so the
							// speed exchange runs once per pair. Equal speeds fall to the else
							// branches, where this bike gains 25 and the other loses 25.
							if(gameObject.GetInstanceID() < obj.gameObject.GetInstanceID())
							if(gameObject.GetComponent<Show_turning_heavy>().speed_now() > 20f || obj.transform.GetComponent<Show_turning_heavy>().speed_now() > 20f){

								if(gameObject.GetComponent<Show_turning_heavy>().speed_now() > obj.transform.GetComponent<Show_turning_heavy>().speed_now()){
																		
									gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(-25);
									obj.transform.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(25);	
							}else{
									gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(25);
									obj.transform.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(-25);

								}

							}else{

								if(gameObject.GetComponent<Show_turning_heavy>().speed_now() > obj.transform.GetComponent<Show_turning_heavy>().speed_now()){
									
									gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(-25);
									obj.transform.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(25);
									
								}else{
									
									obj.transform.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(-25);
									gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(25);
								}

							}
						}

		}

	}

}
