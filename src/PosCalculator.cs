/*
 * Ranks the player and opponent bikes by waypoints covered, and drives the position labels and
 * knockout eliminations. Start fills allRaceBikes from homove_obj according to the mode stored in
 * PlayerPrefs, and puts the player in the last slot. Each physics step, PosChecker reads every
 * bike's progress and bubble-sorts the array so that index order is race order. The HUD and
 * EliminateLastBiker both rely on the order left by the most recent sort.
 */
using UnityEngine;
using UnityEngine.UI;

public class PosCalculator : MonoBehaviour {

	public GameObject[] homove_obj;

	public GameObject[] allRaceBikes;

	public GameObject[] stand; 

	public int[] tempWps;

	int enemy_count;

	int eliminatedBikers;

	public GameObject player;

	GameObject tempbike;

	public Text posShow;
	public Text compPos;
	public Text failPos;

	bool showPos; 

	bool isOneShow;
	bool isTwoShow;


	public static PosCalculator instance;
	public static int playerPos;


	// Use this for initialization
	void Start () 
	{
		instance = this;

		if(PlayerPrefs.GetString ("ModeSel") == "KnockOut")
		{
			// The reduced count is written back to PlayerPrefs, so each KnockOut start subtracts
			// knockOutNo from the stored value again.
			PlayerPrefs.SetInt ("Opponents", PlayerPrefs.GetInt ("Opponents") - PlayerPrefs.GetInt ("knockOutNo"));
		}

		eliminatedBikers = 0;

		player.gameObject.name =  PlayerPrefs.GetString("playerNamee");
		enemy_count = PlayerPrefs.GetInt("Opponents");
		
		tempWps = new int[enemy_count + 1];
		allRaceBikes = new GameObject[enemy_count + 1];

		if(PlayerPrefs.GetString ("ModeSel") == "KnockOut")
		{
			// temp counts bikes marked as knocked out, and later bikes shift down by temp.
			// Example: with five opponents and homove_obj[1] marked, slots 0 to 4 get indices 0,
			// 2, 3, 4 and 5, and at i = 6 the test 6 < 6 fails.
			int temp = 0;
			for(int i = 0;i < 11;i++)
			{
				if(!homove_obj[i].activeInHierarchy && PlayerPrefs.GetString("ModeSel") == "KnockOut")
				{
					if(PlayerPrefs.GetString(homove_obj[i].gameObject.name) == "KnockOut")
					{
						temp++;
					}
					else if(i < (allRaceBikes.Length + temp - 1))
					{
						homove_obj[i].SetActive(true);
						allRaceBikes[i - temp] = homove_obj[i];			
					}
				}
			}
		}

		else
		{
			for(int i = 0; i < allRaceBikes.Length - 1; i++)
			{
				if(!homove_obj[i].activeInHierarchy)
				{
					homove_obj[i].SetActive(true);
					allRaceBikes[i] = homove_obj[i];			
				}
			}
		}

		allRaceBikes[enemy_count] = player;

		// All three labels start at last place, N/N, and stay there until showPosFtn lets
		// PosChecker update them.
		failPos.text = compPos.text = posShow.text = (enemy_count + 1) + "/" + (enemy_count + 1);

		// The totals and finish counts are cleared only on the first championship track, so they
		// carry over between later tracks.
		if(PlayerPrefs.GetString ("ModeSel") == "ChampionShip" && PlayerPrefs.GetInt ("champTrackNo") == 0)
		{
			for(int i = 0; i < allRaceBikes.Length; i++)
			{
				PlayerPrefs.SetFloat(allRaceBikes[i].gameObject.name + "totalTime", 0.0f);
				PlayerPrefs.SetInt(allRaceBikes[i].gameObject.name + "Fnsh_Lin_Crsdd", 0);
			}
		}
		
	}
	
	void FixedUpdate()
	{	
		PosChecker();
	}

