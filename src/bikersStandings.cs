/*
 * Fills the race standings panel with one row per active racer, showing each racer's name, flag
 * and stored best time for the current mode and level, and shows the start button after a delay
 * based on the opponent count. Setup runs on Start and OnEnable and then reschedules itself every
 * half second, so the rows keep refreshing while the race data changes. KnockOut mode marks
 * eliminated racers in PlayerPrefs and colours their rows red. ChampionShip mode ranks racers by
 * stored total time and announces the winner after the last track. The start button either begins
 * the countdown or closes the stats dialog, depending on whether the race is complete.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Holoville.HOTween;

public class bikersStandings : MonoBehaviour
{
    public GameObject posCalc;
    public GameObject startBtn;
    public GameObject[] totalRacers;
    public Text[] nameText;
    public Text[] bestTimeText;
    public Image[] flagImg;
    public Sprite[] flags;
    /// <summary>
    /// Reused output buffer of showTime; it holds only the most recently formatted time.
    /// </summary>
    string timerFormat;
    int playerSkip;
    public float[] TotalTime;
    int[] finish_L_Counter;
    public string[] racersTotalTime;
    public GameObject winnerText;
    /// <summary>
    /// Index into the sorted championship arrays of the racer named as winner; it keeps its
    /// previous value when no racer qualifies.
    /// </summary>
    int tempk;
    bool helpPos;
    void Start()
    {
        helpPos = false;

        startUpSettings();
        // More opponents means more rows to fill, so the start button waits longer: up to 5
        // opponents waits 1.5 s, 6 to 8 waits 1.9 s, and anything above waits 2.7 s.
        if (PlayerPrefs.GetInt("Opponents") <= 5)
        {
            Invoke("showStart", 1.5f);
        }
        else if (PlayerPrefs.GetInt("Opponents") > 5 && PlayerPrefs.GetInt("Opponents") <= 8)
        {
            Invoke("showStart", 1.9f);
        }
        else
        {
            Invoke("showStart", 2.7f);
        }
    }


    void showStart()
    {
        startBtn.SetActive(true);
    }

    void TotalChampTime()
    {
        // Copies each racer's name, accumulated total time and finish-line crossing count out of
        // PlayerPrefs, all keyed by the bike's GameObject name, so the three arrays stay aligned
        // by index.
        for (int i = 0; i < TotalTime.Length; i++)
        {
            racersTotalTime[i] = PosCalculator.instance.allRaceBikes[i].gameObject.name;
            TotalTime[i] = PlayerPrefs.GetFloat(PosCalculator.instance.allRaceBikes[i].gameObject.name + "totalTime");
            finish_L_Counter[i] = PlayerPrefs.GetInt(PosCalculator.instance.allRaceBikes[i].gameObject.name + "Fnsh_Lin_Crsdd");

        }

        // Bubble sort into descending total time, swapping all three arrays together so each name
        // stays paired with its time and counter; for example, times {50, 80, 65} end as {80, 65,
        // 50}.
        for (int i = TotalTime.Length - 1; i >= 0; i--)
        {
            for (int j = 1; j <= i; j++)
            {
                if (TotalTime[j - 1] < TotalTime[j])
                {
                    float temp = TotalTime[j - 1];
                    string temp2 = racersTotalTime[j - 1];
                    int temp3 = finish_L_Counter[j - 1];

                    TotalTime[j - 1] = TotalTime[j];
                    racersTotalTime[j - 1] = racersTotalTime[j];
                    finish_L_Counter[j - 1] = finish_L_Counter[j];

                    TotalTime[j] = temp;
                    racersTotalTime[j] = temp2;
                    finish_L_Counter[j] = temp3;
                }
            }
        }


        // Scans from the smallest time upward and stops at the first racer with a nonzero time and
        // more than 4 finish crossings. Setting k to -1 ends the loop, so the lowest qualifying
        // time wins.
        for (int k = TotalTime.Length - 1; k >= 0; k--)
        {
            if (TotalTime[k] != 0 && finish_L_Counter[k] > 4)
            {
                tempk = k;
                k = -1;
            }
        }

        // The winner banner shows only in ChampionShip mode on track 4 once the race is complete;
        // in every other case it is hidden.
        if (PlayerPrefs.GetString("ModeSel") == "ChampionShip" && PlayerPrefs.GetInt("champTrackNo") == 4 && GameController.instance.isComplete)
        {
            winnerText.SetActive(true);
            winnerText.transform.GetChild(0).GetComponent<Text>().text = "ChampionShip \nEnded. \nWinner is \n " + racersTotalTime[tempk];


        }
        else
        {
            winnerText.SetActive(false);
        }



    }
    void OnEnable()
    {
        startUpSettings();
    }
    void startUpSettings()
    {
        if (PlayerPrefs.GetString("ModeSel") == "KnockOut")
        {

            knockOutinitRaceBikers();
        }
        else
        {
            OtherinitRaceBikers();
            if (PlayerPrefs.GetString("ModeSel") == "ChampionShip")
            {
                // Arrays are reallocated on every refresh, sized to the current bike list, before
                // TotalChampTime indexes into them.
                TotalTime = new float[PosCalculator.instance.allRaceBikes.Length];
                racersTotalTime = new string[PosCalculator.instance.allRaceBikes.Length];
                finish_L_Counter = new int[PosCalculator.instance.allRaceBikes.Length];
                TotalChampTime();
            }
        }
        // Schedules the next refresh, which makes this method a half-second polling loop.
        Invoke("startUpSettings", 0.5f);
        if (GameController.instance.isComplete)
        {
            // Freezes position calculation once the race is complete, so the shown standings stop
            // changing.
            posCalc.GetComponent<PosCalculator>().enabled = false;
        }

    }

    void OnDisable()
    {
       
    }
    void OtherinitRaceBikers()
    {
        for (int i = 0; i < totalRacers.Length; i++)
        {
            // Opponents is treated as the highest shown index, so a value of 3 shows rows 0 to 3
            // (four racers, player included); the rest are hidden along with their flags.
            if (PlayerPrefs.GetInt("Opponents") >= i)
            {
                totalRacers[i].SetActive(true);
                nameText[i].text = PosCalculator.instance.allRaceBikes[i].gameObject.name;
                // The best-time key joins the bike name, the mode string and the loaded level
                // name, so each racer has a separate best time per mode and track.
                bestTimeText[i].text = showTime(PlayerPrefs.GetFloat(PosCalculator.instance.allRaceBikes[i].gameObject.name + PlayerPrefs.GetString("ModeSel") + Application.loadedLevelName));
                flagPicker(i);
                flagImg[i].gameObject.SetActive(true);
            }
            else
            {
                totalRacers[i].SetActive(false);
                flagImg[i].gameObject.SetActive(false);
            }
        }
    }
    void knockOutinitRaceBikers()
    {
        for (int i = 0; i < totalRacers.Length; i++)
        {
            if (PlayerPrefs.GetInt("Opponents") >= i)
            {

                totalRacers[i].SetActive(true);
                // A racer whose own name key holds "KnockOut" was eliminated in an earlier round
                // and keeps the red "KnockOut" row.
                if (PlayerPrefs.GetString(PosCalculator.instance.allRaceBikes[i].gameObject.name) != "KnockOut")
                {

                    nameText[i].text = PosCalculator.instance.allRaceBikes[i].gameObject.name;
                }
                else
                {

                    nameText[i].text = "KnockOut";
                    totalRacers[i].GetComponent<Image>().color = Color.red;
                }
                bestTimeText[i].text = showTime(PlayerPrefs.GetFloat(PosCalculator.instance.allRaceBikes[i].gameObject.name + PlayerPrefs.GetString("ModeSel") + Application.loadedLevelName));
                flagPicker(i);
                flagImg[i].gameObject.SetActive(true);

            }
            else
            {
                totalRacers[i].SetActive(false);
                flagImg[i].gameObject.SetActive(false);
            }
        }
        // When the race is complete, the bike at the last shown index (Opponents) is stored as
        // knocked out, so the mark persists into later rounds and loads; knockOutNo is set to 1 as
        // well.
        if (GameController.instance.isComplete)
        {
            if (PlayerPrefs.GetString("ModeSel") == "KnockOut")
            {

                PlayerPrefs.SetString(PosCalculator.instance.allRaceBikes[PlayerPrefs.GetInt("Opponents")].gameObject.name, "KnockOut");
                nameText[PlayerPrefs.GetInt("Opponents")].text = PlayerPrefs.GetString(PosCalculator.instance.allRaceBikes[PlayerPrefs.GetInt("Opponents")].gameObject.name);
                totalRacers[PlayerPrefs.GetInt("Opponents")].GetComponent<Image>().color = Color.red;
                PlayerPrefs.SetInt("knockOutNo", 1);
            }
        }
    }


    /// <summary>
    /// Picks a flag sprite by racer name; any name not listed falls back to flags[2]. The flags
    /// array must hold at least 12 sprites for the listed names.
    /// </summary>
    void flagPicker(int j)
    {
        if (PosCalculator.instance.allRaceBikes[j].gameObject.name == "Anderson")
        {

            flagImg[j].overrideSprite = flags[0];

        }
        else if (PosCalculator.instance.allRaceBikes[j].gameObject.name == "Jessy")
        {

            flagImg[j].overrideSprite = flags[1];
        }
        else if (PosCalculator.instance.allRaceBikes[j].gameObject.name == "Aaron")
        {

            flagImg[j].overrideSprite = flags[8];
        }
        else if (PosCalculator.instance.allRaceBikes[j].gameObject.name == "Clark")
        {

            flagImg[j].overrideSprite = flags[3];
        }
        else if (PosCalculator.instance.allRaceBikes[j].gameObject.name == "Edward")
        {

            flagImg[j].overrideSprite = flags[4];
        }
        else if (PosCalculator.instance.allRaceBikes[j].gameObject.name == "Hector")
        {

            flagImg[j].overrideSprite = flags[5];
        }
        else if (PosCalculator.instance.allRaceBikes[j].gameObject.name == "Elliot")
        {

            flagImg[j].overrideSprite = flags[6];
        }
        else if (PosCalculator.instance.allRaceBikes[j].gameObject.name == "Stark")
        {

            flagImg[j].overrideSprite = flags[7];
        }
        else if (PosCalculator.instance.allRaceBikes[j].gameObject.name == "Peter")
        {

            flagImg[j].overrideSprite = flags[10];
        }
        else if (PosCalculator.instance.allRaceBikes[j].gameObject.name == "Rock")
        {

            flagImg[j].overrideSprite = flags[9];
        }
        else if (PosCalculator.instance.allRaceBikes[j].gameObject.name == "Sammy")
        {

            flagImg[j].overrideSprite = flags[11];
        }
        else
        {

            flagImg[j].overrideSprite = flags[2];
        }


    }

    /// <summary>
    /// After a finished race, chooses the dialog close path by mode. KnockOut fails if the player's
    /// own name key is marked, and Quick Race counts positions 1 to 3 as success. Before a race, it
    /// starts the countdown instead. Either way the panel hides itself.
    /// </summary>
    public void startBtnFtn()
    {
        if (GameController.instance.isComplete)
        {
            if (PlayerPrefs.GetString("ModeSel") == "KnockOut")
            {

                if (PlayerPrefs.GetString(PlayerPrefs.GetString("playerNamee")) == "KnockOut")
                {
                    GameController.instance.closeStatsDlgForFail();
                }
                else
                {
                    GameController.instance.closeStatsDlg();
                }

            }
            else if (PlayerPrefs.GetString("ModeSel") == "ChampionShip")
            {
                GameController.instance.closeStatsDlg();
            }
            else if (PlayerPrefs.GetString("ModeSel") == "Quick Race")
            {
                GameController.instance.GameStopFtn();
                if (PosCalculator.playerPos <= 3)
                {
                    GameController.instance.closeStatsDlg();
                }
                else
                {
                    GameController.instance.closeStatsDlgForFail();
                }

            }
            // Cleared so the next showing of this panel treats the race as not yet finished.
            GameController.instance.isComplete = false;

        }
        else
        {
            GameController.instance.StartCount();
        }

        gameObject.SetActive(false);
    }

    string showTime(float timer)
    {
        // Only the Minutes and Seconds components are shown, so hours and fractions are dropped:
        // 3725.4 s gives 1 h 2 m 5 s, shown as "02:05".
        TimeSpan timespan = TimeSpan.FromSeconds(timer);

        timerFormat = string.Format("{0:D2}:{1:D2}", timespan.Minutes, timespan.Seconds);
        return timerFormat;

    }


    void Update()
    {

    }
}
