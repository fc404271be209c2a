/*
 * Drives a player bike's speed, steering, lean and rider animations, and moves it through a
 * CharacterController each frame. Other code sets the input flags speed_up, normal_breaks and
 * skid_break through the apply and release methods, and changes the state through race_complete,
 * death_happned and the safety-guard calls. From these, Update picks one speed routine per frame,
 * then derives turn and lean angles from the speed and reads either keys or device tilt. Every
 * speed routine ends in adopt_speed, which does the actual movement. The terrain flags at_grass
 * and at_stones, set by regular_raycast, cap or slow the speed.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class player_movement : MonoBehaviour
{
	/// <summary>
	/// alive allows full control; colliding_with_safety_rails keeps steering but only slows down;
	/// lap_complete coasts to a stop; death brakes hard and straightens the bike.
	/// </summary>
	public enum state
	{
		alive,
		death,
		lap_complete,
		colliding_with_safety_rails
	};
	
	public state current_state;
	
    [HideInInspector]
    public float max_speed;
    [HideInInspector]
    public float max_speed_at_grass;
    [HideInInspector]
    public float max_speed_at_stones;

    [HideInInspector]
    public float break_power;
    [HideInInspector]
    public float skid_break_intensity;
    /// <summary>
    /// Update recomputes this every frame from current_speed through MapInterval, so any value set
    /// in the inspector is overwritten.
    /// </summary>
    public float acceleration;
	/// <summary>
	/// Full acceleration, applied while the speed is at or below max_speed / 2.5.
	/// </summary>
	public float max_acceleration;

    /// <summary>
    /// Units per second along transform.forward. It goes negative while reversing; break_function
    /// stops adding reverse speed once it passes -1.5.
    /// </summary>
    public float current_speed;
    public float turn_angle;
    public float bend_angle;
    public float max_turn_angle;
    
    public GameObject animation_obj;
    public GameObject hard_break_particle;

    public GameObject bike;
    public GameObject backlight1;
    public GameObject backlight2;

    /// <summary>
    /// True steers with the horizontal input axis; false steers with the device accelerometer.
    /// </summary>
    public bool platform_is_unity;
    [HideInInspector]
    public bool normal_breaks;
    [HideInInspector]
    public bool skid_break;
    [HideInInspector]
    public bool speed_up;
    [HideInInspector]
    public bool at_grass;
    [HideInInspector]
    public bool at_stones;
    
    /// <summary>
    /// Set when stop_run starts, so standing() is not triggered again on every slow frame;
    /// running() and the brake and throttle methods clear it.
    /// </summary>
    private bool standing_flag;
    /// <summary>
    /// Set while the boost animations are in use, so entering and leaving the boost happen once per
    /// crossing of speed 75.
    /// </summary>
    private bool boosted_flag;
	
	public Text speed;
	public Text speed1;
	public Image needle;
	public GameObject breaklightImg;
	public GameObject AcclightImg;
	
	public static bool isbreak;
	
	int tempspeed;
	int mytempSpeed;
	
    // Use this for initialization
    public void Start()
    {
		isbreak=false;
		Time.timeScale = 1;
		GetComponent<Rigidbody>().isKinematic = false;
        current_state = state.alive;
        standing_flag = false;
        boosted_flag = false;
        // The menu's control choice: Tilt steers by the device tilt, anything else by keys and buttons.
        platform_is_unity = PlayerPrefs.GetString("BikeControl") != "Tilt";
        animation_obj.GetComponent<Animation>().Play("slow_run");
    }
	/// <summary>
	/// Static, so shared by all instances. It makes back_walk start only once per braking into
	/// reverse; speed_up_enter resets it.
	/// </summary>
	static public bool once=false;
    // Update is called once per frame
    void Update()
    {
		// Example: max_speed 100 and max_acceleration 40 give 40 up to speed 40, then 40 +
		// (30/60)*(0-40) = 20 at speed 70, and 0 at speed 100 or above.
		acceleration = MapInterval(current_speed, max_speed / 2.5f, max_speed, max_acceleration, 0);
		// tempspeed is about 1.5 times the speed, and the needle turns 1.5 degrees per unit down
		// from 330. Example: speed 40 gives tempspeed 60 and a needle angle of 240.
		tempspeed = (int)Mathf.Abs (Mathf.Round (current_speed)+current_speed/2);
		needle.transform.localEulerAngles = new Vector3(0, 0, 330-tempspeed*1.5f);
        if (current_state == state.alive)
        {
            // Skid braking is checked first, then normal braking, then throttle, so a held brake
            // overrides the throttle.
            if (skid_break)
            {
                skid_break_function();
            }
            else if (normal_breaks)
            {
                break_function();
            }
            else if (speed_up)
            {
                speed_manager_function();
            }
            else
            {
                apply_friction_function();
            }

			// Each speed band sets only some of turn_angle and bend_angle; the one it leaves out
			// keeps its value from an earlier frame. Example: between 40 and 75 bend_angle stays
			// at whatever it was. Speeds from 0 to 1 fall through to the speed_up branch or zero
			// both angles.
			if (current_speed > 150)
			{
				turn_angle = max_turn_angle - 70;
			}
			else if (current_speed > 100)
			{
				turn_angle = max_turn_angle - 60;
			}
			else if (current_speed > 75)
			{
				bend_angle = 65;
				turn_angle = max_turn_angle - 45;
			}
			else if(current_speed > 40)
			{
				turn_angle = max_turn_angle - 30;
			}
            else if (current_speed > 25)
            {
                bend_angle = 50;
                turn_angle = max_turn_angle - 20;
            }
			else if(current_speed > 3)
			{
				bend_angle = 35;
			}
            else if (current_speed > 1)
            {
                turn_angle = max_turn_angle;
            }
			else if(current_speed < 0)
			{
				turn_angle = 5f;
			}
            else if (speed_up)
            {
                turn_angle = 20f;
                bend_angle = 20f;
            }
            else
            {
                turn_angle = 0;
                bend_angle = 0;
            }

            if (platform_is_unity)
            {
                if (Input.GetAxis("Horizontal") != 0)
                {
                    // Yaw rate is turn_angle times the axis clamped to ±0.5, times 1.75, in
                    // degrees per second. Example: turn_angle 60 with full right input gives
                    // 60*0.5*1.75 = 52.5 degrees per second.
                    float smth_hor = turn_angle * Mathf.Clamp(Input.GetAxis("Horizontal"), -.5f, .5f);
                    transform.eulerAngles += new Vector3(0, smth_hor * 1.75f * Time.deltaTime, 0);
                    float tilt = Mathf.Clamp(Input.GetAxis("Horizontal"), -.5f, .5f);

                    // Lean is left alone while a reverse-walk animation plays.
                    if (!animation_obj.GetComponent<Animation>().IsPlaying("back_walk") && !animation_obj.GetComponent<Animation>().IsPlaying("back_walk2"))
                    {
                        if (Input.GetAxis("Horizontal") > 0)
                        {
                            // Leaning right aims at 360 minus bend_angle*|tilt*2.5|, which is at
                            // most 1.25 times bend_angle because tilt is clamped to 0.5. Example:
                            // bend_angle 50 gives a target of 297.5. LerpAngle takes the short way
                            // across 0/360.
                            bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 360 - (bend_angle * Mathf.Abs(tilt * 2.5f)), 1.5f * Time.deltaTime));
                        }
                        else if (Input.GetAxis("Horizontal") < 0)
                        {
                            bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, (bend_angle * Mathf.Abs(tilt * 2.5f)), 1.5f * Time.deltaTime));
                        }
                        else
                        {
                            bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 0, 1.85f * Time.deltaTime));
                        } 
                    }
                }
                else
                {
                    // With no input, the bike returns upright faster (rate 5) than when the input
                    // is near zero.
                    bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 0, 5f * Time.deltaTime));
                }
            }
            else
            {
                // Tilt below 0.1 either way counts as no steering.
                if (Input.acceleration.x > .1 || Input.acceleration.x < -.1)
                {
                    float smth_hor = turn_angle * Mathf.Clamp(Input.acceleration.x, -.5f, .5f);
                    transform.eulerAngles += new Vector3(0, smth_hor * 1.75f * Time.deltaTime, 0);
                    float tilt = Input.acceleration.x;
                    // Tilt is clamped to ±0.18 and multiplied by 5, so the lean reaches at most
                    // 0.9 times bend_angle.
                    tilt = Mathf.Clamp(tilt, -.18f, .18f);

                    if (Input.acceleration.x > .09)
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 360 - (bend_angle * Mathf.Abs(tilt * 5)), 1.75f * Time.deltaTime));
                    }
                    else if (Input.acceleration.x < -.09)
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, (bend_angle * Mathf.Abs(tilt * 5)), 1.75f * Time.deltaTime));
                    }
                    else
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 0, 3f * Time.deltaTime));
                    }
                }
                else
                {
                    bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 0, 3f * Time.deltaTime));
                } 
            }


            // Crossing speed 75 starts or ends the boost animation once, guarded by boosted_flag.
            if (current_speed > 75)
            {
                if (!boosted_flag)
                    enter_in_boosted_state();
            }

            else
            {
                if (boosted_flag)
                    exit_from_boosted_state();
			}

            // Below 0.25 the bike counts as standing and plays stop_run once.
            if (current_speed < .25f)
            {
                if (!standing_flag)
                    standing();
            }
            else
            {
                if (standing_flag)
                    running();
            }
        }

        else if (current_state == state.colliding_with_safety_rails)
        {
            // During rail contact, speed comes only from collision_decrease_speed. Steering works
            // as in the alive state, except that the lean is not held back by the reverse-walk
            // animations and there are no boost or standing transitions.
            collision_decrease_speed();

            if (platform_is_unity)
            {
                if (Input.GetAxis("Horizontal") != 0)
                {
                    float smth_hor = turn_angle * Mathf.Clamp(Input.GetAxis("Horizontal"), -.5f, .5f);
                    transform.eulerAngles += new Vector3(0, smth_hor * 1.75f * Time.deltaTime, 0);
                    float tilt = Mathf.Clamp(Input.GetAxis("Horizontal"), -.5f, .5f);

                    if (Input.GetAxis("Horizontal") > 0)
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 360 - (bend_angle * Mathf.Abs(tilt * 2.5f)), 1.5f * Time.deltaTime));
                    }
                    else if (Input.GetAxis("Horizontal") < 0)
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, (bend_angle * Mathf.Abs(tilt * 2.5f)), 1.5f * Time.deltaTime));
                    }
                    else
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 0, 1.85f * Time.deltaTime));
                    }
                }
                else
                {
                    bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 0, 5f * Time.deltaTime));
                } 
            }

            else
            {
                if (Input.acceleration.x > .1 || Input.acceleration.x < -.1)
                {
                    float smth_hor = turn_angle * Mathf.Clamp(Input.acceleration.x, -.5f, .5f);
                    transform.eulerAngles += new Vector3(0, smth_hor * 1.75f * Time.deltaTime, 0);
                    float tilt = Input.acceleration.x;
                    tilt = Mathf.Clamp(tilt, -.18f, .18f);

                    if (Input.acceleration.x > .09)
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 360 - (bend_angle * Mathf.Abs(tilt * 5)), 1.75f * Time.deltaTime));
                    }
                    else if (Input.acceleration.x < -.09)
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, (bend_angle * Mathf.Abs(tilt * 5)), 1.75f * Time.deltaTime));
                    }
                    else
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 0, 3f * Time.deltaTime));
                    }
                }
                else
                {
                    bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 0, 3f * Time.deltaTime));
                } 
            }
            
        }

        else if (current_state == state.lap_complete)
        {
            // After the race the bike coasts to a stop while the boost and standing animations
            // still follow the speed.
            race_complete_func();

            if (current_speed > 75)
            {
                if (!boosted_flag)
                    enter_in_boosted_state();
            }

            else
            {
                if (boosted_flag)
                    exit_from_boosted_state();
            }

            if (current_speed < .25f)
            {
                if (!standing_flag)
                    standing();
            }
            else
            {
                if (standing_flag)
                    running();
            }            
        }
			
        else if (current_state == state.death)
        {
            // Death ignores all input and only brakes and straightens the bike.
            apply_break_after_death();
        }

        // Runs in every state. Above speed 3 any reverse walk is stopped and slow_run is restored,
        // unless the death animation is playing.
        if (current_speed >3)
        {
            animation_obj.GetComponent<Animation>().Stop("back_walk2");
            animation_obj.GetComponent<Animation>().Stop("back_walk");
            if (!animation_obj.GetComponent<Animation>().IsPlaying("slow_run")  && !animation_obj.GetComponent<Animation>().IsPlaying("death"))
            {
                animation_obj.GetComponent<Animation>().CrossFade("slow_run", .2f, PlayMode.StopAll);
            }
        }

    }

    /// <summary>
    /// On grass or stones the bike speeds up only until it reaches that surface's cap, and slows by
    /// a fifth of break_power only when it is more than 10 above the cap. Example: with cap 30,
    /// speed 35 stays unchanged, while 45 slows down. On road it speeds up with no cap here,
    /// because acceleration itself falls to 0 at max_speed.
    /// </summary>
    void speed_manager_function()
    {
        if (at_grass)
        {
            if (current_speed < max_speed_at_grass)
            {
                current_speed += acceleration * Time.deltaTime;
            }
            else if (current_speed > max_speed_at_grass + 10)
            {
                current_speed -= break_power * Time.deltaTime * .2f;
            }
        }
        else if (at_stones)
        {
            if (current_speed < max_speed_at_stones)
            {
                current_speed += acceleration * Time.deltaTime;
            }
            else if (current_speed > max_speed_at_stones + 10)
            {
                current_speed -= break_power * Time.deltaTime * .2f;
            }
        }
		else
        {
            current_speed += acceleration * Time.deltaTime;
        }

        adopt_speed();
    }

    /// <summary>
    /// Forward speed drops at half of break_power. At or below zero the bike creeps backwards at
    /// 0.3 per second until past -1.5, starts back_walk once per reverse (guarded by once), and
    /// then plays back_walk2 whenever neither reverse clip is playing.
    /// </summary>
    void break_function()
    {
        if (current_speed > 0)
        {
            current_speed -= break_power * Time.deltaTime  * .5f;

        }
        else
        {

			if (current_speed>-1.5f)
			{
				current_speed -= Time.deltaTime  * .3f;
			}
			if(!once)
			{
				animation_obj.GetComponent<Animation>().CrossFade("back_walk", .3f, PlayMode.StopAll);
				standing_flag = false;
				Invoke ("backCamSwitch",1);
				once=true;
			}

			if (!animation_obj.GetComponent<Animation>().IsPlaying("back_walk")  && !animation_obj.GetComponent<Animation>().IsPlaying("back_walk2"))
			{
                
				standing_flag = false;
				animation_obj.GetComponent<Animation>().CrossFade("back_walk2", .3f, PlayMode.StopAll);
			}
        }

        adopt_speed();
    }

	void backCamSwitch()
	{
	}
    /// <summary>
    /// Brakes at twice break_power and stops at exactly 0, with no reverse. The lean is reset to
    /// upright at once.
    /// </summary>
    void apply_break_after_death()
    {
        if (current_speed > 0)
        {
            current_speed -= break_power * 2 * Time.deltaTime;
        }
        else
        {
            current_speed = 0;
        }

        adopt_speed();

        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, 0);

    }
    
    /// <summary>
    /// Brakes at half of break_power, a gentler stop than death, and keeps the bike upright.
    /// </summary>
    void race_complete_func()
    {
        if (current_speed > 0)
        {
            current_speed -= break_power / 2 * Time.deltaTime;
        }
        else
        {
            current_speed = 0;
        }

        adopt_speed();

        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, 0);
    }

    /// <summary>
    /// A skid stops at 0 with no reverse; the particle effect shows only while the speed is still
    /// above 1.
    /// </summary>
    void skid_break_function()
    {
        if (current_speed > 0)
        {
            current_speed -= skid_break_intensity * Time.deltaTime;
        }
        else
        {
            current_speed = 0;
        }

        adopt_speed();

        if (current_speed > 1)
        {
            hard_break_particle.SetActive(true);
        }
        else
        {
            hard_break_particle.SetActive(false);
        }
    }


    /// <summary>
    /// The first Move is a fixed per-frame drop of forward.y minus 9.8*deltaTime, not an
    /// accumulated fall speed; the second moves along the facing direction at current_speed. When
    /// the controller is disabled, the speed still changes but the bike does not move.
    /// </summary>
    void adopt_speed()
    {
        if (GetComponent<CharacterController>().enabled)
        {
            float tempY = transform.forward.y - 9.8f * Time.deltaTime;
            GetComponent<CharacterController>().Move(new Vector3(0, tempY, 0));
            GetComponent<CharacterController>().Move(transform.forward * current_speed * Time.deltaTime);
        }
    }

    /// <summary>
    /// With no input the bike coasts down: by a quarter of break_power on grass, half on stones,
    /// and a fixed 2 per second on road. Any negative speed snaps to 0, so letting go while
    /// reversing stops the bike at once.
    /// </summary>
    public void apply_friction_function()
    {
        if (at_grass)
        {
            if (current_speed > 0)
            {
                current_speed -= break_power * .25f * Time.deltaTime;
            }
            else
            {
                current_speed = 0;
            }
        }
        else if (at_stones)
        {
            if (current_speed > 0)
            {
                current_speed -= break_power * .5f * Time.deltaTime;
            }
            else
            {
                current_speed = 0;
            }
        }
        else if (current_speed > 0)
        {
            current_speed -= 2f * Time.deltaTime;
        }
        else
        {
            current_speed = 0;
        }

        adopt_speed();
    }



    //Function for transition to standing state
    void standing()
    {
        if (!animation_obj.GetComponent<Animation>().IsPlaying("stop_run") && 
            !animation_obj.GetComponent<Animation>().IsPlaying("back_walk") &&
             !animation_obj.GetComponent<Animation>().IsPlaying("back_walk2"))
        {
            standing_flag = true;
            animation_obj.GetComponent<Animation>().CrossFade("stop_run", .3f, PlayMode.StopAll);
        }
    }

    /// <summary>
    /// standing_flag is cleared only when slow_run is actually restarted.
    /// </summary>
    void running()
    {
        if (!animation_obj.GetComponent<Animation>().IsPlaying("slow_run"))
        {
            standing_flag = false;
            animation_obj.GetComponent<Animation>().CrossFade("slow_run", .2f, PlayMode.StopAll);
        }
    }

    /// <summary>
    /// Plays boost_enter, then schedules invoked_in_boosted after the clip's length so that boost
    /// follows it.
    /// </summary>
    void enter_in_boosted_state()
    {
        if (!animation_obj.GetComponent<Animation>().IsPlaying("boost_enter"))
        {
            boosted_flag = true;
            animation_obj.GetComponent<Animation>().Play("boost_enter");
            Invoke("invoked_in_boosted", animation_obj.GetComponent<Animation>()["boost_enter"].length);
        }
    }

    void invoked_in_boosted()
    {
        animation_obj.GetComponent<Animation>().Play("boost");
    }

    /// <summary>
    /// Plays boost_exit, then schedules running after the clip's length to go back to slow_run.
    /// </summary>
    void exit_from_boosted_state()
    {
        if (!animation_obj.GetComponent<Animation>().IsPlaying("boost_exit"))
        {
            boosted_flag = false;
            animation_obj.GetComponent<Animation>().Play("boost_exit");
            Invoke("running", animation_obj.GetComponent<Animation>()["boost_exit"].length);
        }
    }


    public void apply_skid_break()
    {
        skid_break = true;
    }

    public void release_skid_break()
    {
        hard_break_particle.SetActive(false);
        skid_break = false;
    }


    /// <summary>
    /// At standstill or in reverse this also drops the throttle flag, so the brake alone drives the
    /// reverse walk. It turns the brake lights on.
    /// </summary>
    public void apply_break()
    {
        if (current_speed <= 0)
        {
            speed_up = false;
            standing_flag = false;
        }
        normal_breaks = true;
		isbreak=true;
		breaklightImg.SetActive (true);
		backlight1.SetActive (true);
		backlight2.SetActive (true);
    }

    public void release_break()
    {
        normal_breaks = false;
		isbreak=false;
		breaklightImg.SetActive (false);
		backlight1.SetActive (false);
		backlight2.SetActive (false);
    }

    /// <summary>
    /// Throttle cancels braking, resets once so the next reverse starts back_walk again, stops any
    /// reverse animation and cancels a pending backCamSwitch.
    /// </summary>
    public void speed_up_enter()
    {
        normal_breaks = false;
		isbreak=false;
        AcclightImg.SetActive(true);
        speed_up = true;
		once=false;
		animation_obj.GetComponent<Animation>().Stop("back_walk2");
		animation_obj.GetComponent<Animation>().Stop("back_walk");
		if (!animation_obj.GetComponent<Animation>().IsPlaying("slow_run")  && !animation_obj.GetComponent<Animation>().IsPlaying("death"))
		{
			animation_obj.GetComponent<Animation>().CrossFade("slow_run", .2f, PlayMode.StopAll);
		}
		CancelInvoke("backCamSwitch");
    }

    public void speed_up_exit()
    {
        speed_up = false;
        standing_flag = false;
        AcclightImg.SetActive(false);
    }

    /// <summary>
    /// True at 70 or above; the caller decides what that threshold means.
    /// </summary>
    public bool either_death_or_decrease_speed()
    {
        if (current_speed >= 70)
        {
            return true;
        }

        return false;
    }

    public bool decrease_morespeed_or_not()
    {
        if (current_speed > 0)
            return true;

        return false;
    }

    /// <summary>
    /// During rail contact, holding the throttle keeps the speed near 9: below 9 it speeds up, at
    /// or above it brakes at 1.25 times break_power. Without throttle it brakes while the speed is
    /// positive and leaves negative speed alone.
    /// </summary>
    public void collision_decrease_speed()
    {
        if (speed_up)
        {
            if (current_speed < 9)
            {
                current_speed += acceleration * Time.deltaTime;
            }
            else
            {
                current_speed -= break_power * 1.25f * Time.deltaTime;
            }
        }
        else if (current_speed > 0)
        {
            current_speed -= break_power * 1.25f * Time.deltaTime;
        }


        adopt_speed();
    }

    public bool is_player_dead()
    {
        if (current_state == state.death)
            return true;

        return false;
    }


	public void race_complete()
	{
		current_state = state.lap_complete;
	}

    public void death_happned()
    {
        current_state = state.death;
    }

    public void colliding_with_safety_guard()
    {
        current_state = state.colliding_with_safety_rails;
    }

    /// <summary>
    /// Death cannot be undone here; leaving the rails returns to alive only from another state.
    /// </summary>
    public void no_more_colliding_with_safety_guard()
    {
        if (current_state != state.death)
            current_state = state.alive;
    }

    /// <summary>
    /// Maps val linearly from [srcMin, srcMax] to [dstMin, dstMax] and clamps it at both ends.
    /// Equal bounds never divide by zero, because the first check returns dstMax.
    /// </summary>
    float MapInterval(float val, float srcMin, float srcMax, float dstMin, float dstMax)
    {
        if (val >= srcMax) return dstMax;
        if (val <= srcMin) return dstMin;
        return dstMin + (val - srcMin) / (srcMax - srcMin) * (dstMax - dstMin);
    }

    /// <summary>
    /// Adds s straight to the speed, so a negative s slows the bike and can reverse it.
    /// </summary>
    public void set_speed_as_being_hit_by_opponent(int s)
    {
		current_speed += s;
		mytempSpeed = (int)current_speed;
	}
}
