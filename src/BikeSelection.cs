/*
 * Runs a garage screen where the player picks a bike paint and raises four stats (nitro, speed,
 * handling, braking), keeping all progress in PlayerPrefs. Start seeds the paint unlock counters
 * on first run, then redraws everything through updateCostume and updateBarsAndPrices; every
 * button handler writes prefs first and then calls one of those two to refresh the view. A stat
 * level rises either by paying level×1000 cash or by calling its watch-video handler as many times
 * as the current level. A paint unlocks either by paying its set price or by counting its video
 * counter down to zero. Update credits pending cash bundles, hides maxed-out controls and handles
 * Escape, and the navigation methods choose a scene from saved mode and track strings.
 */
using Holoville.HOTween.Core;
using UnityEngine.UI;
using UnityEngine;
using Holoville.HOTween;

public class BikeSelection : MonoBehaviour
{
    /// <summary>
    /// Static handle to the live screen, assigned in Start, so it is null until this component has
    /// started.
    /// </summary>
    public static BikeSelection instance;
    public GameObject bike,videoErrorPanel, upgradesBtn, loading, bikeUpgrades, redPop, blackPop, bundlePanel, bluePop, greyPop, redLock, blackLock, blueLock, greyLock, inappDlg;

    //Text variables
    public Text cashText, redVideoText, blackVideoText, blueVideoText, greyVideoText, redPriceText, blackPriceText, bluePriceText,
    greyPriceText, nitroPriceText, handlingPriceText, speedPriceText, brakingPriceText, nitroVideoText, handlingVideoText,
    speedVideoText, brakingVideoText;
    /// <summary>
    /// Each stat has a front and back bar on two displays; front shows level/10 and back runs
    /// backFill ahead of it.
    /// </summary>
    public Image nitroBarFront,nitroBarBack, nitroUpgradFront,nitroUpgradeBack,speedBarFront,speedBarBack,speedUpgradFront,speedUpgradeBack,
    handlingBarFront, handlingBarBack, handlingUpgradFront, handlingUpgradeBack, brakingBarFront,brakingBarBack,brakingUpgradFront,brakingUpgradeBack;
    public GameObject Paneltext;
    public Text text;

    /// <summary>
    /// Paint textures indexed by bikeTextNo: 0 yellow, 1 red, 2 grey, 3 blue, 4 black, so at least
    /// five entries are needed.
    /// </summary>
    public Texture[] bikeText;
    public Renderer bikeRend;
    /// <summary>
    /// The four paint prices are never assigned in this class and keep their serialized values; the
    /// four upgrade prices and video counters are recomputed from prefs by updateBarsAndPrices.
    /// </summary>
    public int bikeTextNo,redVideoCounter,BlackVideoCounter,BlueVideoCounter,GreyVideoCounter,redTextPrice,blackTextPrice,BlueTextPrice,GreyTExtPrice,
    nitroTextPrice,handlingTextPrice,SpeedTextPrice,BrakingTextPrice,nitroVideoCounter,handlingVideoCounter,SpeedVideoCounter,BrakingVideoCounter;
    /// <summary>
    /// Extra fill for the back bars, set to 0.1 in Start, which is one level's worth on the
    /// 10-level scale.
    /// </summary>
    float backFill;



