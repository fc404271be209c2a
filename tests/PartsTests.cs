/*
 * Checks smaller pieces on their own. These are saved costumes on the race bike, the garage bike
 * turn, the height-following camera, the static knockout flags, the per-bike elimination flag and
 * number, a follower that waits for its path, and a helper that stops a path mover at a mark.
 * Several tests build their own objects with Scenes.Obj and AddComponent instead of loading a
 * scene. Each component then runs with only the parts it needs.
 */
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
	[Fact]
	public void TheSavedCostumesDressTheRaceBike()
	{
		// Costume indices 3 and 7 must reach all three renderers of each kind, so the bike, the
		// rag doll and the copy share the same texture object.
		PlayerPrefs.SetInt("BikeCostume", 3);
		PlayerPrefs.SetInt("BikerCostume", 7);
		Race("Quick Race", 1);
		playerCostume costume = Find<playerCostume>();
		Assert.Same(costume.bikeText[3], costume.bikeRend.material.mainTexture);
		Assert.Same(costume.bikeText[3], costume.ragDollBikeRend.material.mainTexture);
		Assert.Same(costume.bikeText[3], costume.bikeCopyRend.material.mainTexture);
		Assert.Same(costume.bikerText[7], costume.bikerRend.material.mainTexture);
		Assert.Same(costume.bikerText[7], costume.ragDollBikerRend.material.mainTexture);
		Assert.Same(costume.bikerText[7], costume.bikerCopyRend.material.mainTexture);
	}

	[Fact]
	public void TheGarageBikeTurnsAndTheCameraFollowsTheHeight()
	{
		Load("MainMenu");
		Find<mainSceneHandler>().activeGarageBike();
		Run(0.2f);
		// After 0.2 s the garage bike is expected to face 340 degrees around Y.
		Assert.Equal(340f, Find<rotateBike>().transform.eulerAngles.y, 2);

		Race("Quick Race", 1);
		posTest cam = Find<posTest>();
		// The camera keeps its X and Z while its height follows the player. One step lifts it only
		// a little toward the player's height of 10, and after two seconds it is within half a
		// unit.
		cam.transform.position = new Vector3(5, 0, 7);
		Player.transform.position = new Vector3(-62, 10, 0);
		Host.Step();
		Assert.InRange(cam.transform.position.y, 0.01f, 2f);
		Assert.Equal(5f, cam.transform.position.x);
		Assert.Equal(7f, cam.transform.position.z);
		Run(2f);
		Assert.InRange(cam.transform.position.y, 9.5f, 10f);
	}

	[Fact]
	public void KnockOutMarkersHoldOneFlagABikeUntilReset()
	{
		// The flags are static and shared, so only reset clears them. Setting index 12 after reset
		// is expected to leave index 11 false.
		knock_out_markers.set_eliminated_bike(0);
		knock_out_markers.set_eliminated_bike(4);
		knock_out_markers.set_eliminated_bike(10);
		Assert.True(knock_out_markers.get_flag_At(0));
		Assert.True(knock_out_markers.get_flag_At(4));
		Assert.False(knock_out_markers.get_flag_At(5));
		Assert.True(knock_out_markers.get_flag_At(10));
		knock_out_markers.reset();
		Assert.False(knock_out_markers.get_flag_At(4));
		knock_out_markers.set_eliminated_bike(12);
		Assert.False(knock_out_markers.get_flag_At(11));
	}

	[Fact]
	public void EliminationFlagAndBikeNumber()
	{
		// A new flag starts false and stays true once set, and get_bike_num returns the number
		// assigned.
		GameObject go = new GameObject("bike");
		either_eliminated_or_not flag = go.AddComponent<either_eliminated_or_not>();
		Assert.False(flag.this_opponent_eliminated_or_not());
		flag.this_opponent_is_eliminated();
		Assert.True(flag.this_opponent_eliminated_or_not());
		get_bike_num number = go.AddComponent<get_bike_num>();
		number.bike_num = 6;
		Assert.Equal(6, number.return_bike_num());
	}

	[Fact]
	public void AFollowerWaitsForItsPathThenTakesOverAndEasesAfterIt()
	{
		GameObject track = new GameObject("track");
		// Four waypoints sit 20 units apart along X, with the path starting 20 units before the
		// first.
		for (int i = 0; i < 4; i++) Scenes.Obj("wp", track.transform, true, new Vector3(i * 20, 0, 0));
		GameObject path = Scenes.Obj("path", null, true, new Vector3(-20, 0, 0));
		hoMove mover = path.AddComponent<hoMove>();
		mover.path = track;
		mover.speed = 10;
		GameObject follower = Scenes.Obj("follower", null, true, new Vector3(-10, 0, 5));
		GameObject bike = Scenes.Obj("Bike", follower.transform);
		Show_turning_heavy ai = bike.AddComponent<Show_turning_heavy>();
		ai.enabled = false;
		follow_homove_obj follow = follower.AddComponent<follow_homove_obj>();
		follow.homove_to_follow = path;
		follow.bike_num = 3;
		Assert.Equal(3, follow.get_bike_num());

		// For about one second the follower stays put with its AI off. Near one second it enables
		// the AI, and by then the path mover has been stopped.
		Run(0.5f);
		Assert.False(ai.enabled);
		Assert.Equal(-10f, follower.transform.position.x);
		while (!ai.enabled && Time.time < 1.2f) Host.Step();
		Assert.InRange(Time.time, 0.99f, 1.03f);
		Assert.Equal(0f, mover.speed);
		// With the AI off again, speeding up the path makes the follower move toward it: z falls
		// from 5 and the follower's height matches the path's.
		ai.enabled = false;
		float z = follower.transform.position.z;
		mover.ChangeSpeed(20);
		Run(0.5f);
		Assert.True(follower.transform.position.z < z);
		Assert.Equal(path.transform.position.y, follower.transform.position.y);
	}

	[Fact]
	public void TheStartHelperStopsThePathMoverPastItsMark()
	{
		GameObject track = new GameObject("track");
		Scenes.Obj("wp", track.transform, true, new Vector3(0, 0, 0));
		Scenes.Obj("wp", track.transform, true, new Vector3(-100, 0, 0));
		GameObject path = Scenes.Obj("path", null, true, new Vector3(0, 0, 0));
		hoMove mover = path.AddComponent<hoMove>();
		mover.path = track;
		mover.speed = 10;
		set_bike_to_start_move stop = path.AddComponent<set_bike_to_start_move>();
		// The waypoints lead toward negative X. At speed 10 the mover passes -30 about three
		// seconds in, and the helper then stops it between -31 and -30, facing 270 degrees, with
		// the point index left at 0.
		stop.greater_this_this = -30;
		Run(2.9f);
		Assert.Equal(10f, mover.speed);
		Run(0.2f);
		Assert.Equal(0f, mover.speed);
		Assert.InRange(path.transform.position.x, -31f, -30f);
		Assert.Equal(270f, path.transform.eulerAngles.y, 1);
		Assert.Equal(0, mover.currentPoint);
	}
}
