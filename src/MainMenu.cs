/*
 * Runs the main menu screen. Start restores the sound bars, music bars and bike control choice
 * from PlayerPrefs, and the UI button handlers open and close panels, change settings and pick a
 * game mode. Volumes are held as integers from 0 to 10 in soundVal and musicVal, shown by lighting
 * that many bars, and saved back as a fraction after each change. Mode buttons write the chosen
 * mode to "ModeSel" and then call mainSceneHandler; askPanel later reads "ModeSel" to decide what
 * its buttons do. Most handlers also call GameMusicSetter.instance.buttonClickYes when that
 * instance exists.
 */
using UnityEngine;using System.Collections;using System.Collections.Generic;using UnityEngine.UI;using System;
public class MainMenu : MonoBehaviour {

	public GameObject quitPanel;
	public GameObject controlPanel;
	public GameObject profilePanel;
	public GameObject soundPanel;
	public GameObject tiltGlow;
	public GameObject buttonsGlow;
	public GameObject morePanel;

	public Animation settingShow;
	public Animation settingHide;
	/// <summary>
	/// Starts false, so the first settingOpenClose call plays the appear clip.
	/// </summary>
	private bool isSettingShow;

	/// <summary>
	/// Both bar arrays need at least ten entries, because every refresh loop walks indices 0 to 9.
	/// </summary>
	public GameObject[] soundBars;
	public GameObject[] musicBars;
	/// <summary>
	/// Volume steps from 0 to 10, and bar i is lit when i is less than the value.
	/// </summary>
	private int soundVal;
	private int musicVal;

	public static MainMenu instance;

    public Text ageText;

    public GameObject Paneltext;

    public Text text;

	public GameObject YSPanel;

	public GameObject back;

	public GameObject back_1;

	public GameObject back_2;

    public void share(){

    }
	// Use this for initialization
	void Start () {

		// Each time the menu starts, time runs at normal speed, the listener is at full volume and
		// the screen is kept from sleeping.
		Time.timeScale = 1.0f;
		AudioListener.volume = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Other scripts, askPanel among them, reach the menu through this field, which stays unset
		// until Start runs.
		instance = this;
		// A stored 0.7 becomes 7 and lights bars 0 to 6, while a missing key reads as 0 and leaves
		// every bar dark.
		soundVal = Mathf.RoundToInt (PlayerPrefs.GetFloat ("GameSounds") * 10.0f);

		for (int i = 0; i < 10; i++) {
			if(i < soundVal)
			{
				soundBars[i].SetActive(true);
			}
			else
			{
				soundBars[i].SetActive(false);
			}
		}

		// Uses the same conversion as sound, read from the "GameMusic" key.
		musicVal = Mathf.RoundToInt (PlayerPrefs.GetFloat ("GameMusic") * 10.0f);
		
		for (int i = 0; i < 10; i++) {
			if(i < musicVal)
			{
				musicBars[i].SetActive(true);
			}
			else
			{
				musicBars[i].SetActive(false);
			}
		}

		// Any value other than "Tilt" or "Buttons", a missing key included, falls to the last
		// branch, which selects buttons and saves that choice.
		if (PlayerPrefs.GetString ("BikeControl") == "Tilt") {
			tiltGlow.SetActive(true);
			buttonsGlow.SetActive(false);
		}
		else if(PlayerPrefs.GetString ("BikeControl") == "Buttons")
		{
			tiltGlow.SetActive(false);
			buttonsGlow.SetActive(true);
		}
		else
		{
			tiltGlow.SetActive(false);
			buttonsGlow.SetActive(true);
			PlayerPrefs.SetString ("BikeControl" , "Buttons");
		}

		if(PlayerPrefs.GetInt ("removeads") != 1)
		{
      
		}
		// On platforms other than Android, RequestAd returns without doing anything.
		SDKManager.GetInstance().RequestAd(AdType.ShowBanner);
   
	}

