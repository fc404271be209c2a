/*
 * Drives one opponent bike's speed, lean and sideways offset along its parent's hoMove path. Start
 * boosts the speed ranges for up to seven bikes, counted in a static that all instances share,
 * then samples fixed per-bike limits. Each frame, Update reads the next waypoint's name to choose
 * light-turn, sharp-turn or straight behavior, and writes the new speed back through hoMove.
 * Setting death makes the bike brake to zero and replay the mount animation, after which
 * play_slow_run_anim resumes normal driving.
 */
using UnityEngine;

public class Show_turning_heavy : MonoBehaviour {
	public Light brakeLight;
	public GameObject anim_obj;
	 

	public bool death;
	public bool play_anim_normal;

	GameObject way_point;

	hoMove hm;
	float current_speed,max_speed,accelration;
	float sharp_turn_speed,sharp_turn_de_acceleration,light_turn_speed,light_turn_de_acceleration;
	float percent_error;
	public float maxSpeed,maxAcc,sharpSpeed;
	
	public Vector2[] random_speed;				
	public Vector2[] random_acc;

	public Vector2[] random_sharp_speed;
	public Vector2[] random_sharp_de_acc;

	public Vector2[] random_light_speed;
	public Vector2[] random_light_acc;

	public Vector2[] random_error;		
	
	float move_x;

	public static int set_2_fast_biker;

	float movement_in_x,rotation_in_z;

	CharacterController cc;
	Vector3 velacity;

	public static Show_turning_heavy instance;

	// Use this for initialization
	void Start () 
	{

		// Every instance overwrites this field, so it refers to the last bike to start.
		instance = this;
		hm=transform.parent.GetComponent<hoMove>();
		cc=GetComponent<CharacterController>();
	 
	    movement_in_x=0;
		move_x=transform.localPosition.x;
	
	
	if(PlayerPrefs.GetString("ModeSel") == "KnockOut"){		
		// In KnockOut, the bike whose parent is named in at_ist gets its own boost, and that boost
		// does not use one of the seven counted slots.
		if( PlayerPrefs.GetString("at_ist",null) == (gameObject.transform.parent.name)){						
			// Only element 0 of each range array is changed or read, and the changes are made to
			// this component's own arrays.
			random_speed[0].x +=20;
			random_speed[0].y += 25;			
			
			random_acc[0].x += 8;
			random_acc[0].y += 10;
			
			random_sharp_speed[0].x+= 12;
			random_sharp_speed[0].y+= 15;

		}else if(set_2_fast_biker < 7){
			set_2_fast_biker ++;
			
			random_speed[0].x +=30;
			random_speed[0].y += 35;			
			
			random_acc[0].x += 6;
			random_acc[0].y += 8;
			
			random_sharp_speed[0].x+= 15;
			random_sharp_speed[0].y+= 25;

			random_light_speed[0].x+= 15;
			random_light_speed[0].y+= 25;

			// These values are assigned rather than added, so the light-turn deceleration range
			// becomes exactly 10 to 15.
			random_light_acc[0].x = 10;
			random_light_acc[0].y = 15;

		}
		
	}else{
		
		if(set_2_fast_biker < 7){
			set_2_fast_biker ++;
			
			random_speed[0].x +=10;
			random_speed[0].y += 15;			
			
			random_acc[0].x += 6;
			random_acc[0].y += 8;
			
			random_sharp_speed[0].x+= 10;
			random_sharp_speed[0].y+= 12;

			random_light_speed[0].x+= 12;
			random_light_speed[0].y+= 15;

			random_light_acc[0].x = 10;
			random_light_acc[0].y = 15;
			
		}
	}

		// Float Random.Range includes both ends, so each bike keeps limits somewhere between x and
		// y for the whole race.
		max_speed=Random.Range(random_speed[0].x,random_speed[0].y);
		accelration=Random.Range(random_acc[0].x,random_acc[0].y);

		sharp_turn_speed = Random.Range(random_sharp_speed[0].x,random_sharp_speed[0].y);
		sharp_turn_de_acceleration = Random.Range(random_sharp_de_acc[0].x,random_sharp_de_acc[0].y);

		light_turn_speed = Random.Range(random_light_speed[0].x,random_light_speed[0].y);
		light_turn_de_acceleration = Random.Range(random_light_acc[0].x,random_light_acc[0].y);

		percent_error=Random.Range(random_error[0].x,random_error[0].y);

		anim_obj.GetComponent<Animation>().Play("start_run");
			
		// death keeps its value until the start animation ends, when play_slow_run_anim clears it
		// and enables the collider.
		Invoke("play_slow_run_anim",anim_obj.GetComponent<Animation>()["start_run"].length);
	}

