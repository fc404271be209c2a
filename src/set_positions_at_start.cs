/*
 * One second after Start, walks all_bikes in order. Each active bike takes the next place, so the
 * player's label shows one plus the number of active bikes before it. Each inactive bike adds one
 * to current_race, which is shown plus one; for example, two inactive bikes show race 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class set_positions_at_start : MonoBehaviour {


	public GameObject[] all_bikes;
	private int position;
	public Text player_pos;
	public GameObject obj_with_position_handler_Script;

	int current_race;
	public GameObject current_race_pallet;
	public Text current_race_num;

	// Use this for initialization
	void Start () {
		position = 1;
		
		Invoke("init_position_Arrays",0.25f);
		Invoke("set_positions",1f);

		if(PlayerPrefs.GetString("ModeSel") == "KnockOut"){
			current_race_pallet.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void init_position_Arrays(){
		
	}

	void set_positions(){



				for(int i=0;i<all_bikes.Length;i++){

					if(all_bikes[i].activeInHierarchy){
						
						if(all_bikes[i].transform.tag == "Player"){
							player_pos.text = string.Empty+position;
						}
						
						position++;
					}else{



						current_race++;
					}
				}
		
		current_race_num.text = string.Empty+(current_race+1);
			
	
	}



}
