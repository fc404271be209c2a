/*
 * Runs the rider garage screen: it shows cash, equips costume textures on the rider, unlocks four
 * locked costumes with cash or a countdown of video views, and raises three upgrade levels (Xp,
 * Win, Skill). All progress lives in PlayerPrefs keys, and the int fields are working copies that
 * updateBarsAndPrices reloads after every upgrade action. Costume choices go through bikerTextNo
 * into updateCostume, which applies the texture, saves the choice and redraws the lock icons from
 * the unlock counters. Update calls check every frame to hide finished upgrade buttons, and
 * handles the Escape key.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerSelection : MonoBehaviour {
	public GameObject biker,videoErrorPanel,upgradesBtn,bikerUpgrade,loading,redPop,blackPop,bundlePanel,bluePop,greyPop,redLock,blackLock,blueLock,greyLock,inappDlg;
	public Text cashText,redVideoText,blackVideoText,blueVideoText,greyVideoText,redPriceText,blackPriceText,bluePriceText,greyPriceText,XpPriceText,WinPriceText,skillPriceText,XpVideoText,WinVideoText,skillVideoText;
	public Image XpBarFront,XpBarBack,XpUpgradFront,XpUpgradeBack,winBarFront,winBarBack,winUpgradFront,winUpgradeBack,skillBarFront,skillBarBack,skillUpgradFront,skillUpgradeBack;
	public Texture[] bikerText;
	public Renderer bikerRend;
	/// <summary>
	/// The four costume prices come from the Inspector; XpTextPrice, winTextPrice, skillTextPrice
	/// and the three video counters are overwritten by updateBarsAndPrices once a level is between
	/// 1 and 9.
	/// </summary>
	public int bikerTextNo,redVideoCounter,BlackVideoCounter,BlueVideoCounter,GreyVideoCounter,redTextPrice,blackTextPrice,BlueTextPrice,GreyTExtPrice,XpTextPrice,winTextPrice,skillTextPrice,XpVideoCounter,winVideoCounter,SkillVideoCounter;
	/// <summary>
	/// Extra fill shown on the back bars beyond the front bars; since fill is level/10, 0.1 is the
	/// width of one level.
	/// </summary>
	public float backFill;
	public static playerSelection instance;
	void Start () {
		instance = this;
		backFill = 0.1f;
		// First-run seeding: on a fresh install OnlyOnce reads 0, so the video counts needed per
		// locked costume are stored (3, 3, 2, 2), and writing 5 makes later starts skip this
		// block.
		if (PlayerPrefs.GetInt ("OnlyOnce") != 5) {
			PlayerPrefs.SetInt ("Unlockbiker08Text",3);
			PlayerPrefs.SetInt ("Unlockbiker10Text",3);
			PlayerPrefs.SetInt ("Unlockbiker12Text",2);
			PlayerPrefs.SetInt ("Unlockgangster01Text",2);
			print("value Set");
			PlayerPrefs.SetInt ("OnlyOnce",5);
		}
		cashText.text=PlayerPrefs.GetInt("TotalCash").ToString();
		redPriceText.text=redTextPrice.ToString();
		blackPriceText.text=blackTextPrice.ToString();
		bluePriceText.text=BlueTextPrice.ToString();
		greyPriceText.text=GreyTExtPrice.ToString();
		// Each video label shows the remaining count of one unlock key; a value of 0 means that
		// costume is already unlocked.
		redVideoText.text=""+PlayerPrefs.GetInt("Unlockbiker12Text");
		blackVideoText.text=""+PlayerPrefs.GetInt("Unlockbiker10Text");
		blueVideoText.text=""+PlayerPrefs.GetInt("Unlockgangster01Text");
		greyVideoText.text=""+PlayerPrefs.GetInt("Unlockbiker08Text");
		XpPriceText.text=XpTextPrice.ToString();
		WinPriceText.text=winTextPrice.ToString();
		skillPriceText.text=skillTextPrice.ToString();
		// These show the Inspector counter values only until updateBarsAndPrices, called next,
		// replaces them from PlayerPrefs.
		XpVideoText.text=XpVideoCounter.ToString();
		WinVideoText.text=winVideoCounter.ToString();
		skillVideoText.text=SkillVideoCounter.ToString();
		updateBarsAndPrices ();
		// Restores the saved costume index (0 when none was saved); updateCostume then applies it
		// and sets the lock icons.
		bikerTextNo = PlayerPrefs.GetInt ("BikerCostume");
		updateCostume();

	}
	/// <summary>
	/// Handles each stat the same way. A stored level of 0 means it was never set up, so level 1
	/// and a video count of 1 are written. A level of 10 or more is the cap and shows "0".
	/// Otherwise the video counter is read back and the price becomes level × 1000 (level 3 costs
	/// 3000). The bar is redrawn from the level either way.
	/// </summary>
	void updateBarsAndPrices(){
		// On the set-up pass the price field keeps its Inspector value; the numbers from
		// PlayerPrefs appear on the next call, which every purchase and video action makes.
		if (PlayerPrefs.GetInt ("upgradeXp") == 0) {
			PlayerPrefs.SetInt ("upgradeXp", 1);
			PlayerPrefs.SetInt ("XpVideoCount",1);
		} else if (PlayerPrefs.GetInt ("upgradeXp") >= 10)
			XpVideoText.text = XpPriceText.text = "0";
		else {	
			XpVideoCounter = PlayerPrefs.GetInt ("XpVideoCount");
			XpVideoText.text=XpVideoCounter.ToString();
			XpTextPrice = PlayerPrefs.GetInt ("upgradeXp") * 1000;
			XpPriceText.text = XpTextPrice.ToString ();
		}
		XpBars (PlayerPrefs.GetInt ("upgradeXp"));
		if (PlayerPrefs.GetInt ("upgradeWin") == 0) {
			PlayerPrefs.SetInt ("upgradeWin", 1);
			PlayerPrefs.SetInt ("WinVideoCount",1);
		} else if (PlayerPrefs.GetInt ("upgradeWin") >= 10)
			WinVideoText.text = WinPriceText.text = "0";
		else {
			winVideoCounter = PlayerPrefs.GetInt ("WinVideoCount");
			WinVideoText.text=winVideoCounter.ToString();
			winTextPrice = PlayerPrefs.GetInt ("upgradeWin") * 1000;
			WinPriceText.text = winTextPrice.ToString ();
		}
		WinBars (PlayerPrefs.GetInt ("upgradeWin"));
		if (PlayerPrefs.GetInt ("upgradeSkill") == 0) {
			PlayerPrefs.SetInt ("upgradeSkill", 1);
			PlayerPrefs.SetInt ("SkillVideoCount",1);
		} else if (PlayerPrefs.GetInt ("upgradeSkill") >= 10)
			skillVideoText.text = skillPriceText.text = "0";
		else {
			SkillVideoCounter = PlayerPrefs.GetInt ("SkillVideoCount");
			skillVideoText.text=SkillVideoCounter.ToString();
			skillTextPrice = PlayerPrefs.GetInt ("upgradeSkill") * 1000;
			skillPriceText.text = skillTextPrice.ToString ();
		}
		SkillBars (PlayerPrefs.GetInt ("upgradeSkill"));
	}
	/// <summary>
	/// Fill is level/10: level 4 gives 0.4 on the front bars and 0.5 on the back bars. At level 10
	/// the back value of 1.1 is clamped to 1 by Image.fillAmount.
	/// </summary>
	void XpBars(int amount){
		float tempAmount = (float)amount / 10;
		XpBarFront.fillAmount = tempAmount;
		XpBarBack.fillAmount = tempAmount+backFill;
		XpUpgradFront.fillAmount = tempAmount;
		XpUpgradeBack.fillAmount = tempAmount+backFill;
	}
	void WinBars(int amount){
		float tempAmount = (float)amount / 10;
		winBarFront.fillAmount = tempAmount;
		winBarBack.fillAmount = tempAmount+backFill;
		winUpgradFront.fillAmount = tempAmount;
		winUpgradeBack.fillAmount = tempAmount+backFill;
	}
	/// <summary>
	/// Takes a float, so the int levels passed in convert implicitly; the result matches XpBars and
	/// WinBars.
	/// </summary>
	void SkillBars(float amount){
		float tempAmount = amount /10;
		skillBarFront.fillAmount = tempAmount;
		skillBarBack.fillAmount = tempAmount+backFill;
		skillUpgradFront.fillAmount = tempAmount;
		skillUpgradeBack.fillAmount = tempAmount+backFill;
	}
	/// <summary>
	/// Swaps the garage objects owned by mainSceneHandler for the upgrade panel and closes any open
	/// costume pop-up.
	/// </summary>
	public void openUpgrades(){
		bikerUpgrade.SetActive (true);
		mainSceneHandler.instance.garageObjs.SetActive (false);
		closeAllPopUps ();
		if(GameMusicSetter.instance!=null){
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	public void closeUpgrades(){
		bikerUpgrade.SetActive (false);
		mainSceneHandler.instance.garageObjs.SetActive (true);
		if(GameMusicSetter.instance!=null){
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	/// <summary>
	/// The rider model is visible only while this screen is enabled; OnDisable's null check skips
	/// the call when biker is unassigned or already destroyed.
	/// </summary>
	void OnEnable(){
		biker.SetActive (true);
	}
	void OnDisable(){
		if (biker != null) {
			biker.SetActive (false);
		}
	}
	
	/// <summary>
	/// Escape closes the upgrade panel (and error panel) if it is open, otherwise leaves the screen
	/// through backBtn. The cash label is refreshed every frame, so spending anywhere shows up at
	/// once.
	/// </summary>
	void Update () {
		check ();
		if(Input.GetKeyUp(KeyCode.Escape)){
			if (!bikerUpgrade.activeSelf) {
				backBtn ();
			}else{
				videoErrorPanel.SetActive(false);
				closeUpgrades();
			}
		}
		cashText.text=PlayerPrefs.GetInt("TotalCash").ToString();
	}
	/// <summary>
	/// Each pop-up opener closes the others first, so at most one pop-up is shown.
	/// </summary>
	public void RedPopUpOpen(){
		closeAllPopUps ();
		redPop.SetActive (true);
	}
	public void bluePopUpOpen(){
		closeAllPopUps ();
		bluePop.SetActive (true);
	}
	public void blackPopUpOpen(){
		closeAllPopUps ();
		blackPop.SetActive (true);
	}
	public void greyPopUpOpen(){
		closeAllPopUps ();
		greyPop.SetActive (true);
	}
	void closeAllPopUps(){
		greyPop.SetActive (false);
		blackPop.SetActive (false);
		bluePop.SetActive (false);
		redPop.SetActive (false);
	}
	/// <summary>
	/// The upgrades button is hidden only when all three levels reach 10. A capped level hides both
	/// its price and video buttons (the parents of the labels). A counter of 10 hides just the
	/// video button; a purchase sets the counter to the new level, so this happens at the cap.
	/// </summary>
	void check(){
		if (PlayerPrefs.GetInt ("upgradeXp") >=10 && PlayerPrefs.GetInt ("upgradeWin") >=10 && PlayerPrefs.GetInt ("upgradeSkill") >=10) {
			upgradesBtn.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("upgradeXp") >= 10) {
			XpPriceText.transform.parent.gameObject.SetActive(false);
			XpVideoText.transform.parent.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("upgradeWin") >= 10) {
			WinPriceText.transform.parent.gameObject.SetActive(false);
			WinVideoText.transform.parent.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("upgradeSkill") >= 10) {
			skillPriceText.transform.parent.gameObject.SetActive(false);
			skillVideoText.transform.parent.gameObject.SetActive(false);
		}
		if (XpVideoCounter >= 10)
			XpVideoText.transform.parent.gameObject.SetActive(false);
		if (winVideoCounter >= 10)
			WinVideoText.transform.parent.gameObject.SetActive(false);
		if (SkillVideoCounter >= 10)
			skillVideoText.transform.parent.gameObject.SetActive(false);
	}
	/// <summary>
	/// If cash covers the price, it is deducted, the level rises by one and the video count resets
	/// to the new level. Example: level 3, cash 5000 → cash 2000, level 4, 4 videos, next price
	/// 4000. Without enough cash the in-app dialog opens. The labels are refreshed in both cases.
	/// </summary>
	public void purchaseXp(){
		if (PlayerPrefs.GetInt ("TotalCash") >= XpTextPrice) {
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - XpTextPrice);
			print ("purchase");
			PlayerPrefs.SetInt ("upgradeXp", PlayerPrefs.GetInt ("upgradeXp") + 1);
			XpBars(PlayerPrefs.GetInt ("upgradeXp"));
			PlayerPrefs.SetInt ("XpVideoCount",PlayerPrefs.GetInt ("upgradeXp"));
		} else {
			inappDlg.SetActive(true);
		}
		updateBarsAndPrices ();
	}
	public void purchaseWin(){
		if (PlayerPrefs.GetInt ("TotalCash") >= winTextPrice) {
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - winTextPrice);
			PlayerPrefs.SetInt ("upgradeWin", PlayerPrefs.GetInt ("upgradeWin") + 1);
			WinBars (PlayerPrefs.GetInt ("upgradeWin"));
			PlayerPrefs.SetInt ("WinVideoCount",PlayerPrefs.GetInt ("upgradeWin"));
		} else {
			inappDlg.SetActive(true);
		}
		updateBarsAndPrices ();
	}
	public void purchaseSkill(){
		if (PlayerPrefs.GetInt ("TotalCash") >= skillTextPrice) {
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - skillTextPrice);
			PlayerPrefs.SetInt ("upgradeSkill", PlayerPrefs.GetInt ("upgradeSkill") + 1);
			SkillBars (PlayerPrefs.GetInt ("upgradeSkill"));
			PlayerPrefs.SetInt ("SkillVideoCount",PlayerPrefs.GetInt ("upgradeSkill"));
		} else {
			inappDlg.SetActive(true);
		}
		updateBarsAndPrices ();
	}
	/// <summary>
	/// The counter is the number of videos left before the next level. At 1 or less a video grants
	/// the level and resets the counter to the new level, so level n takes n videos. Example: at
	/// level 2 with counter 2, one video gives counter 1, and the next gives level 3 with counter
	/// 3.
	/// </summary>
	public void watchVideoXP(){
		if (XpVideoCounter <= 1) {
			PlayerPrefs.SetInt ("upgradeXp", PlayerPrefs.GetInt ("upgradeXp") + 1);
			PlayerPrefs.SetInt ("XpVideoCount",PlayerPrefs.GetInt ("upgradeXp"));
			XpVideoCounter=PlayerPrefs.GetInt ("XpVideoCount");
			XpBars(PlayerPrefs.GetInt ("upgradeXp"));
		} else {
			XpVideoCounter--;
			PlayerPrefs.SetInt ("XpVideoCount",XpVideoCounter);
		}
		updateBarsAndPrices ();
	}
	/// <summary>
	/// Same countdown as watchVideoXP, on the Win keys.
	/// </summary>
	public void watchVideoWin(){
		if (winVideoCounter <= 1) {
			PlayerPrefs.SetInt ("upgradeWin", PlayerPrefs.GetInt ("upgradeWin") + 1);
			PlayerPrefs.SetInt ("WinVideoCount",PlayerPrefs.GetInt ("upgradeWin"));
			winVideoCounter=PlayerPrefs.GetInt ("WinVideoCount");
			WinBars(PlayerPrefs.GetInt ("upgradeWin"));
		} else {
			winVideoCounter--;
			PlayerPrefs.SetInt ("WinVideoCount",winVideoCounter);
		}
		updateBarsAndPrices ();
	}
	/// <summary>
	/// Same countdown as watchVideoXP, on the Skill keys; the updateBarsAndPrices call at the end
	/// redraws the skill bars from the stored level.
	/// </summary>
	public void watchVideoSkill(){
		if (SkillVideoCounter <= 1) {
			PlayerPrefs.SetInt ("upgradeSkill", PlayerPrefs.GetInt ("upgradeSkill") + 1);
			PlayerPrefs.SetInt ("SkillVideoCount", PlayerPrefs.GetInt ("upgradeSkill"));
			SkillVideoCounter=PlayerPrefs.GetInt ("SkillVideoCount");
			WinBars (PlayerPrefs.GetInt ("upgradeSkill"));
		} else {
			SkillVideoCounter--;
			PlayerPrefs.SetInt ("SkillVideoCount",SkillVideoCounter);
		}
		updateBarsAndPrices ();
	}
	/// <summary>
	/// Unlockbiker12Text counts the videos still needed. A video seen at 1 or less sets it to 0
	/// (unlocked) and equips costume 9; otherwise it is decremented and the red label updated.
	/// Seeded at 2, so two videos unlock it.
	/// </summary>
	public void watchVideoGreen(){
		if (PlayerPrefs.GetInt ("Unlockbiker12Text") <=1) {
			PlayerPrefs.SetInt ("Unlockbiker12Text", 0);
			bikerTextNo = 9;
			updateCostume ();
			closeAllPopUps ();
		} else {
			PlayerPrefs.SetInt ("Unlockbiker12Text",PlayerPrefs.GetInt ("Unlockbiker12Text")-1);
			redVideoText.text=PlayerPrefs.GetInt("Unlockbiker12Text").ToString();
		}
	}
	/// <summary>
	/// Same countdown on Unlockbiker10Text, updating the black label; unlocking equips costume 7.
	/// </summary>
	public void watchVideoyg(){
		if (PlayerPrefs.GetInt ("Unlockbiker10Text") <=1) {
			PlayerPrefs.SetInt ("Unlockbiker10Text", 0);
			bikerTextNo = 7;
			updateCostume ();
			closeAllPopUps ();
		} else {
			PlayerPrefs.SetInt ("Unlockbiker10Text",PlayerPrefs.GetInt ("Unlockbiker10Text")-1);
			blackVideoText.text=PlayerPrefs.GetInt("Unlockbiker10Text").ToString();
		}
	}
	/// <summary>
	/// Same countdown on Unlockgangster01Text, updating the blue label; unlocking equips costume 0.
	/// </summary>
	public void watchVideogb(){
		if (PlayerPrefs.GetInt ("Unlockgangster01Text") <=1) {
			PlayerPrefs.SetInt ("Unlockgangster01Text", 0);
			bikerTextNo = 0;
			updateCostume ();
			closeAllPopUps ();
		} else {
			PlayerPrefs.SetInt ("Unlockgangster01Text",PlayerPrefs.GetInt ("Unlockgangster01Text")-1);
			blueVideoText.text=PlayerPrefs.GetInt("Unlockgangster01Text").ToString();
		}
	}
	/// <summary>
	/// Same countdown on Unlockbiker08Text, updating the grey label; unlocking equips costume 5.
	/// </summary>
	public void watchVideogrey(){
		if (PlayerPrefs.GetInt ("Unlockbiker08Text") <=1) {
			PlayerPrefs.SetInt ("Unlockbiker08Text", 0);
			bikerTextNo = 5;
			updateCostume ();
			print("unlocked");
			closeAllPopUps ();
		} else {
			print("decrease");
			PlayerPrefs.SetInt ("Unlockbiker08Text",PlayerPrefs.GetInt ("Unlockbiker08Text")-1);
			greyVideoText.text=PlayerPrefs.GetInt("Unlockbiker08Text").ToString();
		}
	}
	/// <summary>
	/// Paying the Inspector price sets the unlock counter straight to 0 and equips costume 9. The
	/// cash label catches up in Update, since this does not call updateBarsAndPrices.
	/// </summary>
	public void purcahseGreen(){
		if (PlayerPrefs.GetInt ("TotalCash") >= redTextPrice) {
			PlayerPrefs.SetInt ("TotalCash",PlayerPrefs.GetInt ("TotalCash")-redTextPrice);
			PlayerPrefs.SetInt ("Unlockbiker12Text", 0);
			bikerTextNo = 9;
			updateCostume ();
			closeAllPopUps ();
		} else {
			inappDlg.SetActive(true);
		}
	}
	/// <summary>
	/// Cash unlock for the Unlockbiker10Text costume, index 7.
	/// </summary>
	public void purcahseYg(){
		if (PlayerPrefs.GetInt ("TotalCash") >= blackTextPrice) {
			PlayerPrefs.SetInt ("TotalCash",PlayerPrefs.GetInt ("TotalCash")-blackTextPrice);
			PlayerPrefs.SetInt ("Unlockbiker10Text", 0);
			bikerTextNo = 7;
			updateCostume ();
			closeAllPopUps ();
		} else {
			inappDlg.SetActive(true);
		}
	}
	/// <summary>
	/// Cash unlock for the Unlockgangster01Text costume, index 0.
	/// </summary>
	public void purcahseGb(){
		if (PlayerPrefs.GetInt ("TotalCash") >= BlueTextPrice) {
			PlayerPrefs.SetInt ("TotalCash",PlayerPrefs.GetInt ("TotalCash")-BlueTextPrice);
			PlayerPrefs.SetInt ("Unlockgangster01Text", 0);
			bikerTextNo = 0;
			updateCostume ();
			closeAllPopUps ();
		} else {
			inappDlg.SetActive(true);
		}
	}
	/// <summary>
	/// Cash unlock for the Unlockbiker08Text costume, index 5.
	/// </summary>
	public void purcahseGrey(){
		if (PlayerPrefs.GetInt ("TotalCash") >= GreyTExtPrice) {
			PlayerPrefs.SetInt ("TotalCash",PlayerPrefs.GetInt ("TotalCash")-GreyTExtPrice);
			PlayerPrefs.SetInt ("Unlockbiker08Text", 0);
			bikerTextNo = 5;
			updateCostume ();
			closeAllPopUps ();
		} else {
			inappDlg.SetActive(true);
		}
	}
	/// <summary>
	/// Costumes with no lock key are equipped directly. Indices used in this class run from 0 to 9,
	/// so bikerText needs at least ten textures.
	/// </summary>
	public void yellow02Text(){
		bikerTextNo = 1;
		updateCostume ();
		if(GameMusicSetter.instance!=null){
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	public void red11Text(){
		closeAllPopUps ();
		bikerTextNo = 8;
		updateCostume ();
		if(GameMusicSetter.instance!=null){
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	public void grayblack04Text(){
		bikerTextNo = 3;
		updateCostume ();
	}
	public void lightblue03Text(){
		bikerTextNo = 2;
		updateCostume ();
		if(GameMusicSetter.instance!=null){
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	/// <summary>
	/// A nonzero unlock counter means the costume is still locked, so its pop-up opens instead of
	/// equipping it.
	/// </summary>
	public void gangster01Text(){
		if (PlayerPrefs.GetInt ("Unlockgangster01Text") != 0) {
			closeAllPopUps ();
			bluePopUpOpen();
		} else {
			bikerTextNo = 0;
			updateCostume ();
		}
		if(GameMusicSetter.instance!=null){
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	public void gangster05Text(){
		bikerTextNo = 4;
		updateCostume ();
		if(GameMusicSetter.instance!=null){
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	/// <summary>
	/// Locked-or-equip check for costume 5, opening the grey pop-up while locked.
	/// </summary>
	public void biker08Text(){
		if (PlayerPrefs.GetInt ("Unlockbiker08Text") != 0) {
			closeAllPopUps ();
			greyPopUpOpen();
		} else {
			bikerTextNo = 5;
			updateCostume ();
		}
		if(GameMusicSetter.instance!=null){
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	public void biker09Text(){
		bikerTextNo = 6;
		updateCostume ();
		if(GameMusicSetter.instance!=null){
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	/// <summary>
	/// Locked-or-equip check for costume 7, opening the black pop-up while locked.
	/// </summary>
	public void biker10Text(){
		if (PlayerPrefs.GetInt ("Unlockbiker10Text") != 0) {
			closeAllPopUps ();
			blackPopUpOpen();
		} else {
			bikerTextNo = 7;
			updateCostume ();
		}
		if(GameMusicSetter.instance!=null){
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	/// <summary>
	/// Locked-or-equip check for costume 9, opening the red pop-up while locked.
	/// </summary>
	public void biker12Text(){
		if (PlayerPrefs.GetInt ("Unlockbiker12Text") != 0) {
			closeAllPopUps ();
			RedPopUpOpen();
		} else {
			bikerTextNo = 9;
			updateCostume ();
		}
		if(GameMusicSetter.instance!=null){
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	public void showBundles(){
		bundlePanel.SetActive (true);
	}
	public void closeBunle(){
		bundlePanel.SetActive (false);
	}
	/// <summary>
	/// Renderer.material gives this renderer its own material instance, so only the rider's texture
	/// changes. The saved index is what Start restores. Each lock icon is shown while its counter
	/// is nonzero.
	/// </summary>
	public void updateCostume(){
		bikerRend.material.mainTexture = bikerText [bikerTextNo];
		PlayerPrefs.SetInt ("BikerCostume",bikerTextNo);
		closeAllPopUps ();
		if (PlayerPrefs.GetInt ("Unlockbiker12Text") == 0) {
			redLock.SetActive (false);
		} else {
			redLock.SetActive (true);
		}
		
		if (PlayerPrefs.GetInt ("Unlockbiker10Text") == 0) {
			blackLock.SetActive (false);
		} else {
			blackLock.SetActive (true);
		}
		
		if (PlayerPrefs.GetInt ("Unlockgangster01Text") == 0) {
			blueLock.SetActive (false);
		} else {
			blueLock.SetActive (true);
		}
		
		if (PlayerPrefs.GetInt ("Unlockbiker08Text") == 0) {
			greyLock.SetActive (false);
		} else {
			greyLock.SetActive (true);
		}


	}
	/// <summary>
	/// Hides the error panel and hands control back to mainSceneHandler through activeLodtracks.
	/// </summary>
	public void backBtn(){
		videoErrorPanel.SetActive(false);
		mainSceneHandler.instance.activeLodtracks();
		if(GameMusicSetter.instance!=null){
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	public void close(){
		videoErrorPanel.SetActive(false);
	}
	/// <summary>
	/// Shows the loading panel and a native ad through MainMenu, loads the "store" scene by name,
	/// then asks SDKManager for a native interstitial.
	/// </summary>
	public void nextBtn() {

		loading.SetActive (true);
		MainMenu.instance.showNative ();
		Application.LoadLevel ("store");
		SDKManager.GetInstance().RequestAd(AdType.ShowNativeInterstitialAd);
	}
}