    // Use this for initialization
    void Start()
    {




        // backFill must be set before updateBarsAndPrices draws the bars later in Start, or the
        // back bars would match the front ones.
        backFill = 0.1f;
        instance = this;
        // Unlocked paints are stored as 0, which is also what GetInt returns for a missing key, so
        // the counters have to be seeded before any read or every paint would look unlocked on a
        // fresh install. The "OnceAgain" flag makes the seeding happen only once: grey needs 2
        // videos, blue 3, black 4, red 5.
        if (PlayerPrefs.GetInt("OnceAgain") != 5)
        {
            PlayerPrefs.SetInt("unlockText2", 2);
            PlayerPrefs.SetInt("unlockText3", 3);
            PlayerPrefs.SetInt("unlockText4", 4);
            PlayerPrefs.SetInt("unlockText5", 5);
            print("value Set");
            PlayerPrefs.SetInt("OnceAgain", 5);

        }


        cashText.text = PlayerPrefs.GetInt("TotalCash").ToString();
        redPriceText.text = redTextPrice.ToString();
        blackPriceText.text = blackTextPrice.ToString();
        bluePriceText.text = BlueTextPrice.ToString();
        greyPriceText.text = GreyTExtPrice.ToString();
        // Video-count texts map red to unlockText5, black to 4, blue to 3 and grey to 2, the same
        // keys the watch, purchase and lock code use.
        redVideoText.text = PlayerPrefs.GetInt("unlockText5").ToString();
        blackVideoText.text = PlayerPrefs.GetInt("unlockText4").ToString();
        blueVideoText.text = PlayerPrefs.GetInt("unlockText3").ToString();
        greyVideoText.text = PlayerPrefs.GetInt("unlockText2").ToString();

        // These show the serialized field values only briefly, because updateBarsAndPrices below
        // overwrites them; nitro's texts are set only there.
        handlingPriceText.text = handlingTextPrice.ToString();
        speedPriceText.text = SpeedTextPrice.ToString();
        brakingPriceText.text = BrakingTextPrice.ToString();
        handlingVideoText.text = handlingVideoCounter.ToString();
        speedVideoText.text = SpeedVideoCounter.ToString();
        brakingVideoText.text = BrakingVideoCounter.ToString();
        // Applies the saved paint and sets the lock icons from the unlock keys.
        bikeTextNo = PlayerPrefs.GetInt("BikeCostume");
        updateCostume();
        updateBarsAndPrices();
        if (PlayerPrefs.GetInt("removeads") != 1)
        {


        }

    }



