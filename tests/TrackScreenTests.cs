/*
 * Exercises the track-selection screen as each main-menu mode opens it. Every button is checked
 * through the PlayerPrefs values it writes and the arrows or highlights it shows or hides. Each
 * mode resets its own defaults on entry, so the values a test sets do not carry over into the next
 * mode.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TrackScreenTests : GameTest
{
	static LodTrackSel Tracks { get { return Find<LodTrackSel>(); } }

	/// <summary>
	/// Returns true only when every Button under the panel matches the expected state; a panel with
	/// no buttons returns true.
	/// </summary>
	static bool AllInteractable(GameObject panel, bool expected)
	{
		foreach (Button b in panel.GetComponentsInChildren<Button>())
			if (b.interactable != expected) return false;
		return true;
	}

	[Fact]
	public void TrackScreenStoresTheRaceChoicesAndPlayOpensTheGarage()
	{
		ToMenu();
		PlayerPrefs.SetString("DifficultySel", "Hard");
		Find<MainMenu>().quickRace();
		Run(0.1f);
		Assert.Equal("1", Tracks.lapsText.text);
		Assert.Equal("9", Tracks.oppText.text);
		Assert.Equal("First", PlayerPrefs.GetString("Tracks"));
		// Quick race resets difficulty to Easy even though Hard was stored beforehand.
		Assert.Equal("Easy", PlayerPrefs.GetString("DifficultySel"));
		Assert.True(Tracks.easySelct.activeSelf);
		Assert.False(Tracks.hardSelct.activeSelf);

		// Four presses reach Five from First; the fifth shows that the list stops at the last
		// track and hides Next.
		for (int i = 0; i < 5; i++) Tracks.trackNextFtn();
		Assert.Equal("Five", PlayerPrefs.GetString("Tracks"));
		Assert.True(Tracks.track5.activeSelf);
		Assert.False(Tracks.trackNext.activeSelf);
		Tracks.trackPrevFtn();
		Assert.Equal("Four", PlayerPrefs.GetString("Tracks"));

		// Twelve presses from 1 stop at the cap of 10 and hide the plus button.
		for (int i = 0; i < 12; i++) Tracks.lapsPlus();
		Assert.Equal(10, PlayerPrefs.GetInt("Laps"));
		Assert.False(Tracks.laps_plus.activeSelf);
		Tracks.OppMinus();
		Assert.Equal(8, PlayerPrefs.GetInt("Opponents"));
		Tracks.hardSel();
		Assert.Equal("Hard", PlayerPrefs.GetString("DifficultySel"));
		Assert.True(Tracks.hardSelct.activeSelf);

		// Play opens the garage and requests an interstitial ad.
		Tracks.playbtnFtn();
		Assert.True(Find<mainSceneHandler>().garagePlayer.activeSelf);
		Assert.Contains("[activity] showInterstitialAd()", Log);
	}

	[Fact]
	public void EachModeSetsItsDefaultsAndButtons()
	{
		ToMenu();
		Find<MainMenu>().testRide();
		Run(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("Opponents"));
		Assert.True(AllInteractable(Tracks.OppPanel, false));
		Assert.True(AllInteractable(Tracks.diffPanel, false));
		Assert.True(AllInteractable(Tracks.LapsPanel, true));
		Assert.False(Tracks.easySelct.activeSelf);
		Tracks.lapsPlus();
		// One press up to 2, then three presses down, stops at the floor of 1 and hides minus.
		for (int i = 0; i < 3; i++) Tracks.lapsMinus();
		Assert.Equal(1, PlayerPrefs.GetInt("Laps"));
		Assert.False(Tracks.laps_minus.activeSelf);
		// Laps are left at 10 here, so the championship reading of 1 shows that the mode resets
		// them.
		for (int i = 0; i < 9; i++) Tracks.lapsPlus();

		Tracks.ExitInterface();
		Find<MainMenu>().championShip();
		Run(0.1f);
		Assert.True(Tracks.laps_plus.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Laps"));
		Assert.Equal(9, PlayerPrefs.GetInt("Opponents"));
		Assert.True(AllInteractable(Tracks.OppPanel, true));
		Assert.True(AllInteractable(Tracks.diffPanel, true));
		Assert.True(Tracks.easySelct.activeSelf);
		// Eight presses from 9 reach 1, which hides the opponents minus button.
		for (int i = 0; i < 8; i++) Tracks.OppMinus();
		Assert.False(Tracks.opp_minus.activeSelf);

		Press(KeyCode.Escape);
		Assert.True(Find<MainMenu>().gameObject.activeSelf);
		Assert.False(Tracks.gameObject.activeSelf);
		Find<MainMenu>().quickRace();
		// Re-entering quick race restores its opponent count, so minus is shown again.
		Assert.True(Tracks.opp_minus.activeSelf);
	}
}
