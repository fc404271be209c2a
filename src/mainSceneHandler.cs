/*
 * Switches between the main menu screens, keeping exactly one of the menu, garage bike, garage
 * player, track list and ask panel active. Static flags set before the scene loads let Start open
 * the track list or the player garage directly, and each flag is cleared after use. Each frame it
 * also checks three cash-bundle flags in PlayerPrefs and credits the matching amount to TotalCash.
 * Buttons open external store pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class mainSceneHandler : MonoBehaviour
{

    public GameObject mainMenu;
    public GameObject garageBike;
    public GameObject garagePlayer;
    public GameObject lodtracksPanel;
    public GameObject askPanel;
    public GameObject garageObjs;
    public Image backImg;

    /// <summary>
    /// Set in Start, so it is null until this component has started.
    /// </summary>
    public static mainSceneHandler instance;
    public static bool isLodtracksShow;
    public static bool fromGarage;
    void Start()
    {
        instance = this;
        
        
        // Static flags survive scene loads; they are reset here so the panel opens only once per
        // request.
        if (isLodtracksShow)
        {
            activeLodtracks();
            isLodtracksShow = false;
        }
        if (fromGarage)
        {
            activeGaragePlayer();
            fromGarage = false;
        }
	
    }
    // Update is called once per frame
    void Update()
    {

        // Each flag is cleared before the cash is added, so a bundle set to 1 is credited exactly
        // once: 1000, 3000 and 5000 for bundles 1, 2 and 3.
        if(PlayerPrefs.GetInt("CashBundle_1") == 1)
        {
            PlayerPrefs.SetInt("CashBundle_1",0);
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 1000);
            
        }
        if (PlayerPrefs.GetInt("CashBundle_2") == 1)
        {
            PlayerPrefs.SetInt("CashBundle_2", 0);
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 3000);
            
        }
        if (PlayerPrefs.GetInt("CashBundle_3") == 1)
        {
            PlayerPrefs.SetInt("CashBundle_3", 0);
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 5000);
            
        }
    }
	


    /// <summary>
    /// Each ad button opens a fixed store page in the platform's browser or store app.
    /// </summary>
    public void ad1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gameone");
    }
    public void ad2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gametwo");
    }
    public void ad3()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamethree");
    }
    public void activeAskPanel()
    {

        askPanel.SetActive(true);
        mainMenu.SetActive(false);
        garageBike.SetActive(false);
        garagePlayer.SetActive(false);
        lodtracksPanel.SetActive(false);
        garageObjs.SetActive(false);
        backImg.enabled = true;

    }
    public void activeMenu()
    {
        
        mainMenu.SetActive(true);
        garageBike.SetActive(false);
        garagePlayer.SetActive(false);
        lodtracksPanel.SetActive(false);
        askPanel.SetActive(false);
        garageObjs.SetActive(false);
        backImg.enabled = true;

    }
    /// <summary>
    /// The garage screens show the 3D garage objects and hide the background image, which would
    /// otherwise cover them; the other screens do the reverse.
    /// </summary>
    public void activeGarageBike()
    {
        
        mainMenu.SetActive(false);
        garageBike.SetActive(true);
        garagePlayer.SetActive(false);
        lodtracksPanel.SetActive(false);
        askPanel.SetActive(false);
        garageObjs.SetActive(true);
        backImg.enabled = false;

    }
    public void activeGaragePlayer()
    {
        mainMenu.SetActive(false);
        garageBike.SetActive(false);
        garagePlayer.SetActive(true);
        lodtracksPanel.SetActive(false);
        askPanel.SetActive(false);
        garageObjs.SetActive(true);
        backImg.enabled = false;


    }
    public void activeLodtracks()
    {
        mainMenu.SetActive(false);
        garageBike.SetActive(false);
        garagePlayer.SetActive(false);
        lodtracksPanel.SetActive(true);
        askPanel.SetActive(false);
        garageObjs.SetActive(false);
        backImg.enabled = true;

    }
    public void inAppPurchases(string str)
    {

    }
    
}