    /// <summary>
    /// For each stat it normalizes the saved level, loads the video counter, computes the price and
    /// redraws the bars, so it is the single place the upgrade UI is brought in line with prefs.
    /// </summary>
    void updateBarsAndPrices()
    {



        // A level of 0 means the key was never stored, so the stat starts at level 1 with one
        // video needed for the next level.
        if (PlayerPrefs.GetInt("upgradeNitro") == 0)
        {
            PlayerPrefs.SetInt("upgradeNitro", 1);
            PlayerPrefs.SetInt("nitroVideoCount", 1);
        }

        if (PlayerPrefs.GetInt("upgradeNitro") != 0)
        {
            if (PlayerPrefs.GetInt("upgradeNitro") < 10)
            {
                nitroVideoCounter = PlayerPrefs.GetInt("nitroVideoCount");
                nitroVideoText.text = nitroVideoCounter.ToString();
                // Price grows with level, e.g. level 3 costs 3 × 1000 = 3000 cash to reach level
                // 4.
                nitroTextPrice = PlayerPrefs.GetInt("upgradeNitro") * 1000;
                nitroPriceText.text = nitroTextPrice.ToString();
            }
            else
            {
                // At level 10 or above both texts read "0", and check() hides their parent objects
                // as well.
                nitroPriceText.text = nitroVideoText.text = "0";
            }

        }
        nitroBars(PlayerPrefs.GetInt("upgradeNitro"));


        // Speed uses the key "speedVideoCount" while handling and braking use "HandlingVideoCount"
        // and "BrakingVideoCount"; the watch and purchase methods must use exactly these
        // spellings.
        if (PlayerPrefs.GetInt("upgradeSpeed") == 0)
        {
            PlayerPrefs.SetInt("upgradeSpeed", 1);
            PlayerPrefs.SetInt("speedVideoCount", 1);
        }
        if (PlayerPrefs.GetInt("upgradeSpeed") != 0)
        {
            if (PlayerPrefs.GetInt("upgradeSpeed") < 10)
            {
                SpeedVideoCounter = PlayerPrefs.GetInt("speedVideoCount");
                speedVideoText.text = SpeedVideoCounter.ToString();
                SpeedTextPrice = PlayerPrefs.GetInt("upgradeSpeed") * 1000;
                speedPriceText.text = SpeedTextPrice.ToString();
            }
            else
            {
                speedPriceText.text = speedVideoText.text = "0";
            }
        }
        speedBars(PlayerPrefs.GetInt("upgradeSpeed"));


        if (PlayerPrefs.GetInt("upgradeHandling") == 0)
        {
            PlayerPrefs.SetInt("upgradeHandling", 1);
            PlayerPrefs.SetInt("HandlingVideoCount", 1);
        }
        if (PlayerPrefs.GetInt("upgradeHandling") != 0)
        {
            if (PlayerPrefs.GetInt("upgradeHandling") < 10)
            {
                handlingVideoCounter = PlayerPrefs.GetInt("HandlingVideoCount");
                handlingVideoText.text = handlingVideoCounter.ToString();
                handlingTextPrice = PlayerPrefs.GetInt("upgradeHandling") * 1000;
                handlingPriceText.text = handlingTextPrice.ToString();
            }
            else
            {
                handlingPriceText.text = handlingVideoText.text = "0";
            }
        }
        handlingBars(PlayerPrefs.GetInt("upgradeHandling"));



        if (PlayerPrefs.GetInt("upgradeBraking") == 0)
        {
            PlayerPrefs.SetInt("upgradeBraking", 1);
            PlayerPrefs.SetInt("BrakingVideoCount", 1);
        }
        if (PlayerPrefs.GetInt("upgradeBraking") != 0)
        {
            if (PlayerPrefs.GetInt("upgradeBraking") < 10)
            {
                BrakingVideoCounter = PlayerPrefs.GetInt("BrakingVideoCount");
                brakingVideoText.text = BrakingVideoCounter.ToString();
                BrakingTextPrice = PlayerPrefs.GetInt("upgradeBraking") * 1000;
                brakingPriceText.text = BrakingTextPrice.ToString();
            }
            else
            {
                brakingPriceText.text = brakingVideoText.text = "0";
            }
        }
        brakingBars(PlayerPrefs.GetInt("upgradeBraking"));




    }
    /// <summary>
    /// Maps a level from 1 to 10 onto a fill fraction: level 4 gives 0.4 in front and 0.5 behind,
    /// so the back bar reaches where the next level would be.
    /// </summary>
    void nitroBars(int amount)
    {
        float bar;
        bar = amount / 10.0f;
        nitroBarFront.fillAmount = bar;
        nitroBarBack.fillAmount = bar + backFill;
        nitroUpgradFront.fillAmount = bar;
        nitroUpgradeBack.fillAmount = bar + backFill;

    }
    void speedBars(int amount)
    {
        float bar;
        bar = amount / 10.0f;
        speedBarFront.fillAmount = bar;
        speedBarBack.fillAmount = bar + backFill;
        speedUpgradFront.fillAmount = bar;
        speedUpgradeBack.fillAmount = bar + backFill;
    }
    /// <summary>
    /// Takes a float, but the int levels passed in convert implicitly, so the result matches
    /// nitroBars and speedBars.
    /// </summary>
    void handlingBars(float amount)
    {
        float bar;
        bar = amount / 10.0f;
        handlingBarFront.fillAmount = bar;
        handlingBarBack.fillAmount = bar + backFill;
        handlingUpgradFront.fillAmount = bar;
        handlingUpgradeBack.fillAmount = bar + backFill;

    }
    void brakingBars(float amount)
    {
        float bar;
        bar = amount / 10.0f;
        brakingBarFront.fillAmount = bar;
        brakingBarBack.fillAmount = bar + backFill;
        brakingUpgradFront.fillAmount = bar;
        brakingUpgradeBack.fillAmount = bar + backFill;

    }