	public string EliminateLastBiker()
	{
		eliminatedBikers += 1;
		
		// After the sort, the last index holds the bike with the fewest waypoints, and each call
		// looks one slot further forward. Example: with three opponents (Length 4), calls check
		// indices 3, 2 and then 1, and the third one out schedules callComplete.
		if(allRaceBikes[allRaceBikes.Length - eliminatedBikers].tag != "Player")
		{
			allRaceBikes[allRaceBikes.Length - eliminatedBikers].SetActive(false);

			if((enemy_count - eliminatedBikers == 0))
			{
				Invoke("callComplete", 2.0f);
			}

			return allRaceBikes[allRaceBikes.Length - eliminatedBikers].gameObject.name;
		}
		else
		{	
			// If the player is the one in that slot, the race fails after two seconds and a fixed
			// string is returned instead of a bike name.
			Invoke("callFail", 2.0f);
			return "你";
		}
	}

	public void callFail()
	{
		GameController.instance.FailFtn();
	}

	public void callComplete()
	{
		GameController.instance.CompleteFtn();
	}
	
	public void showPosFtn()
	{
		showPos = true;
	}

	void PosChecker()
	{
		for(int i = 0; i < allRaceBikes.Length; i++)
		{
			// The player's index comes from the previous sort, so i + 1 is its place, shown over
			// the number of bikes not yet eliminated.
			if(allRaceBikes[i].tag == "Player")
			{
				tempWps[i] = player.GetComponent<BikeAutoMove>().wps_covered;
				if(showPos)
				{
					failPos.text = compPos.text = posShow.text = (i + 1) + "/" + ((enemy_count - eliminatedBikers) + 1);
					playerPos = i + 1;
					// Each of the one or two bikes directly ahead shows a head label with its own
					// place (i or i - 1) when it is within 25 units of the player. Every other
					// bike's label is hidden.
					if(i >= 1)
					{
						if(Vector3.Distance(allRaceBikes[i].transform.position, allRaceBikes[i - 1].transform.position) < 25.0f)
						{
							allRaceBikes[i - 1].transform.GetChild(0).Find("displayInfo").GetComponent<showHeadInfo>().showInfoFtn((i));
						}

						else
						{
							allRaceBikes[i - 1].transform.GetChild(0).Find("displayInfo").GetComponent<showHeadInfo>().hideInfoFtn();
						}

						if(i > 1)
						{
							if(Vector3.Distance(allRaceBikes[i].transform.position, allRaceBikes[i - 2].transform.position) < 25.0f)
							{
								allRaceBikes[i - 2].transform.GetChild(0).Find("displayInfo").GetComponent<showHeadInfo>().showInfoFtn((i - 1));
							}
							
							else
							{
								allRaceBikes[i - 2].transform.GetChild(0).Find("displayInfo").GetComponent<showHeadInfo>().hideInfoFtn();
							}
						}
					
					}

					for(int j = 0; j < allRaceBikes.Length; j++)
					{
						if(j != i && j != (i - 1) && j != (i - 2))
						{
							allRaceBikes[j].transform.GetChild(0).Find("displayInfo").GetComponent<showHeadInfo>().hideInfoFtn();
						}
					}
				}

				
			}

			else
			{	
				tempWps[i] = allRaceBikes[i].GetComponent<get_covered_waypoints>().get_covered_points();
			}
		}

		
		// This is a descending bubble sort that moves each bike together with its count, and the
		// strict < keeps tied bikes in order. Example: counts [3, 5, 4] become [5, 4, 3].
		for (int i = allRaceBikes.Length-1; i >= 0; --i)
		{
			for (int j = 1; j <= i; ++j) 
			{
				if (tempWps[j-1] < tempWps[j])
				{
					int temp_distance = tempWps[j-1];
					tempbike = allRaceBikes[j-1];
					tempWps[j-1] = tempWps[j];
					allRaceBikes[j-1] = allRaceBikes[j];
					tempWps[j] = temp_distance;
					allRaceBikes[j] = tempbike;
				}

			}
		}
		

	}

}
