/*
 * Drives the race setup panel: a five-track carousel, a laps counter, an opponents counter and
 * Easy, Medium and Hard difficulty buttons. Each choice is written to PlayerPrefs under the keys
 * Tracks, Laps, Opponents and DifficultySel. LodChecker runs on each enable and from Start: it
 * restores the difficulty highlight, then resets the counters and button availability according to
 * the stored ModeSel value. The button handlers then change one setting at a time and play a click
 * sound when a GameMusicSetter instance exists. The play button moves on to the garage and
 * requests an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class LodTrackSel : MonoBehaviour {


    /// <summary>
    /// LodChecker overwrites both values for every known mode, so these zero initializers only last
    /// if ModeSel matches none of them.
    /// </summary>
    private int laps=0;                   //variables to store value of required checkpoint..
    private int opponents=0;

    private string difficulty;

    /// <summary>
    /// Each plus or minus button is hidden when its counter reaches the bound it would cross, and
    /// shown again when the opposite button moves the counter away from that bound.
    /// </summary>
    public GameObject laps_plus;            //game objcts for laps plus and minus...
    public GameObject laps_minus;
    public GameObject opp_plus;
    public GameObject opp_minus;

    /// <summary>
    /// Containers whose child Buttons LodChecker makes interactable or not, depending on the mode.
    /// </summary>
    public GameObject diffPanel;
    public GameObject LapsPanel;
    public GameObject OppPanel;
    /// <summary>
    /// After a selection exactly one of these highlights is shown; in Test Ride LodChecker hides
    /// all three.
    /// </summary>
    public GameObject easySelct;             //game object for Easy, medium and hard selections...     
    public GameObject mediumSelct;
    public GameObject hardSelct;

    /// <summary>
    /// The next and previous handlers treat the first active track, tested in order, as the current
    /// one, and leave only the following or preceding track active.
    /// </summary>
    public GameObject track1;                //game objects for all track in the game....
    public GameObject track2;
    public GameObject track3;
    public GameObject track4;
    public GameObject track5;

    /// <summary>
    /// trackNext is hidden on track5 and trackPrev on track1, so the carousel does not wrap around.
    /// </summary>
    public GameObject trackNext;            //game objects for next and previous track btn
    public GameObject trackPrev;

    public Text lapsText;                   //text object to show laps and opponents..
    public Text oppText;

	// Use this for initialization
	void Start () {

        // Each start resets the difficulty to Easy and the track to the first one, overwriting
        // whatever a previous session stored, and the highlight follows.
        difficulty = "Easy";

        PlayerPrefs.SetString("DifficultySel", difficulty);

        // Only the pref is reset here; the track objects keep whatever active state the scene
        // gives them.
        PlayerPrefs.SetString("Tracks", "First");
        LodChecker();
	}


    void OnEnable()
    {
        // OnEnable runs every time the panel is shown, so laps and opponents go back to the
        // current mode's defaults on each visit. On the first enable it runs before Start, so
        // LodChecker sees the difficulty stored from earlier until Start runs it again.
        LodChecker();
    }

    void Update()
    {
        // Escape, which Unity also reports for the Android back button, returns to the main menu
        // and calls MainMenu.showNative; ExitInterface does only the first of these two steps.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            mainSceneHandler.instance.activeMenu();

            MainMenu.instance.showNative();

        }
    }
    public void ExitInterface()
    {
        mainSceneHandler.instance.activeMenu();

    }
    public void trackNextFtn()
    {
        // Tracks 1 to 4 each advance one step. When track5 is active no branch matches, so nothing
        // changes but the click sound still plays. Example: with track2 active, track3 is shown,
        // both arrows are visible and Tracks becomes Three.
        if (track1.activeSelf == true)
        {

            track1.SetActive(false);
            track2.SetActive(true);
            track3.SetActive(false);
            track4.SetActive(false);
            track5.SetActive(false);
            trackNext.SetActive(true);
            trackPrev.SetActive(true);

            // Any reader of Tracks must compare against these exact strings: First, Second, Three,
            // Four, Five.
            PlayerPrefs.SetString("Tracks", "Second");

        }

        else if (track2.activeSelf == true)
        {

            track1.SetActive(false);
            track2.SetActive(false);
            track3.SetActive(true);
            track4.SetActive(false);
            track5.SetActive(false); 
            trackNext.SetActive(true);
            trackPrev.SetActive(true);


            PlayerPrefs.SetString("Tracks", "Three");

        }
        else if (track3.activeSelf == true)
        {

            track1.SetActive(false);
            track2.SetActive(false);
            track3.SetActive(false);
            track4.SetActive(true);
            track5.SetActive(false);
            trackNext.SetActive(true);
            trackPrev.SetActive(true);

            PlayerPrefs.SetString("Tracks", "Four");

        }
        else if (track4.activeSelf == true)
        {

            track1.SetActive(false);
            track2.SetActive(false);
            track3.SetActive(false);
            track4.SetActive(false);
            track5.SetActive(true);
            // Track5 is the last track, so next is hidden here; only trackPrevFtn shows it again.
            trackNext.SetActive(false);
            trackPrev.SetActive(true);


            PlayerPrefs.SetString("Tracks", "Five");

        }
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }

    }
    public void trackPrevFtn()
    {
        // Mirrors trackNextFtn, with the chain starting from track2. With track1 active nothing
        // matches and only the sound plays; stepping back to track1 hides trackPrev.
        if (track2.activeSelf == true)
        {

            track1.SetActive(true);
            track2.SetActive(false);
            track3.SetActive(false);
            track4.SetActive(false);
            track5.SetActive(false);
            trackNext.SetActive(true);
            trackPrev.SetActive(false);

            PlayerPrefs.SetString("Tracks", "First");

        }
        else if (track3.activeSelf == true)
        {

            track1.SetActive(false);
            track2.SetActive(true);
            track3.SetActive(false);
            track4.SetActive(false);
            track5.SetActive(false);
            trackNext.SetActive(true);
            trackPrev.SetActive(true);


            PlayerPrefs.SetString("Tracks", "Second");

        }
        else if (track4.activeSelf == true)
        {

            track1.SetActive(false);
            track2.SetActive(false);
            track3.SetActive(true);
            track4.SetActive(false);
            track5.SetActive(false);
            trackNext.SetActive(true);
            trackPrev.SetActive(true);


            PlayerPrefs.SetString("Tracks", "Three");

        }
        else if (track5.activeSelf == true)
        {

            track1.SetActive(false);
            track2.SetActive(false);
            track3.SetActive(false);
            track4.SetActive(true);
            track5.SetActive(false);
            trackNext.SetActive(true);
            trackPrev.SetActive(true);


            PlayerPrefs.SetString("Tracks", "Four");

        }
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }

    }
    public void lapsPlus()              //to increment laps value..
    {
        // The upper bound is 10. For example, 9 becomes 10 and the plus button hides. At 10 the
        // value stays the same, but the text and pref are still rewritten and saved. Showing minus
        // covers a move up from 1, where lapsMinus had hidden it.
        if (laps < 10)
        {
            laps = laps + 1;
            laps_minus.SetActive(true);
            if (laps == 10)
            {
                laps_plus.SetActive(false);
            }
        }
        lapsText.text = laps.ToString();
        // Save writes to disk now rather than waiting for application quit.
        PlayerPrefs.SetInt("Laps", laps);
        PlayerPrefs.Save();
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }

    public void lapsMinus()             //to decrement laps value..
    {
        // The lower bound is 1: for example, 2 becomes 1 and minus hides. If no mode has set laps,
        // it may still be 0 from the initializer; then nothing changes and 0 is written.
        if (laps > 1)
        {
            laps = laps - 1;
            laps_plus.SetActive(true);
            if (laps == 1)
            {
                laps_minus.SetActive(false);
            }
        }
        lapsText.text = laps.ToString();
        PlayerPrefs.SetInt("Laps", laps);
        PlayerPrefs.Save();
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    public void OppPlus()               //to increment opponents..
    {
        // Opponents run from 1 to 9 here: for example, 8 becomes 9 and plus hides. Test Ride's 0
        // comes only from LodChecker, which also makes the opponent buttons non-interactable in
        // that mode.
        if (opponents < 9)
        {
            opponents = opponents + 1;
            opp_minus.SetActive(true);
            if (opponents == 9)
            {
                opp_plus.SetActive(false);
            }
        }
        oppText.text = opponents.ToString();
        PlayerPrefs.SetInt("Opponents", opponents);
        PlayerPrefs.Save();
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    public void OppMinus()              //to decrement opponents..
    {
        if (opponents > 1)
        {
            opponents = opponents - 1;
            opp_plus.SetActive(true);
            if (opponents == 1)
            {
                opp_minus.SetActive(false);
            }
        }
        oppText.text = opponents.ToString();
        PlayerPrefs.SetInt("Opponents", opponents);
        PlayerPrefs.Save();
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }

    //Ease, medium and hard selection functions..
    public void easySel()
    {
        // Writes the pref and swaps the highlights directly instead of calling LodChecker, so the
        // mode-based counters are not reset.
        PlayerPrefs.SetString("DifficultySel", "Easy");
        easySelct.SetActive(true);
        mediumSelct.SetActive(false);
        hardSelct.SetActive(false);

        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }

    public void mediumSel()
    {
        PlayerPrefs.SetString("DifficultySel", "Medium");
        easySelct.SetActive(false);
        mediumSelct.SetActive(true);
        hardSelct.SetActive(false);

        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }

    public void hardSel()
    {
        PlayerPrefs.SetString("DifficultySel", "Hard");
        easySelct.SetActive(false);
        mediumSelct.SetActive(false);
        hardSelct.SetActive(true);
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }

    public void LodChecker()
    {


        // PlayerPrefs.GetString returns an empty string for a missing key, so a first run falls
        // through to the final else, which stores Easy.
        if (PlayerPrefs.GetString("DifficultySel") == "Easy")
        {
            easySelct.SetActive(true);
            mediumSelct.SetActive(false);
            hardSelct.SetActive(false);
        }

        else if (PlayerPrefs.GetString("DifficultySel") == "Medium")
        {
            easySelct.SetActive(false);
            mediumSelct.SetActive(true);
            hardSelct.SetActive(false);
        }
        else if (PlayerPrefs.GetString("DifficultySel") == "Hard")
        {
            easySelct.SetActive(false);
            mediumSelct.SetActive(false);
            hardSelct.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetString("DifficultySel", "Easy");
            easySelct.SetActive(true);
            mediumSelct.SetActive(false);
            hardSelct.SetActive(false);
        }

        // Every mode below starts at 1 lap and 9 or 0 opponents, so the plus and minus buttons
        // that an earlier visit hid at 10 laps or 1 opponent show again.
        laps_plus.SetActive(true);
        opp_minus.SetActive(true);

        // Each ModeSel branch sets the counter texts and fields to that mode's defaults and writes
        // them with SetInt but no Save, unlike the counter buttons. An unmatched or missing
        // ModeSel leaves the counters, panels and button states as they were.
        if (PlayerPrefs.GetString("ModeSel") == "Test Ride")
        {
            lapsText.text = "" + 1;
            oppText.text = "" + 0;

            laps = 1;
            opponents = 0;

            PlayerPrefs.SetInt("Laps", laps);
            PlayerPrefs.SetInt("Opponents", opponents);


            // Test Ride gives 1 lap and 0 opponents, and only laps can be changed. The difficulty
            // highlights are hidden and the difficulty and opponent buttons are made
            // non-interactable.
            LapsPanel.SetActive(true);

            easySelct.SetActive(false);
            mediumSelct.SetActive(false);
            hardSelct.SetActive(false);

            // GetComponentsInChildren without includeInactive skips inactive objects, so only
            // buttons that are active at this point are changed.
            Button[] btnslp = LapsPanel.GetComponentsInChildren<Button>();
            for (int B = 0; B < btnslp.Length; B++)
            {
                btnslp[B].interactable = true;
            }

            Button[] btnsdp = diffPanel.GetComponentsInChildren<Button>();
            for (int B = 0; B < btnsdp.Length; B++)
            {
                btnsdp[B].interactable = false;
            }

            Button[] btnsop = OppPanel.GetComponentsInChildren<Button>();
            for (int B = 0; B < btnsop.Length; B++)
            {
                btnsop[B].interactable = false;
            }
            PlayerPrefs.SetInt("Opponents", 0);
        }
        else if (PlayerPrefs.GetString("ModeSel") == "Time Attack")
        {
            // Time Attack, Quick Race and KnockOut share the same setup: 1 lap, 9 opponents, all
            // three panels active and all found buttons interactable.
            lapsText.text = "" + 1;
            oppText.text = "" + 9;

            laps = 1;
            opponents = 9;

            PlayerPrefs.SetInt("Laps", laps);
            PlayerPrefs.SetInt("Opponents", opponents);

            Button[] btnslp = LapsPanel.GetComponentsInChildren<Button>();
            for (int B = 0; B < btnslp.Length; B++)
            {
                btnslp[B].interactable = true;
            }

            Button[] btnsop = OppPanel.GetComponentsInChildren<Button>();                
            for (int B = 0; B < btnsop.Length; B++)
            {
                btnsop[B].interactable = true;
            }
            Button[] btnsdp = diffPanel.GetComponentsInChildren<Button>();                 
            for (int B = 0; B < btnsdp.Length; B++)
            {
                btnsdp[B].interactable = true;
            }
            LapsPanel.SetActive(true);
            diffPanel.SetActive(true);
            OppPanel.SetActive(true);


        }
        else if (PlayerPrefs.GetString("ModeSel") == "Quick Race")
        {
            lapsText.text = "" + 1;
            oppText.text = "" + 9;

            laps = 1;
            opponents = 9;
            PlayerPrefs.SetInt("Laps", laps);
            PlayerPrefs.SetInt("Opponents", opponents);

            Button[] btnsdp = diffPanel.GetComponentsInChildren<Button>();
            for (int B = 0; B < btnsdp.Length; B++)
            {
                btnsdp[B].interactable = true;
            }
            Button[] btnsop = OppPanel.GetComponentsInChildren<Button>();           
            for (int B = 0; B < btnsop.Length; B++)
            {
                btnsop[B].interactable = true;
            }
            Button[] btnslp = LapsPanel.GetComponentsInChildren<Button>();
            for (int B = 0; B < btnslp.Length; B++)
            {
                btnslp[B].interactable = true;
            }

            LapsPanel.SetActive(true);
            diffPanel.SetActive(true);
            OppPanel.SetActive(true);


        }

        else if (PlayerPrefs.GetString("ModeSel") == "ChampionShip")
        {
            // ChampionShip uses the same defaults but activates only the laps and difficulty
            // panels. OppPanel keeps its current active state, while its found buttons are made
            // interactable.
            lapsText.text = "" + 1;
            oppText.text = "" + 9;

            laps = 1;
            opponents = 9;

            PlayerPrefs.SetInt("Laps", laps);
            PlayerPrefs.SetInt("Opponents", opponents);

            LapsPanel.SetActive(true);
            diffPanel.SetActive(true);

            Button[] btnsdp = diffPanel.GetComponentsInChildren<Button>();
            for (int B = 0; B < btnsdp.Length; B++)
            {
                btnsdp[B].interactable = true;
            }

            Button[] btnsop = OppPanel.GetComponentsInChildren<Button>();
            for (int B = 0; B < btnsop.Length; B++)
            {
                btnsop[B].interactable = true;
            }

            Button[] btnslp = LapsPanel.GetComponentsInChildren<Button>();
            for (int B = 0; B < btnslp.Length; B++)
            {
                btnslp[B].interactable = true;
            }

        }

        else if (PlayerPrefs.GetString("ModeSel") == "KnockOut")
        {
            lapsText.text = "" + 1;
            oppText.text = "" + 9;

            laps = 1;
            opponents = 9;

            PlayerPrefs.SetInt("Laps", laps);
            PlayerPrefs.SetInt("Opponents", opponents);


            Button[] btnsdp = diffPanel.GetComponentsInChildren<Button>();
            for (int B = 0; B < btnsdp.Length; B++)
            {
                btnsdp[B].interactable = true;
            }

            Button[] btnsop = OppPanel.GetComponentsInChildren<Button>();
            for (int B = 0; B < btnsop.Length; B++)
            {
                btnsop[B].interactable = true;
            }

            Button[] btnslp = LapsPanel.GetComponentsInChildren<Button>();
            for (int B = 0; B < btnslp.Length; B++)
            {
                btnslp[B].interactable = true;
            }
            LapsPanel.SetActive(true);
            diffPanel.SetActive(true);
            OppPanel.SetActive(true);
        }


    }

    public void playbtnFtn()
    {
        // Switches to the garage, then plays the click sound, then requests an interstitial
        // through SDKManager; the settings chosen here are already in PlayerPrefs by this point.
        mainSceneHandler.instance.activeGaragePlayer();

        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
        SDKManager.GetInstance().RequestAd(AdType.ShowInterstitialAd);
    }
}
