/*
 * Tracks the rider's progress around a track laid out as the child transforms of waypoint_parent,
 * counting laps and starting the race-finish flow. On each physics step, while the rider is alive,
 * not in the Stand_H animation, and the race is not complete, it either looks up the nearest
 * waypoint or, at the last waypoint with the lap armed, advances the lap or completes the race. A
 * check that runs once per second compares the current and previous waypoint indices to show the
 * wrong-way marker. Laps only count because lapChecker is cleared past waypoint 10 and set again
 * after each lap or wrong-way step.
 */
using UnityEngine;
using UnityEngine.UI;

public class BikeAutoMove : MonoBehaviour
{
    public GameObject waypoint_parent;
    public GameObject compDlg;
    public GameObject wrongWayObj;
    public GameObject finishLine;

    GameObject curr_waypoint;
    public int cur_wp;
    public int total_wps;
    public int wps_covered;
    public int curr_laps;
    public int total_laps;
    player_movement bikeScript;
    public GameObject[] oppBikes;
    /// <summary>
    /// True while reaching the last waypoint must not count as a finish; getNearestWayPoint clears
    /// it only past waypoint 10, so a lap needs real progress first.
    /// </summary>
    bool lapChecker;
    public Text curr_lapsText;
    public int currPoint;
    public int prevPoint;
    void Start()
    {
        cur_wp = 0;
        wps_covered = 0;
        curr_laps = 1;
        total_laps = PlayerPrefs.GetInt("Laps");
        total_wps = waypoint_parent.transform.childCount;
        lapChecker = true;
        bikeScript = GetComponent<player_movement>();
        // dirChecker first runs after one second and then every second, so currPoint is compared
        // with its value from one second earlier.
        InvokeRepeating("dirChecker", 1, 1);
    }

    void dirChecker()
    {
        // Example: prevPoint 12 and currPoint 13 give 1 and hide the marker; 13 then 12 gives -1,
        // shows it and re-arms lapChecker. A difference of 0 or of more than one hides it as well.
        if(currPoint - prevPoint == 1 && wrongWayObj.activeSelf)
        {
            wrongWayObj.SetActive(false);
        }
       else if (currPoint - prevPoint == -1)
        {
            wrongWayObj.SetActive(true);
            lapChecker = true;
        }
        
        else
        {
            wrongWayObj.SetActive(false);
        }
        prevPoint = currPoint;
    }

    public void gameComplete()
    {
        AudioListener.volume = 0;
        Time.timeScale = 0;
        GameController.instance.statPanel.SetActive(true);
    }
    public void showcompDlg()
    {
        compDlg.SetActive(true);
        GameController.instance.statPanel.SetActive(false);
    }
    public void getNearestWayPoint()
    {
        for (int i = 0; i < total_wps; i++)
        {
            if (Vector3.Distance(transform.position, waypoint_parent.transform.GetChild(i).position) < 15)
            {
                // Waypoint numbers are one-based. Every child within 15 units overwrites the
                // result, so the last matching child in child order wins.
                cur_wp = i + 1;
                currPoint = cur_wp;
                // Example: 100 waypoints, lap 2, waypoint 7 gives 107 covered.
                wps_covered = cur_wp + (total_wps * (curr_laps - 1));
                // Only waypoints 2 to 14 refresh the position display; of these, 11 to 14 also
                // disarm lapChecker.
                if (cur_wp > 1 && cur_wp < 15)
                {
                    if (cur_wp > 10)
                        lapChecker = false;

                    PosCalculator.instance.showPosFtn();
                }
            }
        }
    }



    void FixedUpdate()
    {
        if (!bikeScript.is_player_dead())
        {
            if (!bikeScript.animation_obj.GetComponent<Animation>().IsPlaying("Stand_H"))
            {
                if (!GameController.instance.isComplete)
                {
                    if (cur_wp == total_wps && !lapChecker)
                    {
                        /// finish point
                        if (curr_laps == total_laps && PlayerPrefs.GetString("ModeSel") != "Time Attack")
                        {
                            GameController.instance.checkTime();

                            GameController.instance.CompleteFtn();
                            /// Start End panel.. results
                        }
                        else
                        {
                            GameController.instance.checkTime();
                            curr_laps++;
                            lapChecker = true;
                        }
                    }
                    else
                    {
                        getNearestWayPoint();
                        // The finish line appears on the final lap once the waypoint is strictly
                        // between total_wps-50 and total_wps-20; with 200 waypoints that is 151 to
                        // 179.
                        if (cur_wp > total_wps - 50 && cur_wp < total_wps - 20 && curr_laps == total_laps)
                        {
                            if (!finishLine.activeSelf)
                                finishLine.SetActive(true);
                        }
                    }
                }
            }
        }
        curr_lapsText.text = curr_laps + "/" + total_laps.ToString();
    }
}