    private void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Each bundle flag is reset to 0 before its cash is added, so one flag set to 1 credits
        // 1000, 3000 or 5000 exactly once, even though this runs every frame.
        if (PlayerPrefs.GetInt("CashBundle_1") == 1)
        {
            PlayerPrefs.SetInt("CashBundle_1", 0);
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
        // Runs every frame, so controls disappear as soon as a level or counter reaches 10 without
        // a separate refresh call.
        check();
        // Escape closes the upgrades panel if it is open; otherwise it leaves the garage through
        // backBtn.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!bikeUpgrades.activeSelf)
            {
                backBtn();
            }
            else
            {
                upgradesClose();
            }
        }
        // Cash text is refreshed every frame, which picks up both bundle credits and purchases
        // made since the last frame.
        cashText.text = PlayerPrefs.GetInt("TotalCash").ToString();
      
     

    }
    /// <summary>
    /// Only deactivates objects; nothing in this class re-activates them, so a hidden control stays
    /// hidden while this screen is loaded.
    /// </summary>
    void check()
    {
        // The upgrades button goes away only when all four stats are at 10 or above.
        if (PlayerPrefs.GetInt("upgradeNitro") >= 10 && PlayerPrefs.GetInt("upgradeHandling") >= 10 && PlayerPrefs.GetInt("upgradeSpeed") >= 10 && PlayerPrefs.GetInt("upgradeBraking") >= 10)
        {
            upgradesBtn.SetActive(false);
        }



        // Hides a stat's video control, the parent of its counter text, once the counter in memory
        // reaches 10.
        if (nitroVideoCounter >= 10)
        {
            nitroVideoText.transform.parent.gameObject.SetActive(false);
        }

        if (handlingVideoCounter >= 10)
        {
            handlingVideoText.transform.parent.gameObject.SetActive(false);
        }

        if (SpeedVideoCounter >= 10)
        {
            speedVideoText.transform.parent.gameObject.SetActive(false);
        }

        if (BrakingVideoCounter >= 10)
        {
            brakingVideoText.transform.parent.gameObject.SetActive(false);
        }



        // A maxed stat loses both its price and its video controls.
        if (PlayerPrefs.GetInt("upgradeNitro") >= 10)
        {
            nitroPriceText.transform.parent.gameObject.SetActive(false);
            nitroVideoText.transform.parent.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("upgradeHandling") >= 10)
        {
            handlingPriceText.transform.parent.gameObject.SetActive(false);
            handlingVideoText.transform.parent.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("upgradeSpeed") >= 10)
        {
            speedPriceText.transform.parent.gameObject.SetActive(false);
            speedVideoText.transform.parent.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("upgradeBraking") >= 10)
        {
            brakingPriceText.transform.parent.gameObject.SetActive(false);
            brakingVideoText.transform.parent.gameObject.SetActive(false);
        }


    }


    //for watch video
    public void watchVideoNitro()
    {
        // The counter is how many videos remain for the next level. At 1 or less the level goes up
        // and the counter is reset to the new level, otherwise it drops by one: from level 3 with
        // counter 3 the calls go 3→2, 2→1, then level 4 with counter 4, i.e. three calls for one
        // level. The cap at level 10 is enforced by check(), which hides this stat's controls.
        if (nitroVideoCounter <= 1)
        {
            PlayerPrefs.SetInt("upgradeNitro", PlayerPrefs.GetInt("upgradeNitro") + 1);
            PlayerPrefs.SetInt("nitroVideoCount", PlayerPrefs.GetInt("upgradeNitro"));
            nitroVideoCounter = PlayerPrefs.GetInt("nitroVideoCount");
            nitroBars(PlayerPrefs.GetInt("upgradeNitro"));
        }
        else
        {
            nitroVideoCounter--;
            PlayerPrefs.SetInt("nitroVideoCount", nitroVideoCounter);
        }
        updateBarsAndPrices();
    }
    public void watchVideoHandling()
    {
        if (handlingVideoCounter <= 1)
        {
            PlayerPrefs.SetInt("upgradeHandling", PlayerPrefs.GetInt("upgradeHandling") + 1);
            PlayerPrefs.SetInt("HandlingVideoCount", PlayerPrefs.GetInt("upgradeHandling"));
            handlingVideoCounter = PlayerPrefs.GetInt("HandlingVideoCount");
            handlingBars(PlayerPrefs.GetInt("upgradeHandling"));
        }
        else
        {
            handlingVideoCounter--;
            PlayerPrefs.SetInt("HandlingVideoCount", handlingVideoCounter);
        }
        updateBarsAndPrices();
    }
    public void watchVideoSpeed()
    {
        if (SpeedVideoCounter <= 1)
        {
            PlayerPrefs.SetInt("upgradeSpeed", PlayerPrefs.GetInt("upgradeSpeed") + 1);
            PlayerPrefs.SetInt("speedVideoCount", PlayerPrefs.GetInt("upgradeSpeed"));
            SpeedVideoCounter = PlayerPrefs.GetInt("speedVideoCount");
            speedBars(PlayerPrefs.GetInt("upgradeSpeed"));
        }
        else
        {
            SpeedVideoCounter--;
            PlayerPrefs.SetInt("speedVideoCount", SpeedVideoCounter);
        }
        updateBarsAndPrices();

    }
    public void watchVideoBraking()
    {
        if (BrakingVideoCounter <= 1)
        {
            PlayerPrefs.SetInt("upgradeBraking", PlayerPrefs.GetInt("upgradeBraking") + 1);
            PlayerPrefs.SetInt("BrakingVideoCount", PlayerPrefs.GetInt("upgradeBraking"));
            BrakingVideoCounter = PlayerPrefs.GetInt("BrakingVideoCount");
            brakingBars(PlayerPrefs.GetInt("upgradeBraking"));
        }
        else
        {
            BrakingVideoCounter--;
            PlayerPrefs.SetInt("BrakingVideoCount", BrakingVideoCounter);
        }
        updateBarsAndPrices();
    }


    /// <summary>
    /// Reads nitroTextPrice from the last updateBarsAndPrices, which Start runs first. With 5000
    /// cash at level 3 the cost is 3000, leaving 2000 cash at level 4, and the video counter
    /// restarts at 4. If cash is short, the in-app dialog opens and nothing changes.
    /// </summary>
    public void purchaseNitro()
    {
        if (PlayerPrefs.GetInt("TotalCash") >= nitroTextPrice)
        {

            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - nitroTextPrice);
            PlayerPrefs.SetInt("upgradeNitro", PlayerPrefs.GetInt("upgradeNitro") + 1);
            nitroBars(PlayerPrefs.GetInt("upgradeNitro"));
            // Resetting the video counter to the new level discards any partial video progress
            // toward the level just bought.
            PlayerPrefs.SetInt("nitroVideoCount", PlayerPrefs.GetInt("upgradeNitro"));
        }
        else
        {
            inappDlg.SetActive(true);
        }
        // Runs on both branches so the new price, here level × 1000, and texts are shown right
        // away.
        updateBarsAndPrices();
    }

    public void purchaseHandling()
    {
        if (PlayerPrefs.GetInt("TotalCash") >= handlingTextPrice)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - handlingTextPrice);
            PlayerPrefs.SetInt("upgradeHandling", PlayerPrefs.GetInt("upgradeHandling") + 1);
            handlingBars(PlayerPrefs.GetInt("upgradeHandling"));
            PlayerPrefs.SetInt("HandlingVideoCount", PlayerPrefs.GetInt("upgradeHandling"));
        }
        else
        {
            inappDlg.SetActive(true);
        }
        updateBarsAndPrices();

    }
    public void purchaseSpeed()
    {
        if (PlayerPrefs.GetInt("TotalCash") >= SpeedTextPrice)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - SpeedTextPrice);
            PlayerPrefs.SetInt("upgradeSpeed", PlayerPrefs.GetInt("upgradeSpeed") + 1);
            speedBars(PlayerPrefs.GetInt("upgradeSpeed"));
            PlayerPrefs.SetInt("speedVideoCount", PlayerPrefs.GetInt("upgradeSpeed"));
        }
        else
        {
            inappDlg.SetActive(true);
        }
        updateBarsAndPrices();

    }

    public void purchaseBraking()
    {
        if (PlayerPrefs.GetInt("TotalCash") >= BrakingTextPrice)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - BrakingTextPrice);
            PlayerPrefs.SetInt("upgradeBraking", PlayerPrefs.GetInt("upgradeBraking") + 1);
            brakingBars(PlayerPrefs.GetInt("upgradeBraking"));
            PlayerPrefs.SetInt("BrakingVideoCount", PlayerPrefs.GetInt("upgradeBraking"));
        }
        else
        {
            inappDlg.SetActive(true);
        }
        updateBarsAndPrices();

    }






    /// <summary>
    /// A paint's counter goes down by one per call until it would reach 0; then it is stored as 0,
    /// which updateCostume and redText treat as unlocked. Starting from the seeded 5, the fifth
    /// call unlocks red and applies it.
    /// </summary>
    public void watchVideoRed()
    {
        if (PlayerPrefs.GetInt("unlockText5") <= 1)
        {
            
            PlayerPrefs.SetInt("unlockText5", 0);
            bikeTextNo = 1;
            updateCostume();
            closeAllPopUps();
        }
        else
        {
            PlayerPrefs.SetInt("unlockText5", PlayerPrefs.GetInt("unlockText5") - 1);
            redVideoText.text = PlayerPrefs.GetInt("unlockText5").ToString();
            

        }

    }
    public void watchVideoBlack()
    {
        if (PlayerPrefs.GetInt("unlockText4") <= 1)
        {
           
           
            PlayerPrefs.SetInt("unlockText4", 0);
            bikeTextNo = 4;
            updateCostume();
			closeAllPopUps();
        }
        else
        {
            PlayerPrefs.SetInt("unlockText4", PlayerPrefs.GetInt("unlockText4") - 1);
            blackVideoText.text = PlayerPrefs.GetInt("unlockText4").ToString();
        }


    }
    public void watchVideoBlue()
    {
        if (PlayerPrefs.GetInt("unlockText3") <= 1)
        {
            
            
            PlayerPrefs.SetInt("unlockText3", 0);
            bikeTextNo = 3;
            updateCostume();
			closeAllPopUps();

        }
        else
        {
            PlayerPrefs.SetInt("unlockText3", PlayerPrefs.GetInt("unlockText3") - 1);
            blueVideoText.text = PlayerPrefs.GetInt("unlockText3").ToString();
        }




    }
    public void watchVideoGrey()
    {
        if (PlayerPrefs.GetInt("unlockText2") <= 1)
        {
            
            PlayerPrefs.SetInt("unlockText2", 0);
            bikeTextNo = 2;
            updateCostume();
			closeAllPopUps();
        }
        else
        {
            PlayerPrefs.SetInt("unlockText2", PlayerPrefs.GetInt("unlockText2") - 1);
            greyVideoText.text = PlayerPrefs.GetInt("unlockText2").ToString();
        }



    }



    /// <summary>
    /// Buying skips any remaining videos by setting the counter straight to 0, then applies the
    /// paint; the price is the serialized redTextPrice.
    /// </summary>
    public void purcahseRed()
    {
        if (PlayerPrefs.GetInt("TotalCash") >= redTextPrice)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - redTextPrice);
            PlayerPrefs.SetInt("unlockText5", 0);
            bikeTextNo = 1;
            updateCostume();
            closeAllPopUps();
        }
        else
        {
            inappDlg.SetActive(true);
        }
    }
    public void purcahseBlack()
    {
        if (PlayerPrefs.GetInt("TotalCash") >= blackTextPrice)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - blackTextPrice);
            PlayerPrefs.SetInt("unlockText4", 0);
            bikeTextNo = 4;
            updateCostume();
            closeAllPopUps();
        }
        else
        {
            inappDlg.SetActive(true);
        }
    }
    public void purcahseBlue()
    {
        if (PlayerPrefs.GetInt("TotalCash") >= BlueTextPrice)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - BlueTextPrice);
            PlayerPrefs.SetInt("unlockText3", 0);
            bikeTextNo = 3;
            updateCostume();
            closeAllPopUps();
        }
        else
        {
            inappDlg.SetActive(true);
        }
    }
    public void purcahseGrey()
    {
        if (PlayerPrefs.GetInt("TotalCash") >= GreyTExtPrice)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - GreyTExtPrice);
            PlayerPrefs.SetInt("unlockText2", 0);
            bikeTextNo = 2;
            updateCostume();
            closeAllPopUps();
        }
        else
        {
            inappDlg.SetActive(true);
        }
    }
    /// <summary>
    /// Closing all popups first means at most one paint popup is visible at a time.
    /// </summary>
    public void RedPopUpOpen()
    {
        closeAllPopUps();
        redPop.SetActive(true);

    }
    public void bluePopUpOpen()
    {
        closeAllPopUps();
        bluePop.SetActive(true);
    }
    public void blackPopUpOpen()
    {
        closeAllPopUps();
        blackPop.SetActive(true);
    }
    public void greyPopUpOpen()
    {
        closeAllPopUps();
        greyPop.SetActive(true);
    }
    void closeAllPopUps()
    {
        greyPop.SetActive(false);
        blackPop.SetActive(false);
        bluePop.SetActive(false);
        redPop.SetActive(false);
    }
    public void purchaseBikeText()
    {

        switch (bikeTextNo)
        {

            case 0:
                {

                }
                break;

            case 1:
                {

                }
                break;

            case 2:
                {


                }
                break;

            case 3:
                {

                }
                break;

            case 4:
                {

                }
                break;

        }


    }



    /// <summary>
    /// Opening the upgrades panel also dismisses any paint popup left open over it.
    /// </summary>
    public void upgradesOpen()
    {

        bikeUpgrades.SetActive(true);
        closeAllPopUps();
        // The music setter may not exist in this scene, so every click sound is guarded by a null
        // check.
        if (GameMusicSetter.instance != null)
           GameMusicSetter.instance.buttonClickYes();
    }

    public void upgradesClose()
    {
        bikeUpgrades.SetActive(false);
        if (GameMusicSetter.instance != null)
           GameMusicSetter.instance.buttonClickYes();
    }



    /// <summary>
    /// Yellow (index 0) has no unlock key and is always selectable.
    /// </summary>
    public void yellowText()
    {
        closeAllPopUps();
        bikeTextNo = 0;
        updateCostume();
        if ( GameMusicSetter.instance != null )
          GameMusicSetter.instance.buttonClickYes();
    }
    public void redText()
    {

        // Any nonzero counter means still locked, so the popup offering video or purchase opens
        // instead of applying the paint.
        if (PlayerPrefs.GetInt("unlockText5") != 0)
        {
            RedPopUpOpen();

        }
        else
        {
            bikeTextNo = 1;
            updateCostume();

        }
        if ( GameMusicSetter.instance != null )
            GameMusicSetter.instance.buttonClickYes();
    }
    public void grayText()
    {

        if (PlayerPrefs.GetInt("unlockText2") != 0)
        {
            greyPopUpOpen();
        }
        else
        {
            bikeTextNo = 2;
            updateCostume();
        }
        if (GameMusicSetter.instance != null)
            GameMusicSetter.instance.buttonClickYes();

    }
    public void blackText()
    {
        if (PlayerPrefs.GetInt("unlockText4") != 0)
        {

            blackPopUpOpen();
        }
        else
        {
            bikeTextNo = 4;
            updateCostume();
        }
        if ( GameMusicSetter.instance != null )
          GameMusicSetter.instance.buttonClickYes();

    }
    public void blueText()
    {

        if (PlayerPrefs.GetInt("unlockText3") != 0)
        {
            bluePopUpOpen();

        }
        else
        {
            bikeTextNo = 3;
            updateCostume();
        }
        if ( GameMusicSetter.instance != null )
          GameMusicSetter.instance.buttonClickYes();
    }
    /// <summary>
    /// Shared by Start, every selection and every unlock: it applies the texture, saves the choice
    /// as "BikeCostume" and sets each lock icon from its counter. bikeTextNo must be a valid index
    /// into bikeText, or the array access throws.
    /// </summary>
    public void updateCostume()
    {


        bikeRend.material.mainTexture = bikeText[bikeTextNo];
        PlayerPrefs.SetInt("BikeCostume", bikeTextNo);
        closeAllPopUps();
        // A lock icon is shown while its counter is nonzero and hidden once it is 0.
        if (PlayerPrefs.GetInt("unlockText5") == 0)
        {
            redLock.SetActive(false);
        }
        else
        {
            redLock.SetActive(true);
        }

        if (PlayerPrefs.GetInt("unlockText4") == 0)
        {
            blackLock.SetActive(false);
        }
        else
        {
            blackLock.SetActive(true);
        }

        if (PlayerPrefs.GetInt("unlockText3") == 0)
        {
            blueLock.SetActive(false);
        }
        else
        {
            blueLock.SetActive(true);
        }

        if (PlayerPrefs.GetInt("unlockText2") == 0)
        {
            greyLock.SetActive(false);
        }
        else
        {
            greyLock.SetActive(true);
        }
    }





    /// <summary>
    /// The loading object is shown and the static fromGarage flag is set before the load; static
    /// fields outlive the scene change, so the main menu can read the flag.
    /// </summary>
    public void backBtn()
    {

        loading.SetActive(true);
        mainSceneHandler.fromGarage = true;

        Application.LoadLevel("MainMenu");
    }