	void play_slow_run_anim(){
		death = false;
		anim_obj.GetComponent<Animation>().Play("slow_run");
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}
	// Update is called once per frame
	void  Update (){
	
		way_point = hm.get_current_way_point();
	
        // Speed is read back from hoMove every frame, so outside changes such as collision hits
        // carry into this frame's braking or acceleration.
        current_speed=hm.speed;
			 if(!death){
				 
				 // The waypoint name prefix picks the turn type: l_ for light, s_ for sharp. Above
				 // the turn speed the bike brakes, with sharp turns braking at double rate and a
				 // brighter brake light; at or below that speed it accelerates at twice
				 // accelration.
				 if( way_point.transform.name == "l_l"){							
					if(current_speed > light_turn_speed){
						current_speed-=(light_turn_de_acceleration*Time.deltaTime);
						brakeLight.intensity=Mathf.Lerp(brakeLight.intensity,4.0f,0.25f);
						hm.ChangeSpeed(current_speed);
					}else{
						current_speed+=(accelration*2.0f*Time.deltaTime);
						hm.ChangeSpeed(current_speed);
					}
					// The offset eases toward 1.25 plus percent_error and the lean toward 25
					// degrees. Because t scales with deltaTime, each frame closes only part of the
					// gap.
					movement_in_x=Mathf.Lerp(transform.localPosition.x,1.25f+percent_error,1.25f*Time.deltaTime);
					rotation_in_z=Mathf.LerpAngle(transform.localEulerAngles.z,25f,(4f)*Time.deltaTime);
				
				}else if( way_point.transform.name == "l_r"){
					if(current_speed > light_turn_speed){
						current_speed-=(light_turn_de_acceleration*Time.deltaTime);
						brakeLight.intensity=Mathf.Lerp(brakeLight.intensity,4.0f,0.25f);
						hm.ChangeSpeed(current_speed);
					}else{
						current_speed+=(accelration*2.0f*Time.deltaTime);
						hm.ChangeSpeed(current_speed);
					}
					movement_in_x=Mathf.Lerp(transform.localPosition.x,-1.25f-percent_error,1.25f*Time.deltaTime);
					rotation_in_z=Mathf.LerpAngle(transform.localEulerAngles.z,335f,(4f)*Time.deltaTime);
				
				}else if( way_point.transform.name == "s_l"){
					if(current_speed > sharp_turn_speed){
						current_speed-=(sharp_turn_de_acceleration*2.0f*Time.deltaTime);
						brakeLight.intensity=Mathf.Lerp(brakeLight.intensity,8.0f,0.25f);
						hm.ChangeSpeed(current_speed);
					}else{
						current_speed+=(accelration*2.0f*Time.deltaTime);
						hm.ChangeSpeed(current_speed);
					}
					movement_in_x=Mathf.Lerp(transform.localPosition.x,3.5f+percent_error,1.25f*Time.deltaTime);
					rotation_in_z=Mathf.LerpAngle(transform.localEulerAngles.z,45f,(4f)*Time.deltaTime);
				
				}else if( way_point.transform.name == "s_r"){
					if(current_speed > sharp_turn_speed){
						current_speed-=(sharp_turn_de_acceleration*2.0f*Time.deltaTime);
						brakeLight.intensity=Mathf.Lerp(brakeLight.intensity,8.0f,0.25f);
						hm.ChangeSpeed(current_speed);
					}else{
						current_speed+=(accelration*2.0f*Time.deltaTime);
						hm.ChangeSpeed(current_speed);
					}
					movement_in_x=Mathf.Lerp(transform.localPosition.x,-3.5f-percent_error,1.25f*Time.deltaTime);
					rotation_in_z=Mathf.LerpAngle(transform.localEulerAngles.z,330f,(4f)*Time.deltaTime);
				
				}else{
					
					// On straights the bike only speeds up, to max_speed, and eases back to the
					// local x it had at Start.
					if(current_speed < max_speed){
						
						current_speed+=(accelration*2.0f*Time.deltaTime);
						hm.ChangeSpeed(current_speed);
					}
					
					brakeLight.intensity=Mathf.Lerp(brakeLight.intensity,0f,0.1f);
					movement_in_x=Mathf.Lerp(transform.localPosition.x,move_x,0.5f*Time.deltaTime);
					rotation_in_z=Mathf.LerpAngle(transform.localEulerAngles.z,0f,(4f)*Time.deltaTime);
				
				}
				
				transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,rotation_in_z);
				transform.localPosition=new Vector3(movement_in_x,transform.localPosition.y,transform.localPosition.z);
			
			}else{
				
				transform.localEulerAngles = Vector3.zero;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				death_happned();
			}
	}
	
	void callFadin()
	{
	
	}

	void  death_happned(){
		
		// Braking here uses the sharp-turn rate. Once speed is no longer positive, it is set to
		// zero, and back_to_bike starts only if it is not already playing, so it is not restarted
		// every frame. Either play_anim_normal value plays it at normal speed.
		if(current_speed > 0.0f){
			current_speed-=(sharp_turn_de_acceleration*2.0f*Time.deltaTime);
			hm.ChangeSpeed(current_speed);
		}else{
			
			hm.ChangeSpeed(0.0f);
	
			if(!anim_obj.GetComponent<Animation>()["back_to_bike"].enabled){

				if(play_anim_normal){
					anim_obj.GetComponent<Animation>()["back_to_bike"].speed = 1.0f;
					anim_obj.GetComponent<Animation>().Play("back_to_bike");
					Invoke("play_slow_run_anim",anim_obj.GetComponent<Animation>()["back_to_bike"].length);
				}else{
					anim_obj.GetComponent<Animation>()["back_to_bike"].speed = 1.0f;
					anim_obj.GetComponent<Animation>().Play("back_to_bike");
					Invoke("play_slow_run_anim",anim_obj.GetComponent<Animation>()["back_to_bike"].length);

				}

			}

		}
	}

	public float speed_now(){
		
		return current_speed;

	}

	/// <summary>
	/// s is a signed change judged by its size: if speed minus |s| stays above 5, s is added;
	/// otherwise speed becomes 5. Example: 40 with -25 gives 15, 20 with -25 gives 5, and 20 with
	/// +25 also gives 5.
	/// </summary>
	public void  set_speed_as_hit_by_other_biker(int s){

			int speed_from_otherBikes_effect = Mathf.Abs(s);

			if( hm.speed - speed_from_otherBikes_effect > 5.0f ){
				hm.speed += s ;
			}else{
				hm.speed = 5.0f;
			}

	}


}