	void Update()
	{



        // Refreshed every frame, so a change to "playerAge" made elsewhere shows up without a
        // callback.
        ageText.text = PlayerPrefs.GetString ("playerAge");
		// Escape acts on one thing per press. It hides the quit panel if that is shown; otherwise
		// it hides the first open panel in the order profile, more, control, sound; with none open
		// it calls SDKManager.Quit_Unity.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			
			if(!quitPanel.activeSelf){
				if(!profilePanel.activeSelf){
					if(!morePanel.activeSelf){
						if(!controlPanel.activeSelf){
							if(!soundPanel.activeSelf){
								SDKManager.GetInstance().Quit_Unity();
							}
							else{
								soundPanel.SetActive(false);
							}
						}
						else{
							controlPanel.SetActive(false);
						}
					}
					else{
						morePanel.SetActive(false);
					}
				}
				else{
					profilePanel.SetActive(false);
				}
				
				// Runs after a panel is hidden and also after the Quit_Unity call.
				if(GameMusicSetter.instance != null)
				{
					GameMusicSetter.instance.buttonClickYes();
				}
			}
			else{
				quitNo();
			}
		}
	}

	public void ShowYSPanel()
	{
		YSPanel.SetActive (true);
	}

	/// <summary>
	/// ShowBack_1 and ShowBack_2 swap back for an alternate object, and Close swaps it back again.
	/// </summary>
	public void ShowBack_1()
	{
		back_1.SetActive (true);
		back.SetActive (false);
	}

	
	public void ShowBack_2()
	{
		back_2.SetActive (true);
		back.SetActive (false);
	}

	public void Close()
	{
		// Both checks run, so either alternate or both are hidden and back is shown again.
		if (back_1.activeSelf) {

			back_1.SetActive (false);
			back.SetActive (true);
		}

		if (back_2.activeSelf) {
			
			back_2.SetActive (false);
			back.SetActive (true);
		}

	}

	public void CloseYSPanel()
	{
		YSPanel.SetActive (false);
	}


	/// <summary>
	/// Unlike the other open handlers, this one makes no GameMusicSetter call.
	/// </summary>
	public void moreDlgShow(){
		morePanel.SetActive (true);
		hideNative();
	}
	
	public void moreDlgClose(){
		morePanel.SetActive (false);
		showNative();
	}

	public void tryIt()
	{
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}

	public void hideNative(){
    }
    public void showNative(){
    }

	/// <summary>
	/// The choice is saved to "BikeControl" at once, and Start reads it back on the next visit.
	/// </summary>
	public void tiltSel(){
		tiltGlow.SetActive (true);
		buttonsGlow.SetActive (false);
		PlayerPrefs.SetString ("BikeControl" , "Tilt");		
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
	}

	public void ButtonsSel(){
		tiltGlow.SetActive (false);
		buttonsGlow.SetActive (true);
		PlayerPrefs.SetString ("BikeControl" , "Buttons");		
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
	}

	public void soundDlgOpen(){
		soundPanel.SetActive (true);
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
		hideNative();
	}

	public void soundDlgClose(){
		soundPanel.SetActive (false);
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
		showNative();
	}

	/// <summary>
	/// At 10 the value stays put and buttonClickNo is called instead. For example, 9 becomes 10,
	/// lights every bar and saves 1.0.
	/// </summary>
	public void soundInc(){

		if (soundVal < 10) {
			soundVal ++;
			for (int i = 0; i < 10; i++) {
				if(i < soundVal)
				{
					soundBars[i].SetActive(true);
				}
				else
				{
					soundBars[i].SetActive(false);
				}
			}
			
			if (GameMusicSetter.instance != null) {
				GameMusicSetter.instance.buttonClickYes ();
			}
		}
		else{
			if (GameMusicSetter.instance != null) {
				GameMusicSetter.instance.buttonClickNo ();
			}
		}
		// Saved on every call, even when the value did not change.
		PlayerPrefs.SetFloat ("GameSounds" , soundVal / 10.0f);
	}
	public void soundDec(){
			
		// At 0 nothing changes and no GameMusicSetter call is made, unlike musicDec, which calls
		// buttonClickNo there.
		if (soundVal > 0) {
			soundVal --;
			for (int i = 0; i < 10; i++) {
				if(i < soundVal)
				{
					soundBars[i].SetActive(true);
				}
				else
				{
					soundBars[i].SetActive(false);
				}
			}
			if (GameMusicSetter.instance != null) {
				GameMusicSetter.instance.buttonClickYes ();
			}
		}
		PlayerPrefs.SetFloat ("GameSounds" , soundVal / 10.0f);
	}
	/// <summary>
	/// Mirrors soundInc for music: capped at 10 and saved to "GameMusic" as musicVal / 10.
	/// </summary>
	public void musicInc(){
			
		if (musicVal < 10) {
			musicVal ++;
			for (int i = 0; i < 10; i++) {
				if(i < musicVal)
				{
					musicBars[i].SetActive(true);
				}
				else
				{
					musicBars[i].SetActive(false);
				}
			}
			
			if (GameMusicSetter.instance != null) {
				GameMusicSetter.instance.buttonClickYes ();
			}
		}else{
			if (GameMusicSetter.instance != null) {
				GameMusicSetter.instance.buttonClickNo ();
			}
		}
		PlayerPrefs.SetFloat ("GameMusic" , musicVal / 10.0f);
	}
	public void musicDec()
	{
			
		if (musicVal > 0) {
			musicVal --;
			for (int i = 0; i < 10; i++) {
				if(i < musicVal)
				{
					musicBars[i].SetActive(true);
				}
				else
				{
					musicBars[i].SetActive(false);
				}
			}
			if (GameMusicSetter.instance != null) {
				GameMusicSetter.instance.buttonClickYes ();
			}
		}else{
			if (GameMusicSetter.instance != null) {
				GameMusicSetter.instance.buttonClickNo ();
			}
		}
		PlayerPrefs.SetFloat ("GameMusic" , musicVal / 10.0f);
			
		}

	public void controlDlgOpen(){
		controlPanel.SetActive (true);
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}

	}
	
	public void controlDlgClose(){
		controlPanel.SetActive (false);
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}

	}

	/// <summary>
	/// Both directions play on the settingShow component, and the flag records which clip played
	/// last.
	/// </summary>
	public void settingOpenClose(){

		if (isSettingShow) {
			settingShow.Play ("settingHideAnim");
			isSettingShow = false;
		} else {
			settingShow.Play ("settingAppearAnim");
			isSettingShow = true;
		}

		if(GameMusicSetter.instance != null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
	}

	public void helpOpen(){
		profilePanel.SetActive (true);
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
		hideNative();
	}
	
	public void helpClose(){
		profilePanel.SetActive (false);
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
	}


	public void driveAssistOpen(){
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
	}
	
	public void driveAssistClose(){
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
	}

	/// <summary>
	/// Each mode handler stores its mode string under "ModeSel" before calling
	/// mainSceneHandler.instance.
	/// </summary>
	public void testRide(){
		PlayerPrefs.SetString ("ModeSel", "Test Ride");
		mainSceneHandler.instance.activeLodtracks ();
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
		if(PlayerPrefs.GetInt ("removeads") != 1)
		{
           
		}
	}

	public void quickRace(){
		PlayerPrefs.SetString ("ModeSel", "Quick Race");
		mainSceneHandler.instance.activeLodtracks ();
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
		if(PlayerPrefs.GetInt ("removeads") != 1)
		{
     
		}
	}
	public void timeTrial(){
		PlayerPrefs.SetString ("ModeSel", "Time Attack");
		mainSceneHandler.instance.activeLodtracks ();
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
		if(PlayerPrefs.GetInt ("removeads") != 1)
		{
    
		}
	}

	public void championShip(){
		PlayerPrefs.SetString ("ModeSel", "ChampionShip");

		// A saved track number from 1 to 4 leads to activeAskPanel, while 0 (which
		// resetChampionShip writes) or 5 and above leads to activeLodtracks. For example, 3 shows
		// the ask panel and 5 calls activeLodtracks.
		if (PlayerPrefs.GetInt ("champTrackNo") <= 4 && PlayerPrefs.GetInt ("champTrackNo") != 0) {
			mainSceneHandler.instance.activeAskPanel();
		}
		else{
			mainSceneHandler.instance.activeLodtracks ();
		}
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
		if(PlayerPrefs.GetInt ("removeads") != 1)
		{
      
		}
	}

	public void knockOut(){
		PlayerPrefs.SetString ("ModeSel", "KnockOut");
		// The ask panel appears only when isKnockOut is exactly "continue"; otherwise a new
		// knockout starts afresh.
		if(PlayerPrefs.GetString ("isKnockOut") == "continue")
			mainSceneHandler.instance.activeAskPanel();
		else {
			// Progress is cleared before activeLodtracks, so the next knockout begins with every
			// key reset.
			resetKnockout ();
			mainSceneHandler.instance.activeLodtracks ();
		}
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
		if(PlayerPrefs.GetInt ("removeads") != 1)
		{
         
		}
	}

	public void quitYes(){
		Application.Quit ();
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
	}

	public void quitNo(){
		quitPanel.SetActive (false);
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
	}

	public void RateUsBtn(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app");
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
	}

	/// <summary>
	/// Puts every rider's key, the player's own too, back to "nothing", clears the knocked-out count
	/// and marks the knockout as reset, so knockOut() will not offer to continue.
	/// </summary>
	public void resetKnockout()
	{
		PlayerPrefs.SetString ("Anderson" , "nothing");
		PlayerPrefs.SetString ("Jessy" , "nothing");
		PlayerPrefs.SetString ("Stark" , "nothing");
		PlayerPrefs.SetString ("Peter" , "nothing");
		PlayerPrefs.SetString ("Elliot" , "nothing");
		PlayerPrefs.SetString ("Rock" , "nothing");
		PlayerPrefs.SetString ("Clark" , "nothing");
		PlayerPrefs.SetString ("Aaron" , "nothing");
		PlayerPrefs.SetString ("Sammy" , "nothing");
		PlayerPrefs.SetString ("Edward" , "nothing");
		PlayerPrefs.SetString ("Hector" , "nothing");
		PlayerPrefs.SetString (PlayerPrefs.GetString ("playerNamee") , "nothing");
		PlayerPrefs.SetInt ("knockOutNo" , 0);
		PlayerPrefs.SetString ("isKnockOut" , "reset");
	}

	/// <summary>
	/// Writing 0 makes championShip() skip activeAskPanel next time.
	/// </summary>
	public void resetChampionShip()
	{
		PlayerPrefs.SetInt ("champTrackNo", 0);
	}

	/// <summary>
	/// The string argument is not used, and only a rewarded video request is sent.
	/// </summary>
	public void OnWatchVideo (string str)
	{
        SDKManager.GetInstance().RequestAd(AdType.ShowReward);

    }

	void Text()
	{
		Paneltext.SetActive (false);
	}

}
