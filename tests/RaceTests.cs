/*
 * Plays full races in the GamePlay scene and checks the player's waypoint and lap count, place
 * display, wrong-way warning, best lap in Time Attack, head labels, start grid and standings. It
 * also checks how Quick Race, Championship and KnockOut races end. The tests move the player by
 * hand with RideTo and Lap, then step frames so the scene reacts. Results are read from dialogs,
 * from Time.timeScale and from PlayerPrefs keys made of a rider's name plus a suffix. Completion
 * sets timeScale to 0, so several tests set it back to 1 before another race.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : GameTest
{
	static BikeAutoMove Progress { get { return Find<BikeAutoMove>(); } }
	static PosCalculator Places { get { return Find<PosCalculator>(); } }
	static bikersStandings Standings { get { return Find<bikersStandings>(); } }
	static GameController Flow { get { return Find<GameController>(); } }

	/// <summary>
	/// Moves the player onto a child of the waypoint parent and steps one frame so the crossing
	/// registers.
	/// </summary>
	static void RideTo(int waypoint)
	{
		Player.transform.position = Progress.waypoint_parent.transform.GetChild(waypoint).position;
		Host.Step();
	}

	[Fact]
	public void WaypointsLapsAndPlacesFollowTheRide()
	{
		Race("Quick Race", 2, 2);
		// Before the start the player is last of three: two opponents plus the player.
		Assert.Equal("3/3", Places.posShow.text);
		StartRace();
		// Touching waypoints 0 to 11 in order counts 12 and puts the player first.
		for (int i = 0; i < 12; i++) RideTo(i);
		Assert.Equal(12, Progress.wps_covered);
		Assert.Equal("1/3", Places.posShow.text);
		Assert.Equal(1, PosCalculator.playerPos);
		Assert.Equal("1/2", Progress.curr_lapsText.text);
		// The first Lap moves the display to 2/2 without completing the race. Riding to waypoint 5
		// then shows the finish line with the expected count of 46, and the second Lap completes
		// the race.
		Lap();
		Host.Step();
		Assert.Equal(2, Progress.curr_laps);
		Assert.Equal("2/2", Progress.curr_lapsText.text);
		Assert.False(Flow.isComplete);
		RideTo(5);
		Assert.True(Progress.finishLine.activeSelf);
		Assert.Equal(46, Progress.wps_covered);
		Lap();
		Host.Step();
		Assert.True(Flow.isComplete);
	}

	[Fact]
	public void RidingBackwardsShowsTheWrongWay()
	{
		Race("Quick Race", 1);
		StartRace();
		// Going back from waypoint 6 to 5 shows the wrong-way warning within a second, and
		// returning to 6 hides it.
		RideTo(6);
		Run(1f);
		RideTo(5);
		Run(1f);
		Assert.True(Progress.wrongWayObj.activeSelf);
		RideTo(6);
		Run(1f);
		Assert.False(Progress.wrongWayObj.activeSelf);
	}

	[Fact]
	public void TimeAttackKeepsLappingAndKeepsTheBestLap()
	{
		// Time Attack never completes: each Lap raises the lap number. The first lap time is about
		// 3 s. A lap taken straight after replaces it with a shorter time, and a slower 3 s lap
		// later leaves that best time unchanged.
		Race("Time Attack", 1);
		StartRace();
		Run(2f);
		Lap();
		Host.Step();
		float first = PlayerPrefs.GetFloat("RiderTime AttackGamePlay");
		Assert.InRange(first, 2.5f, 3.5f);
		Lap();
		Host.Step();
		Assert.False(Flow.isComplete);
		Assert.Equal(3, Progress.curr_laps);
		Assert.InRange(PlayerPrefs.GetFloat("RiderTime AttackGamePlay"), 0.5f, 1f);
		Run(3f);
		Lap();
		Host.Step();
		Assert.InRange(PlayerPrefs.GetFloat("RiderTime AttackGamePlay"), 0.5f, 1f);
	}

	[Fact]
	public void HeadLabelsShowThePlacesOfTheRidersJustAhead()
	{
		Race("Quick Race", 3);
		StartRace();
		RideTo(1);
		Run(3f);
		// The rider one place ahead is at index playerPos - 2 of the zero-based place list. With
		// the player 22 units along Z from it, its label shows its place, playerPos - 1; at 40
		// units the label hides.
		GameObject ahead = Places.allRaceBikes[PosCalculator.playerPos - 2];
		Player.transform.position = ahead.transform.position + new Vector3(0, 0, 22);
		Host.Step();
		Text label = ahead.transform.GetChild(0).Find("displayInfo").GetComponent<showHeadInfo>().placeText;
		Assert.True(label.gameObject.activeSelf);
		Assert.Equal((PosCalculator.playerPos - 1).ToString(), label.text);
		Player.transform.position = ahead.transform.position + new Vector3(0, 0, 40);
		Host.Step();
		Assert.False(label.gameObject.activeSelf);
	}

	[Fact]
	public void TheGridPlaceAndRaceNumberShowAtTheStart()
	{
		Race("KnockOut", 9);
		Run(1.1f);
		set_positions_at_start grid = Find<set_positions_at_start>();
		// With 9 opponents in KnockOut the player starts tenth and the race number shown is 3.
		Assert.Equal("10", grid.player_pos.text);
		Assert.Equal("3", grid.current_race_num.text);
		Assert.True(grid.current_race_pallet.activeSelf);
	}

	[Fact]
	public void StandingsStartCountdownRaceEndAndCompletion()
	{
		Race("Quick Race", 2);
		Assert.True(Standings.gameObject.activeSelf);
		// Two opponents plus the player fill rows 0 to 2, and row 3 stays hidden. Before the race
		// the player is listed last; after winning the player is first with a best time of 00:01.
		Assert.True(Standings.totalRacers[2].activeSelf);
		Assert.False(Standings.totalRacers[3].activeSelf);
		Assert.Equal("Anderson", Standings.nameText[0].text);
		Assert.Equal("Rider", Standings.nameText[2].text);
		Assert.Same(Standings.flags[0], Standings.flagImg[0].overrideSprite);
		Assert.Same(Standings.flags[2], Standings.flagImg[2].overrideSprite);
		// In this field the start button appears between 1.4 and 1.6 s; larger fields wait longer.
		Run(1.4f);
		Assert.False(Standings.startBtn.activeSelf);
		Run(0.2f);
		Assert.True(Standings.startBtn.activeSelf);

		Standings.startBtnFtn();
		Assert.False(Standings.gameObject.activeSelf);
		// The countdown starts at 3, and the player can move only once GO shows, just after three
		// seconds.
		Assert.Equal("3", Flow.countText.text);
		Run(2.9f);
		Assert.False(Find<player_movement>().enabled);
		Run(0.2f);
		Assert.Equal("GO", Flow.countText.text);
		Assert.True(Find<player_movement>().enabled);
		Run(1f);
		Lap();
		Host.Step();
		Assert.True(Flow.isComplete);
		// Completion freezes time, reopens the standings and stops place updates. The next start
		// press opens the completion dialog and clears isComplete.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Standings.gameObject.activeSelf);
		Assert.False(Places.enabled);
		Assert.Equal("Rider", Standings.nameText[0].text);
		Assert.Equal("00:01", Standings.bestTimeText[0].text);

		Standings.startBtnFtn();
		Assert.True(Progress.compDlg.activeSelf);
		Assert.False(Standings.gameObject.activeSelf);
		Assert.False(Flow.isComplete);
		Assert.Equal("1/3", Places.compPos.text);
	}

	[Fact]
	public void AQuickRaceOutsideTheFirstThreeFails()
	{
		Race("Quick Race", 5);
		StartRace();
		Lap();
		Host.Step();
		// Forcing fourth place makes the start press after a Quick Race open the fail dialog
		// instead of the completion dialog.
		PosCalculator.playerPos = 4;
		Standings.startBtnFtn();
		Assert.True(Flow.failDlg.activeSelf);
		Assert.False(Progress.compDlg.activeSelf);
		Assert.False(Standings.gameObject.activeSelf);
	}

	[Fact]
	public void StartButtonWaitsLongerForLargerFields()
	{
		// With 7 opponents the button appears at about 2 s, and with 9 at about 2.8 s.
		Race("Quick Race", 7);
		Run(1.8f);
		Assert.False(Standings.startBtn.activeSelf);
		Run(0.2f);
		Assert.True(Standings.startBtn.activeSelf);
		Race("Quick Race", 9);
		Run(2.6f);
		Assert.False(Standings.startBtn.activeSelf);
		Run(0.2f);
		Assert.True(Standings.startBtn.activeSelf);
	}

	/// <summary>
	/// Plays one Championship track of one lap through to the finish. timeScale is reset first
	/// because the previous completion left it at 0.
	/// </summary>
	static void Track()
	{
		Time.timeScale = 1;
		Race("ChampionShip", 2);
		StartRace();
		Lap();
		Host.Step();
	}

	[Fact]
	public void AChampionshipAddsUpItsTracksAndNamesTheWinner()
	{
		Track();
		// Each finished track adds 1 to the rider's finish count and adds the track time to
		// totalTime. The standings hold three times, one for each rider.
		Assert.Equal(1, PlayerPrefs.GetInt("RiderFnsh_Lin_Crsdd"));
		Assert.Equal("Done", PlayerPrefs.GetString("GamePlay"));
		float firstTotal = PlayerPrefs.GetFloat("RidertotalTime");
		Assert.InRange(firstTotal, 0.9f, 1f);
		Assert.Equal(3, Standings.TotalTime.Length);
		Standings.startBtnFtn();
		Assert.Equal(1, PlayerPrefs.GetInt("champTrackNo"));
		Assert.True(Progress.compDlg.activeSelf);

		// Tracks 2 to 5 follow, and the start press is skipped after the fifth so the winner
		// banner can be read. After five equal tracks the total is five times the first.
		// champTrackNo stays at 4 until the final press sets it to 0 and clears GamePlay.
		for (int track = 2; track <= 5; track++)
		{
			Track();
			if (track < 5) Standings.startBtnFtn();
		}
		Assert.Equal(5 * firstTotal, PlayerPrefs.GetFloat("RidertotalTime"), 1);
		Assert.Equal(4, PlayerPrefs.GetInt("champTrackNo"));
		Assert.True(Standings.winnerText.activeSelf);
		Assert.EndsWith("Winner is \n Rider", Standings.winnerText.transform.GetChild(0).GetComponent<Text>().text);
		Standings.startBtnFtn();
		Assert.Equal(0, PlayerPrefs.GetInt("champTrackNo"));
		Assert.Equal("", PlayerPrefs.GetString("GamePlay"));

		// A new championship starts the finish count again at 1.
		Track();
		Assert.Equal(1, PlayerPrefs.GetInt("RiderFnsh_Lin_Crsdd"));
	}

	[Fact]
	public void AChampionshipOpponentFasterOnEveryTrackIsTheWinner()
	{
		for (int track = 1; track <= 5; track++)
		{
			Time.timeScale = 1;
			Race("ChampionShip", 1);
			StartRace();
			while (Rider("Anderson").GetComponent<get_covered_waypoints>().covered_points < Scenes.Waypoints().Count) Host.Step();
			Lap();
			Host.Step();
			if (track < 5) Standings.startBtnFtn();
		}
		Assert.Equal(5, PlayerPrefs.GetInt("AndersonFnsh_Lin_Crsdd"));
		Assert.True(PlayerPrefs.GetFloat("AndersontotalTime") < PlayerPrefs.GetFloat("RidertotalTime"));
		Assert.EndsWith("Winner is \n Anderson", Standings.winnerText.transform.GetChild(0).GetComponent<Text>().text);
	}

	[Fact]
	public void AKnockoutMarksTheLastRiderAndTheNextRaceIsSmaller()
	{
		Race("KnockOut", 3);
		StartRace();
		Lap();
		Host.Step();
		// The last rider in place order is knocked out: its name key becomes KnockOut, its row
		// shows KnockOut in red and knockOutNo becomes 1.
		string last = Places.allRaceBikes[3].name;
		Assert.Equal("KnockOut", PlayerPrefs.GetString(last));
		Assert.Equal("KnockOut", Standings.nameText[3].text);
		Assert.Equal(Color.red, Standings.totalRacers[3].GetComponent<Image>().color);
		Assert.Equal(1, PlayerPrefs.GetInt("knockOutNo"));
		Standings.startBtnFtn();
		Assert.Equal("continue", PlayerPrefs.GetString("isKnockOut"));
		Assert.True(Progress.compDlg.activeSelf);

		Time.timeScale = 1;
		PlayerPrefs.SetString("playerNamee", "Rider");
		// Reloading drops the knocked-out rider: three bikes remain, and that rider is inactive
		// and missing from the names.
		Load("GamePlay");
		Assert.Equal(3, Places.allRaceBikes.Length);
		Assert.False(Rider(last).activeSelf);
		Assert.DoesNotContain(last, System.Array.ConvertAll(Standings.nameText, t => t.text));

		string second = Places.allRaceBikes[1].name;
		// Turning the standings off and on makes them read the keys again, so the second rider's
		// row is relabelled KnockOut.
		PlayerPrefs.SetString(second, "KnockOut");
		Standings.gameObject.SetActive(false);
		Standings.gameObject.SetActive(true);
		Assert.Equal("KnockOut", Standings.nameText[1].text);
		Assert.Equal("Rider", Standings.nameText[2].text);
	}

	/// <summary>KnockOut from the menu (and the ask panel's restart), then the track screen's field on the first track.</summary>
	static void KnockOutFromTheMenu(bool restart)
	{
		Time.timeScale = 1;
		Load("MainMenu");
		Find<MainMenu>().knockOut();
		if (restart) Find<askPanel>().restartBtnFtn();
		Assert.True(Find<mainSceneHandler>().lodtracksPanel.activeSelf);
		Load("GamePlay");
	}

	[Fact]
	public void AKnockedOutPlayerGetsTheFailDialogAndTheNextKnockoutStartsAfresh()
	{
		// When the player is the one knocked out, the player's own key reads KnockOut and the
		// start press shows the fail dialog.
		PlayerPrefs.SetString("isKnockOut", "continue");
		Race("KnockOut", 2);
		StartRace();
		Flow.CompleteFtn();
		Host.Step();
		Assert.Equal("KnockOut", PlayerPrefs.GetString("Rider"));
		Standings.startBtnFtn();
		Assert.True(Flow.failDlg.activeSelf);
		Assert.False(Progress.compDlg.activeSelf);

		// Starting KnockOut again from the menu, with or without the ask panel's restart, gives a
		// full field of 10 bikes.
		KnockOutFromTheMenu(false);
		Assert.Equal(10, Places.allRaceBikes.Length);
		StartRace();
		Lap();
		Host.Step();
		Standings.startBtnFtn();
		Assert.True(Progress.compDlg.activeSelf);

		KnockOutFromTheMenu(true);
		Assert.Equal(10, Places.allRaceBikes.Length);
	}

	[Fact]
	public void EliminatingTheLastRidersEndsTheRace()
	{
		Race("Quick Race", 2);
		StartRace();
		for (int i = 0; i < 12; i++) RideTo(i);
		string last = Places.allRaceBikes[2].name;
		// EliminateLastBiker returns the name of the rider it removes and deactivates that rider.
		// After the second elimination the race completes about two seconds later.
		Assert.Equal(last, Places.EliminateLastBiker());
		Assert.False(Rider(last).activeSelf);
		Places.EliminateLastBiker();
		Run(1.9f);
		Assert.False(Flow.isComplete);
		Run(0.2f);
		Assert.True(Flow.isComplete);
		Assert.True(Standings.gameObject.activeSelf);
	}

	[Fact]
	public void EliminatingThePlayerFailsTheRace()
	{
		Race("Quick Race", 2);
		StartRace();
		Run(3f);
		// The player is last here, yet the returned name is not Rider. About two seconds later the
		// race completes with the player in lap_complete.
		Assert.Equal("Rider", Places.allRaceBikes[2].name);
		Assert.NotEqual("Rider", Places.EliminateLastBiker());
		Run(2.1f);
		Assert.True(Flow.isComplete);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(player_movement.state.lap_complete, Find<player_movement>().current_state);
	}

	[Fact]
	public void GameStopHaltsTimeAndSound()
	{
		Race("Quick Race", 1);
		// Stopping the game sets both the time scale and the listener volume to 0.
		Flow.GameStopFtn();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
	}
}
