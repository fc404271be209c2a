/*
 * Drives the rider garage, bike garage and store through the menu and store scenes' scripts, and
 * checks the results in PlayerPrefs and on the widgets that Scenes.Fill creates. Each test opens a
 * scene or garage, then calls the button methods directly. After a call that loads a scene, it
 * calls Host.Step before checking the loaded scene name. Prices, video counts and bar fills are
 * asserted as exact numbers, so these tests fix the garage's economy. Outfits cost 2000, the first
 * upgrade costs 1000, and cash bundles and rewarded videos each add a fixed number of coins.
 */
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
	/// <summary>
	/// These properties are evaluated on every use rather than cached, so after a Load the next
	/// access calls Find again.
	/// </summary>
	static playerSelection Riders { get { return Find<playerSelection>(); } }
	static BikeSelection Bikes { get { return Find<BikeSelection>(); } }

	static void OpenRiderGarage()
	{
		ToMenu();
		Find<MainMenu>().quickRace();
		Find<LodTrackSel>().playbtnFtn();
		Host.Step();
	}

	static void OpenBikeGarage()
	{
		ToMenu();
		Find<mainSceneHandler>().activeGarageBike();
		Host.Step();
	}

	[Fact]
	public void RiderOutfitsEquipOrUnlockAndNextGoesToTheStore()
	{
		OpenRiderGarage();
		// yellow02Text equips outfit 1 at once and puts bikerText[1] on the rider.
		Riders.yellow02Text();
		Assert.Equal(1, PlayerPrefs.GetInt("BikerCostume"));
		Assert.Same(Riders.bikerText[1], Riders.bikerRend.material.mainTexture);

		// biker08Text is locked, so it only opens the grey popup and keeps outfit 1. Unlocking it
		// takes three rewarded videos: after two the counter reads 1, and the third unlocks it and
		// equips outfit 5.
		Riders.biker08Text();
		Assert.True(Riders.greyPop.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("BikerCostume"));
		Riders.watchVideogrey();
		Riders.watchVideogrey();
		Assert.Equal("1", Riders.greyVideoText.text);
		Riders.watchVideogrey();
		Assert.Equal(0, PlayerPrefs.GetInt("Unlockbiker08Text"));
		Assert.Equal(5, PlayerPrefs.GetInt("BikerCostume"));
		Assert.False(Riders.greyLock.activeSelf);

		// With no cash the purchase opens the in-app dialog; with 2500 it costs 2000, leaves 500
		// and equips outfit 9.
		Riders.purcahseGreen();
		Assert.True(Riders.inappDlg.activeSelf);
		PlayerPrefs.SetInt("TotalCash", 2500);
		Riders.purcahseGreen();
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(9, PlayerPrefs.GetInt("BikerCostume"));
		Assert.False(Riders.redLock.activeSelf);

		// After the menu reloads, outfit 9 has to come back from PlayerPrefs along with its
		// texture.
		Load("MainMenu");
		Find<mainSceneHandler>().activeGaragePlayer();
		Host.Step();
		Assert.Equal(9, PlayerPrefs.GetInt("BikerCostume"));
		Assert.Same(Riders.bikerText[9], Riders.bikerRend.material.mainTexture);
		Riders.nextBtn();
		Host.Step();
		Assert.Equal("store", Application.loadedLevelName);
	}

	[Fact]
	public void RiderUpgradesByCashOrVideosFollowTheLevel()
	{
		OpenRiderGarage();
		// Upgrades start at level 1. One purchase with 5000 costs 1000 and gives level 2, a next
		// price of 2000, a front bar at 0.2 and a back bar at 0.3.
		Assert.Equal(1, PlayerPrefs.GetInt("upgradeXp"));
		Riders.purchaseXp();
		Assert.True(Riders.inappDlg.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("upgradeXp"));

		PlayerPrefs.SetInt("TotalCash", 5000);
		Riders.purchaseXp();
		Assert.Equal(4000, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(2, PlayerPrefs.GetInt("upgradeXp"));
		Assert.Equal("2000", Riders.XpPriceText.text);
		Assert.Equal(0.2f, Riders.XpBarFront.fillAmount, 3);
		Assert.Equal(0.3f, Riders.XpBarBack.fillAmount, 3);

		// Two videos buy one XP level: the first only sets the counter to 1, and the second raises
		// the level to 3 and the price to 3000.
		Riders.watchVideoXP();
		Assert.Equal(2, PlayerPrefs.GetInt("upgradeXp"));
		Assert.Equal("1", Riders.XpVideoText.text);
		Riders.watchVideoXP();
		Assert.Equal(3, PlayerPrefs.GetInt("upgradeXp"));
		Assert.Equal("3000", Riders.XpPriceText.text);

		// From level 9, one purchase reaches the top level of 10: the price reads 0, the back bar
		// is full, and after one step the price panel is hidden.
		PlayerPrefs.SetInt("upgradeWin", 9);
		PlayerPrefs.SetInt("TotalCash", 9000);
		Riders.purchaseWin();
		Assert.Equal(10, PlayerPrefs.GetInt("upgradeWin"));
		Assert.Equal("0", Riders.WinPriceText.text);
		Assert.Equal(1f, Riders.winBarBack.fillAmount);
		Host.Step();
		Assert.False(Riders.WinPriceText.transform.parent.gameObject.activeSelf);
		Assert.True(Riders.upgradesBtn.activeSelf);
	}

	[Fact]
	public void EscapeLeavesTheUpgradesThenTheRiderGarage()
	{
		OpenRiderGarage();
		Riders.openUpgrades();
		Assert.False(Find<mainSceneHandler>().garageObjs.activeSelf);
		Press(KeyCode.Escape);
		Assert.False(Riders.bikerUpgrade.activeSelf);
		Assert.True(Find<mainSceneHandler>().garagePlayer.activeSelf);
		Press(KeyCode.Escape);
		Assert.True(Find<mainSceneHandler>().lodtracksPanel.activeSelf);
		Assert.False(Riders.biker.activeSelf);
	}

	[Fact]
	public void BikePaintsAndUpgradesAndNextLoadsTheChosenTrack()
	{
		// With Tracks set to Three, nextBtn at the end of this test is expected to load GamePlay
		// 2.
		PlayerPrefs.SetString("Tracks", "Three");
		OpenBikeGarage();
		Bikes.redText();
		Assert.True(Bikes.redPop.activeSelf);
		// Five rewarded videos unlock red paint as bike costume 1; black then costs 2000 of the
		// 2500 and becomes costume 4.
		for (int i = 0; i < 5; i++) Bikes.watchVideoRed();
		Assert.Equal(1, PlayerPrefs.GetInt("BikeCostume"));
		Assert.False(Bikes.redLock.activeSelf);
		PlayerPrefs.SetInt("TotalCash", 2500);
		Bikes.purcahseBlack();
		Assert.Equal(4, PlayerPrefs.GetInt("BikeCostume"));
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
		OpenBikeGarage();
		Assert.Equal(4, PlayerPrefs.GetInt("BikeCostume"));
		Assert.Same(Bikes.bikeText[4], Bikes.bikeRend.material.mainTexture);
		Bikes.grayText();
		Assert.True(Bikes.greyPop.activeSelf);
		Bikes.yellowText();
		Assert.Equal(0, PlayerPrefs.GetInt("BikeCostume"));

		// Nitro with no cash opens the dialog; speed bought with 1000 reaches level 2 and a price
		// of 2000. A single video each raises handling and braking to level 2.
		Bikes.purchaseNitro();
		Assert.True(Bikes.inappDlg.activeSelf);
		PlayerPrefs.SetInt("TotalCash", 1000);
		Bikes.purchaseSpeed();
		Assert.Equal(2, PlayerPrefs.GetInt("upgradeSpeed"));
		Assert.Equal("2000", Bikes.speedPriceText.text);
		Bikes.watchVideoHandling();
		Assert.Equal(2, PlayerPrefs.GetInt("upgradeHandling"));
		Assert.Equal(0.2f, Bikes.handlingBarFront.fillAmount, 3);
		Bikes.watchVideoBraking();
		Bikes.watchVideoNitro();
		Assert.Equal(2, PlayerPrefs.GetInt("upgradeBraking"));

		Bikes.nextBtn();
		Host.Step();
		Assert.Equal("GamePlay 2", Application.loadedLevelName);
	}

	[Fact]
	public void ChampionshipNextLoadsTheFirstTrackNotDone()
	{
		OpenBikeGarage();
		// In championship mode, nextBtn loads the first of GamePlay, GamePlay 1 to GamePlay 4 not
		// marked Done, here GamePlay 1 even though champTrackNo is 2; with all five done, it loads
		// GamePlay.
		PlayerPrefs.SetString("ModeSel", "ChampionShip");
		PlayerPrefs.SetInt("champTrackNo", 2);
		PlayerPrefs.SetString("GamePlay", "Done");
		PlayerPrefs.SetString("GamePlay 2", "Done");
		Bikes.nextBtn();
		Host.Step();
		Assert.Equal("GamePlay 1", Application.loadedLevelName);

		OpenBikeGarage();
		PlayerPrefs.SetString("ModeSel", "ChampionShip");
		foreach (string t in new[] { "GamePlay", "GamePlay 1", "GamePlay 2", "GamePlay 3", "GamePlay 4" }) PlayerPrefs.SetString(t, "Done");
		Bikes.nextBtn();
		Host.Step();
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void BikeGarageButtonsGoBackHomeOrToTheTracks()
	{
		OpenBikeGarage();
		Bikes.upgradesOpen();
		Press(KeyCode.Escape);
		Assert.False(Bikes.bikeUpgrades.activeSelf);
		Bikes.backLODBtn();
		Assert.True(Find<mainSceneHandler>().lodtracksPanel.activeSelf);
		Find<mainSceneHandler>().activeGarageBike();
		Bikes.homeBtn();
		Assert.True(Find<MainMenu>().gameObject.activeSelf);
		Find<mainSceneHandler>().activeGarageBike();
		Host.Step();
		// Escape from the bike garage reloads MainMenu, and after the reload the rider garage
		// panel is expected to be active.
		Press(KeyCode.Escape);
		Host.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Find<mainSceneHandler>().garagePlayer.activeSelf);
	}

	[Fact]
	public void StoreStepsCostumePairsAndGoesOnToModeSelection()
	{
		Load("store");
		StoreController store = Find<StoreController>();
		// nextBikeTex steps bike costume 0 to 1 (500 cc, 8 % braking). Two steps back wrap from 1
		// through 0 to 4 (2500 cc), paired with rider texture 9.
		store.nextBikeTex();
		Assert.Equal(1, PlayerPrefs.GetInt("BikeCostume"));
		Assert.Equal("500 cc", store.textBikePower.text);
		Assert.Equal("8 %", store.Brakingtext.text);
		store.PrevBikeTex();
		store.PrevBikeTex();
		Assert.Equal(4, PlayerPrefs.GetInt("BikeCostume"));
		Assert.Equal("2500 cc", store.textBikePower.text);
		Assert.Same(store.bikerText[9], store.bikerRend.material.mainTexture);
		store.GotoModeSel();
		Host.Step();
		Assert.Equal("Selection", Application.loadedLevelName);
		Assert.NotNull(Find<MainMenu>());
	}

	[Fact]
	public void BoughtBundlesAndRewardedVideosAddCoinsOnce()
	{
		ToMenu();
		// Bundle 2 adds 3000 and its flag is cleared. Bundles 1 and 3 together then add 6000,
		// which the garage's cash text shows, and the rewarded video adds 500 once SDKManager
		// receives onAdComplete.
		PlayerPrefs.SetInt("CashBundle_2", 1);
		Run(0.1f);
		Assert.Equal(3000, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(0, PlayerPrefs.GetInt("CashBundle_2"));

		Find<mainSceneHandler>().activeGarageBike();
		Host.Step();
		PlayerPrefs.SetInt("CashBundle_1", 1);
		PlayerPrefs.SetInt("CashBundle_3", 1);
		Run(0.1f);
		Assert.Equal(9000, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal("9000", Bikes.cashText.text);

		Find<MainMenu>().OnWatchVideo("");
		Assert.Contains("[activity] showRewardVideo()", Log);
		GameObject.Find("SDKManager").SendMessage("onAdComplete");
		Assert.Equal(9500, PlayerPrefs.GetInt("TotalCash"));
	}
}
