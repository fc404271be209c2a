/*
 * Races AI opponents in the race scene and checks their path following, braking and leaning in
 * turns, bump handling, falls, speed boosts, lap counting and texture refresh. Each rider is a
 * path object carrying hoMove and the waypoint and lap counters. The bike is its first child and
 * carries Show_turning_heavy, the colliders and the renderers. Tests reach the bike through Ai,
 * then set up a situation with currentPoint and ChangeSpeed before stepping frames.
 */
using UnityEngine;
using Xunit;

public class OpponentTests : GameTest
{
	/// <summary>
	/// The AI script sits on the first child of the rider's path object, not on the path itself.
	/// </summary>
	static Show_turning_heavy Ai(GameObject path) { return path.transform.GetChild(0).GetComponent<Show_turning_heavy>(); }

	[Fact]
	public void OpponentsRollToTheGridThenRaceRoundTheTrack()
	{
		// Before StartRace the opponents roll onto the grid and stop there with the AI disabled.
		// Rock stays inactive in this nine-opponent field.
		Race("Quick Race", 9);
		Run(3f);
		GameObject anderson = Rider("Anderson"), jessy = Rider("Jessy");
		Assert.Equal(0f, anderson.GetComponent<hoMove>().speed);
		Assert.InRange(anderson.transform.position.x, -4f, -3f);
		Assert.InRange(jessy.transform.position.x, -9f, -8f);
		Assert.False(Rider("Rock").activeSelf);
		Assert.False(Ai(anderson).enabled);

		StartRace();
		Assert.True(Ai(anderson).enabled);
		Run(6f);
		Assert.True(anderson.GetComponent<hoMove>().speed > 30f);
		Assert.True(anderson.GetComponent<get_covered_waypoints>().get_covered_points() > 5);
		Assert.True(anderson.transform.GetChild(0).GetComponent<BoxCollider>().enabled);
		Assert.NotNull(anderson.transform.GetChild(0).Find("bike_crb").GetComponent<Renderer>().material.mainTexture);
		// After 25 more seconds the rider has passed over 40 waypoints and completed exactly one
		// lap.
		Run(25f);
		Assert.True(anderson.GetComponent<get_covered_waypoints>().get_covered_points() > 40);
		Assert.Equal(1, anderson.GetComponent<get_covered_laps>().get_lap_completed());
	}

	[Fact]
	public void OpponentsBrakeAndLeanIntoSharpTurnsAndSpeedUpOnStraights()
	{
		Race("Quick Race", 1);
		StartRace();
		Run(2f);
		GameObject path = Rider("Anderson");
		Show_turning_heavy ai = Ai(path);
		hoMove mover = path.GetComponent<hoMove>();
		// Waypoint 14 is named s_l. Entering it at 80 makes the AI slow down, brighten the brake
		// light above 1, lean between 5 and 45 degrees and shift more than 3 units sideways.
		mover.currentPoint = 14;
		Assert.Equal("s_l", mover.get_current_way_point().name);
		mover.ChangeSpeed(80f);
		Run(0.5f);
		Assert.True(mover.speed < 80f);
		Assert.True(ai.brakeLight.intensity > 1f);
		Assert.InRange(ai.transform.localEulerAngles.z, 5f, 45f);
		Assert.True(ai.transform.localPosition.x > 3f);

		// At waypoint 22, starting from 10, the speed rises and the brake light dims below 4.
		mover.currentPoint = 22;
		mover.ChangeSpeed(10f);
		Run(0.5f);
		Assert.True(mover.speed > 10f);
		Assert.True(ai.brakeLight.intensity < 4f);
	}

	[Fact]
	public void BumpsChangeTheSpeedsOfBothBikes()
	{
		Race("Quick Race", 2);
		StartRace();
		Run(6f);
		GameObject a = Rider("Anderson").transform.GetChild(0).gameObject, j = Rider("Jessy").transform.GetChild(0).gameObject;
		hoMove am = Rider("Anderson").GetComponent<hoMove>(), jm = Rider("Jessy").GetComponent<hoMove>();
		float before = am.speed;
		// Putting the player half a unit along Z from the bike makes contact. The AI loses 25
		// speed and freezes all constraints, then after 0.3 s frees everything except Y position.
		Player.transform.position = a.transform.position + new Vector3(0, 0, 0.5f);
		Host.Step();
		Assert.Equal(before - 25f, am.speed, 0);
		Assert.Equal(RigidbodyConstraints.FreezeAll, a.GetComponent<Rigidbody>().constraints);
		Run(0.3f);
		Assert.Equal(~RigidbodyConstraints.FreezePositionY, a.GetComponent<Rigidbody>().constraints);

		// The player is moved far away so that the next contact is only between the two AI bikes.
		Player.transform.position = new Vector3(-300, 0, -140);
		Host.Step();
		am.ChangeSpeed(60f);
		jm.ChangeSpeed(40f);
		Host.Step();
		// Jessy is put on Anderson's path point with its bike half a unit ahead, so the bikes
		// touch. The faster bike loses about 25 and the slower gains about 25, and one step must
		// apply the change only once, within 2 units.
		Rider("Jessy").transform.position = Rider("Anderson").transform.position;
		jm.currentPoint = am.currentPoint;
		j.transform.localPosition = a.transform.localPosition + new Vector3(0, 0, 0.5f);
		float fast = am.speed, slow = jm.speed;
		Host.Step();
		// Both bikes get the hit, and the speeds change once.
		Assert.InRange(am.speed, fast - 27f, fast - 23f);
		Assert.InRange(jm.speed, slow + 23f, slow + 27f);
	}

