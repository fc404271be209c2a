/*
 * Drives the menu scenes through the shared test helpers and checks splash timing, sound and music
 * levels, control choice, profile fields, panel stacking under Escape, store links and the mode
 * buttons. Each test starts from ToMenu or Load and calls the MainMenu, mainSceneHandler,
 * LoginInfo or askPanel handlers directly, as a button press would. It then reads back PlayerPrefs
 * keys, active objects or the host log. Several tests reload MainMenu partway through, which shows
 * that values are restored from saved keys on start and not only held in memory.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Looked up on every access, so after a scene reload these properties reach the newly loaded
	/// objects and not stale ones.
	/// </summary>
	static MainMenu Menu { get { return Find<MainMenu>(); } }
	static mainSceneHandler Panels { get { return Find<mainSceneHandler>(); } }

	[Fact]
	public void SplashOpensTheMenuAfterTwoSeconds()
	{
		Host.Load("Splash");
		// The 1.9 s run stays below the two-second switch and the extra 0.2 s crosses it, so the
		// timing is checked from both sides.
		Run(1.9f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Menu.gameObject.activeSelf);
		Assert.False(Panels.lodtracksPanel.activeSelf);
	}

	[Fact]
	public void SoundLevelsAreSavedShownAgainAndPlayed()
	{
		ToMenu();
		// Three sound steps give 0.3 and one music step gives 0.1, so each step adds 0.1. The
		// asserts compare to three decimal places to allow for float rounding.
		Menu.soundInc();
		Menu.soundInc();
		Menu.soundInc();
		Menu.musicInc();
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("GameSounds"), 3);
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("GameMusic"), 3);

		// Reloading shows the levels come back from PlayerPrefs: 0.3 lights bars 0 to 2 and leaves
		// bar 3 off, while 0.1 lights only bar 0.
		Load("MainMenu");
		Assert.True(Menu.soundBars[2].activeSelf);
		Assert.False(Menu.soundBars[3].activeSelf);
		Assert.True(Menu.musicBars[0].activeSelf);
		Assert.False(Menu.musicBars[1].activeSelf);
		GameMusicSetter music = GameMusicSetter.instance;
		Assert.True(music.music.isPlaying);
		Assert.Equal(0.1f, music.music.volume, 3);
		// Closing the sound dialog plays the yes sound at the saved sound level.
		Menu.soundDlgClose();
		Assert.True(music.yesSound.isPlaying);
		Assert.Equal(0.3f, music.yesSound.volume, 3);
	}

	[Fact]
	public void SoundLevelsStopAtTheirEnds()
	{
		ToMenu();
		GameMusicSetter music = GameMusicSetter.instance;
		// The first soundDec is expected not to play the refusal sound, but musicDec is; the
		// asserts pin this difference between the two controls.
		Menu.soundDec();
		Assert.False(music.noSound.isPlaying);
		Menu.musicDec();
		Assert.True(music.noSound.isPlaying);
		// Stopped so that the next assertion only sees a play caused by running past the top.
		music.noSound.Stop();
		// Eleven steps of 0.1 go past the top, so the level caps at 1, the tenth bar (index 9) is
		// lit and the end-of-range sound plays.
		for (int i = 0; i < 11; i++) Menu.soundInc();
		Assert.True(music.noSound.isPlaying);
		Assert.Equal(1f, PlayerPrefs.GetFloat("GameSounds"), 3);
		Assert.True(Menu.soundBars[9].activeSelf);
		// Music stays at exactly 0 after the refused decrement.
		Assert.Equal(0f, PlayerPrefs.GetFloat("GameMusic"));
	}

	[Fact]
	public void ControlChoiceIsHighlightedAndSaved()
	{
		ToMenu();
		// Buttons is the expected default when no control has been chosen, and its highlight is
		// on.
		Assert.Equal("Buttons", PlayerPrefs.GetString("BikeControl"));
		Assert.True(Menu.buttonsGlow.activeSelf);
		Menu.tiltSel();
		Assert.Equal("Tilt", PlayerPrefs.GetString("BikeControl"));
		// After the reload the tilt highlight comes from the saved key, and the buttons highlight
		// is off.
		Load("MainMenu");
		Assert.True(Menu.tiltGlow.activeSelf);
		Assert.False(Menu.buttonsGlow.activeSelf);
		Menu.ButtonsSel();
		Assert.Equal("Buttons", PlayerPrefs.GetString("BikeControl"));
	}

	[Fact]
	public void AnUnknownControlFallsBackToButtons()
	{
		// An unrecognised saved value is rewritten to Buttons on load, not kept.
		PlayerPrefs.SetString("BikeControl", "Wheel");
		Load("MainMenu");
		Assert.Equal("Buttons", PlayerPrefs.GetString("BikeControl"));
		Assert.True(Menu.buttonsGlow.activeSelf);
		Assert.False(Menu.tiltGlow.activeSelf);
	}

	[Fact]
	public void EscapeClosesTheTopmostPanelThenQuitsThroughTheSdk()
	{
		ToMenu();
		// Panels are opened from bottom to top; helpOpen is expected to show profilePanel, which
		// the first Escape closes. Each Escape then closes only the topmost open panel. Only when
		// no panel is left does Escape quit, logging the activity call and setting Host.Quit.
		Menu.soundDlgOpen();
		Menu.controlDlgOpen();
		Menu.moreDlgShow();
		Menu.helpOpen();
		Press(KeyCode.Escape);
		Assert.False(Menu.profilePanel.activeSelf);
		Assert.True(Menu.morePanel.activeSelf);
		Press(KeyCode.Escape);
		Assert.False(Menu.morePanel.activeSelf);
		Assert.True(Menu.controlPanel.activeSelf);
		Press(KeyCode.Escape);
		Assert.False(Menu.controlPanel.activeSelf);
		Assert.True(Menu.soundPanel.activeSelf);
		Press(KeyCode.Escape);
		Assert.False(Menu.soundPanel.activeSelf);
		Assert.False(Host.Quit);
		Press(KeyCode.Escape);
		Assert.Contains("[activity] Quit()", Log);
		Assert.True(Host.Quit);
	}

	[Fact]
	public void MenuPanelsOpenAndCloseAndLinksOpenTheStore()
	{
		ToMenu();
		// An open quit panel is dismissed by Escape and is not taken as confirmation to quit.
		Menu.quitPanel.SetActive(true);
		Press(KeyCode.Escape);
		Assert.False(Menu.quitPanel.activeSelf);
		Assert.False(Host.Quit);

		// settingOpenClose toggles: the first call plays the appear animation and the second plays
		// the hide animation.
		Menu.settingOpenClose();
		Assert.True(Menu.settingShow.IsPlaying("settingAppearAnim"));
		Menu.settingOpenClose();
		Assert.True(Menu.settingShow.IsPlaying("settingHideAnim"));

		Menu.ShowYSPanel();
		Assert.True(Menu.YSPanel.activeSelf);
		Menu.CloseYSPanel();
		Assert.False(Menu.YSPanel.activeSelf);
		// back_1 and back exclude each other: showing back_1 hides back, and Close brings back
		// back.
		Menu.ShowBack_1();
		Assert.True(Menu.back_1.activeSelf);
		Assert.False(Menu.back.activeSelf);
		Menu.Close();
		Assert.False(Menu.back_1.activeSelf);
		Assert.True(Menu.back.activeSelf);
		Menu.ShowBack_2();
		Menu.Close();
		Assert.False(Menu.back_2.activeSelf);

		Menu.RateUsBtn();
		Menu.tryIt();
		Panels.ad1();
		Panels.ad2();
		Panels.ad3();
		// Five store links are expected, two from menu buttons and three from ad buttons, each
		// logging one store URL. Splitting on the prefix gives the count plus one pieces.
		Assert.Equal(5, Log.Split("[url] https://play.google.com/store/").Length - 1);

		Menu.quitYes();
		Assert.True(Host.Quit);
	}

	[Fact]
	public void ProfileShowsDefaultsAndStoresInput()
	{
		ToMenu();
		// Fresh profile defaults are America as the country and 0 as the age, with the menu name
		// copied from the saved playerNamee key.
		LoginInfo login = Find<LoginInfo>();
		Assert.Equal("America", login.countryName.text);
		Assert.Equal("0", login.Age.text);
		Assert.Equal(PlayerPrefs.GetString("playerNamee"), login.playerNameAtMenu.text);
		Assert.NotEqual("", login.playerName.text);

		login.Name("Alex");
		login.Country("Chile");
		login.riderAge("19");
		Assert.Equal("Alex", login.playerNameAtMenu.text);
		Assert.Equal("Alex", login.playerName.text);
		Assert.Equal("Chile", PlayerPrefs.GetString("countryNamee"));
		// The age on the menu updates only after a frame, so the test steps one.
		Host.Step();
		Assert.Equal("19", Menu.ageText.text);

		// A null country and an empty age fall back to America and 0. An empty name is replaced by
		// a non-empty default, so it is neither saved empty nor left as Alex.
		login.Country(null);
		login.riderAge("");
		Assert.Equal("America", login.countryName.text);
		Assert.Equal("0", PlayerPrefs.GetString("playerAge"));
		string defaultName = login.playerName.text;
		login.Name("");
		Assert.NotEqual("", PlayerPrefs.GetString("playerNamee"));
		Assert.NotEqual("Alex", login.playerName.text);

		// The profile dialog closes both on Escape and through its cross button.
		Menu.helpOpen();
		Press(KeyCode.Escape);
		Assert.False(login.loginDlg.activeSelf);
		Menu.helpOpen();
		login.crossBtn();
		Assert.False(login.loginDlg.activeSelf);
	}

	[Fact]
	public void ModesOpenTheTrackScreenOrAskToContinue()
	{
		ToMenu();
		// Test Ride saves its mode and swaps the menu for the track panel.
		Menu.testRide();
		Assert.Equal("Test Ride", PlayerPrefs.GetString("ModeSel"));
		Assert.True(Panels.lodtracksPanel.activeSelf);
		Assert.False(Menu.gameObject.activeSelf);

		Panels.activeMenu();
		// A saved championship track number of 2 makes championShip ask whether to continue.
		// activeLodtracks hides the question, and choosing continue opens the garage.
		PlayerPrefs.SetInt("champTrackNo", 2);
		Menu.championShip();
		Assert.True(Panels.askPanel.activeSelf);
		Panels.activeLodtracks();
		Assert.False(Panels.askPanel.activeSelf);
		Menu.championShip();
		Panels.askPanel.GetComponent<askPanel>().continueBtnFtn();
		Assert.True(Panels.garagePlayer.activeSelf);
		Assert.False(Panels.askPanel.activeSelf);

		Panels.activeMenu();
		// This sets up a knockout in progress with Jessy flagged out. Restart sets isKnockOut to
		// reset and Jessy's flag to nothing, then shows the tracks.
		PlayerPrefs.SetString("isKnockOut", "continue");
		PlayerPrefs.SetString("Jessy", "KnockOut");
		Menu.knockOut();
		Assert.Equal("KnockOut", PlayerPrefs.GetString("ModeSel"));
		Panels.askPanel.GetComponent<askPanel>().restartBtnFtn();
		Assert.True(Panels.lodtracksPanel.activeSelf);
		Assert.Equal("reset", PlayerPrefs.GetString("isKnockOut"));
		Assert.Equal("nothing", PlayerPrefs.GetString("Jessy"));
	}

	[Fact]
	public void ChampionshipProgressOutsideOneToFourGoesStraightToTracks()
	{
		ToMenu();
		// Track number 5 is outside the 1 to 4 range that asks, so the track screen opens at once.
		// With 3, restart sets champTrackNo back to 0.
		PlayerPrefs.SetInt("champTrackNo", 5);
		Menu.championShip();
		Assert.True(Panels.lodtracksPanel.activeSelf);
		Panels.activeMenu();
		PlayerPrefs.SetInt("champTrackNo", 3);
		Menu.championShip();
		Panels.askPanel.GetComponent<askPanel>().restartBtnFtn();
		Assert.Equal(0, PlayerPrefs.GetInt("champTrackNo"));
		Assert.True(Panels.lodtracksPanel.activeSelf);
		// The other mode buttons save their own labels in ModeSel.
		Menu.timeTrial();
		Assert.Equal("Time Attack", PlayerPrefs.GetString("ModeSel"));
		Menu.quickRace();
		Assert.Equal("Quick Race", PlayerPrefs.GetString("ModeSel"));
	}
}
