/*
 * Handles the continue-or-restart panel for knockout and championship, choosing its action from
 * the saved "ModeSel" value.
 */
using UnityEngine;using System.Collections;

public class askPanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Continue keeps the saved progress and calls activeGaragePlayer.
	/// </summary>
	public void continueBtnFtn () {
		if (PlayerPrefs.GetString ("ModeSel") == "KnockOut") {
			mainSceneHandler.instance.activeGaragePlayer ();
		} else if (PlayerPrefs.GetString ("ModeSel") == "ChampionShip") {
			mainSceneHandler.instance.activeGaragePlayer ();
		}
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Restart calls activeLodtracks and clears that mode's progress through MainMenu.instance. For
	/// any other mode, the panel only hides.
	/// </summary>
	public void restartBtnFtn () {
		if (PlayerPrefs.GetString ("ModeSel") == "KnockOut") {
			mainSceneHandler.instance.activeLodtracks ();
			MainMenu.instance.resetKnockout();
		} else if (PlayerPrefs.GetString ("ModeSel") == "ChampionShip") {
			mainSceneHandler.instance.activeLodtracks ();
			MainMenu.instance.resetChampionShip();
		}
		gameObject.SetActive (false);
	}
}