	[Fact]
	public void ABikeMeetingStonesGroundGoesOn()
	{
		Race("Quick Race", 1);
		StartRace();
		Run(6f);
		GameObject bike = Rider("Anderson").transform.GetChild(0).gameObject;
		// Touching the stones object does not freeze the bike's constraints the way a bump does.
		GameObject stones = Scenes.Obj("stones", null, true, bike.transform.position, "stones");
		stones.AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
		Host.Step();
		Assert.NotEqual(RigidbodyConstraints.FreezeAll, bike.GetComponent<Rigidbody>().constraints);
	}

	[Fact]
	public void HitsNeverDropTheSpeedBelowFive()
	{
		Race("Quick Race", 1);
		StartRace();
		Show_turning_heavy ai = Ai(Rider("Anderson"));
		hoMove mover = Rider("Anderson").GetComponent<hoMove>();
		// 20 - 25 would be -5 and is clamped to 5, and 40 - 25 gives 15. From 15, a +25 hit is
		// expected to give 5, while from 40 it gives 65, so the result depends on the starting
		// speed as well as the sign.
		mover.speed = 20f;
		ai.set_speed_as_hit_by_other_biker(-25);
		Assert.Equal(5f, mover.speed);
		mover.speed = 40f;
		ai.set_speed_as_hit_by_other_biker(-25);
		Assert.Equal(15f, mover.speed);
		ai.set_speed_as_hit_by_other_biker(25);
		Assert.Equal(5f, mover.speed);
		mover.speed = 40f;
		ai.set_speed_as_hit_by_other_biker(25);
		Assert.Equal(65f, mover.speed);
	}

	[Fact]
	public void AFallenRiderStopsGetsBackOnAndRidesOn()
	{
		Race("Quick Race", 1);
		StartRace();
		Run(3f);
		Show_turning_heavy ai = Ai(Rider("Anderson"));
		Animation anim = ai.anim_obj.GetComponent<Animation>();
		// Setting death by hand runs the fall: the collider turns off, the speed drops to 0 and
		// back_to_bike plays. About two seconds later death clears, the collider returns and the
		// rider speeds up again.
		ai.death = true;
		Run(3f);
		Assert.False(ai.GetComponent<BoxCollider>().enabled);
		Assert.Equal(0f, Rider("Anderson").GetComponent<hoMove>().speed);
		Assert.True(anim.IsPlaying("back_to_bike"));
		Run(2f);
		Assert.False(ai.death);
		Assert.True(ai.GetComponent<BoxCollider>().enabled);
		Run(1f);
		Assert.True(Rider("Anderson").GetComponent<hoMove>().speed > 0f);
	}

	[Fact]
	public void OnlySevenBikesGetTheSpeedBoostAndAFinishIsCountedOnce()
	{
		Race("Quick Race", 9);
		StartRace();
		Host.Step();
		// Seven of the nine opponents get the faster first random speed, 40 instead of 30.
		Assert.Equal(7, Show_turning_heavy.set_2_fast_biker);
		Assert.Equal(40f, Ai(Rider("Anderson")).random_speed[0].x);
		Assert.Equal(30f, Ai(Rider("Peter")).random_speed[0].x);

		Run(1.1f);
		get_covered_laps laps = Rider("Peter").GetComponent<get_covered_laps>();
		GameObject bike = Rider("Peter").transform.GetChild(0).gameObject;
		int before = laps.get_lap_completed();
		// Peter is stopped and moved back and forth across the line twice. Only one lap is added,
		// and the path object ends with no roll.
		Rider("Peter").GetComponent<hoMove>().ChangeSpeed(0);
		Rider("Peter").transform.position = new Vector3(-50, 0.01f, 0);
		Host.Step();
		Rider("Peter").transform.position = new Vector3(0, 0.01f, 0);
		Host.Step();
		Rider("Peter").transform.position = new Vector3(-50, 0.01f, 0);
		Host.Step();
		Rider("Peter").transform.position = new Vector3(0, 0.01f, 0);
		Host.Step();
		Assert.Equal(before + 1, laps.get_lap_completed());
		Assert.Equal(0f, laps.transform.localEulerAngles.z);
	}

	[Fact]
	public void SelectTexturePaintsAgainFiveSecondsLater()
	{
		Race("Quick Race", 1);
		Run(0.1f);
		Select_texture paint = Rider("Anderson").transform.GetChild(0).GetComponent<Select_texture>();
		Renderer biker = paint.transform.Find("biker-v3").GetComponent<Renderer>();
		Assert.Contains(biker.material.mainTexture, paint.biker);
		biker.material.mainTexture = null;
		// invoked_func repaints after a delay: the texture is still null at 4.9 s and is set again
		// by 5.1 s.
		paint.invoked_func();
		Run(4.9f);
		Assert.Null(biker.material.mainTexture);
		Run(0.2f);
		Assert.NotNull(biker.material.mainTexture);
	}
}
