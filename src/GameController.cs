using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race scene's controller: opens the standings, counts down to the start, keeps the race
/// clock and the player's best lap, and ends the race by mode.
/// </summary>
public class GameController : MonoBehaviour {

	public static GameController instance;

	public GameObject statPanel;
	public GameObject failDlg;
	public GameObject player;
	public start_moving startMoving;
	public Text countText;

	public bool isComplete;

	bool statShown;
	bool clockRunning;
	float raceTime;
	float lapStartTime;
	int count;
	List<GameObject> finishedOpponents = new List<GameObject> ();

	void Awake () {
		instance = this;
	}

	void Update () {
		// The standings open on the first frame, once PosCalculator has built the field in Start.
		if (!statShown) {
			statShown = true;
			statPanel.SetActive (true);
		}
		if (clockRunning) {
			raceTime += Time.deltaTime;
			if (PlayerPrefs.GetString ("ModeSel") == "ChampionShip") {
				countFinishedOpponents ();
			}
		}
	}

	/// <summary>
	/// An opponent has completed the race once its covered waypoints reach the track's waypoints
	/// times Laps, as PosCalculator ranks them; its race time then counts towards its championship
	/// total, once a race.
	/// </summary>
	void countFinishedOpponents () {
		int raceWps = player.GetComponent<BikeAutoMove> ().waypoint_parent.transform.childCount * PlayerPrefs.GetInt ("Laps");
		foreach (GameObject bike in PosCalculator.instance.allRaceBikes) {
			if (bike != player && !finishedOpponents.Contains (bike) && bike.GetComponent<get_covered_waypoints> ().get_covered_points () >= raceWps) {
				finishedOpponents.Add (bike);
				addToChampTotals (bike.name);
			}
		}
	}

	void addToChampTotals (string racer) {
		PlayerPrefs.SetFloat (racer + "totalTime", PlayerPrefs.GetFloat (racer + "totalTime") + raceTime);
		PlayerPrefs.SetInt (racer + "Fnsh_Lin_Crsdd", PlayerPrefs.GetInt (racer + "Fnsh_Lin_Crsdd") + 1);
	}

	/// <summary>
	/// The start button: counts 3, 2, 1 a second apart, then sets the player and the opponents
	/// going and starts the race clock.
	/// </summary>
	public void StartCount () {
		count = 3;
		countText.text = count.ToString ();
		InvokeRepeating ("countDown", 1f, 1f);
	}

	void countDown () {
		count--;
		if (count > 0) {
			countText.text = count.ToString ();
			return;
		}
		CancelInvoke ("countDown");
		countText.text = "GO";
		player.GetComponent<player_movement> ().enabled = true;
		startMoving.start_movement ();
		clockRunning = true;
	}

	/// <summary>
	/// A lap has ended: its time becomes the player's best for this mode and track when there is
	/// none yet or it is lower.
	/// </summary>
	public void checkTime () {
		float lapTime = raceTime - lapStartTime;
		lapStartTime = raceTime;
		string key = PlayerPrefs.GetString ("playerNamee") + PlayerPrefs.GetString ("ModeSel") + Application.loadedLevelName;
		if (PlayerPrefs.GetFloat (key) == 0 || lapTime < PlayerPrefs.GetFloat (key)) {
			PlayerPrefs.SetFloat (key, lapTime);
		}
	}

	public void CompleteFtn () {
		endRace ();
		if (PlayerPrefs.GetString ("ModeSel") == "ChampionShip") {
			addToChampTotals (PlayerPrefs.GetString ("playerNamee"));
			PlayerPrefs.SetString (Application.loadedLevelName, "Done");
		}
		player.GetComponent<BikeAutoMove> ().gameComplete ();
	}

	public void FailFtn () {
		endRace ();
		player.GetComponent<BikeAutoMove> ().gameComplete ();
	}

	void endRace () {
		isComplete = true;
		clockRunning = false;
		player.GetComponent<player_movement> ().race_complete ();
	}

	/// <summary>
	/// The standings close after a race won. champTrackNo counts the first four championship
	/// tracks; after the fifth the championship starts afresh.
	/// </summary>
	public void closeStatsDlg () {
		if (PlayerPrefs.GetString ("ModeSel") == "ChampionShip") {
			if (PlayerPrefs.GetInt ("champTrackNo") < 4) {
				PlayerPrefs.SetInt ("champTrackNo", PlayerPrefs.GetInt ("champTrackNo") + 1);
			} else {
				PlayerPrefs.SetInt ("champTrackNo", 0);
				PlayerPrefs.SetString ("GamePlay", "");
				PlayerPrefs.SetString ("GamePlay 1", "");
				PlayerPrefs.SetString ("GamePlay 2", "");
				PlayerPrefs.SetString ("GamePlay 3", "");
				PlayerPrefs.SetString ("GamePlay 4", "");
			}
		} else if (PlayerPrefs.GetString ("ModeSel") == "KnockOut") {
			PlayerPrefs.SetString ("isKnockOut", "continue");
		}
		player.GetComponent<BikeAutoMove> ().showcompDlg ();
	}

	public void closeStatsDlgForFail () {
		if (PlayerPrefs.GetString ("ModeSel") == "KnockOut") {
			PlayerPrefs.SetString ("isKnockOut", "reset");
		}
		failDlg.SetActive (true);
		statPanel.SetActive (false);
	}

	public void GameStopFtn () {
		Time.timeScale = 0;
		AudioListener.volume = 0;
	}
}