//Back For Lod Screen
    public void backLODBtn()
    {
        // mainSceneHandler.instance is used without a null check, unlike the music setter, so
        // these buttons need that handler in the scene.
        mainSceneHandler.instance.activeLodtracks();
        if (GameMusicSetter.instance != null)
            GameMusicSetter.instance.buttonClickYes();
    }
    public void backMenuBtn()
    {
        mainSceneHandler.instance.activeMenu();
        if (GameMusicSetter.instance != null)
            GameMusicSetter.instance.buttonClickYes();
    }
    public void showBundles()
    {
        bundlePanel.SetActive(true);
    }
    public void closeBunle()
    {
        bundlePanel.SetActive(false);
    }

    /// <summary>
    /// Chooses the gameplay scene from the saved mode: championship progress first, then the
    /// single-track choice. If neither branch matches, no scene is loaded here.
    /// </summary>
    public void nextBtn()
    {
        loading.SetActive(true);
        
        // In championship mode with a track number that is nonzero and at most 4, it loads the
        // first scene whose "Done" flag is unset, in order GamePlay, GamePlay 1 … GamePlay 4, and
        // falls back to GamePlay when all five are done.
        if (PlayerPrefs.GetString("ModeSel") == "ChampionShip" && PlayerPrefs.GetInt("champTrackNo") <= 4 && PlayerPrefs.GetInt("champTrackNo") != 0)
        {
            if (PlayerPrefs.GetString("GamePlay") != "Done")
            {
                Application.LoadLevel("GamePlay");
            }
            else if (PlayerPrefs.GetString("GamePlay 1") != "Done")
            {
                Application.LoadLevel("GamePlay 1");
            }
            else if (PlayerPrefs.GetString("GamePlay 2") != "Done")
            {
                Application.LoadLevel("GamePlay 2");
            }
            else if (PlayerPrefs.GetString("GamePlay 3") != "Done")
            {
                Application.LoadLevel("GamePlay 3");
            }
            else if (PlayerPrefs.GetString("GamePlay 4") != "Done")
            {
                Application.LoadLevel("GamePlay 4");
            }
            else
            {
                Application.LoadLevel("GamePlay");
            }
        }

        else if (PlayerPrefs.GetString("Tracks") == "First")
        {
          // Track names map one step down: "First" to GamePlay, "Second" to GamePlay 1, and so on
          // up to "Five" to GamePlay 4.
          Application.LoadLevel("GamePlay");
        }
        else if (PlayerPrefs.GetString("Tracks") == "Second")
        {
            Application.LoadLevel("GamePlay 1");
        }
        else if (PlayerPrefs.GetString("Tracks") == "Three")
        {
            Application.LoadLevel("GamePlay 2");
            
        }
        else if (PlayerPrefs.GetString("Tracks") == "Four")
        {
            Application.LoadLevel("GamePlay 3");
        }
        else if (PlayerPrefs.GetString("Tracks") == "Five")
        {
            Application.LoadLevel("GamePlay 4");
        }
		if ( GameMusicSetter.instance != null )
		  GameMusicSetter.instance.buttonClickYes();

        if (PlayerPrefs.GetInt("removeads") != 1)
        {


        }
    }

    public void homeBtn()
    {

        mainSceneHandler.instance.activeMenu();
        if (GameMusicSetter.instance != null)
            GameMusicSetter.instance.buttonClickYes();
    }

    public void inAppPurchases(string str)
    {

    }

    public void close()
    {
        // Only hides the error panel; it does not retry the video.
        videoErrorPanel.SetActive(false);
    }

    public void OnWatchVideo(string str)
    {

        // The string argument is ignored; every call requests the same rewarded ad type from
        // SDKManager.
        SDKManager.GetInstance().RequestAd(AdType.ShowReward);
       
    }








    void Text()
    {
        // Hides Paneltext; this method shares its name with UnityEngine.UI.Text, which only
        // matters inside this class.
        Paneltext.SetActive(false);
    }


}
