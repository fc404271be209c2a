/*
 * Drives the bike through whole test rides and checks the results: speed, heading, lean,
 * speedometer needle, rider animations, ground effects and crash handling. Each test first calls
 * Ride, which starts a race and holds the throttle. The test then changes inputs or calls bike
 * methods directly, advances play with Run or Host.Step, and asserts on state the bike exposes.
 * The rider's Animation is looked up through the bike, so animation checks follow whichever bike
 * the scene currently holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RidingTests : GameTest
{
	/// <summary>
	/// Both properties search again on every access rather than caching, so they stay valid after
	/// the scene reloads between tests.
	/// </summary>
	static player_movement Bike { get { return Find<player_movement>(); } }
	static Animation RiderAnimation { get { return Bike.animation_obj.GetComponent<Animation>(); } }

	void Ride()
	{
		// Every test starts from this race, already moving forward with the throttle held.
		Race("Test Ride", 0);
		StartRace();
		Bike.speed_up_enter();
	}

	[Fact]
	public void ThrottleSteeringAndBrakeDriveTheBike()
	{
		Ride();
		Run(2f);
		Assert.InRange(Bike.current_speed, 40f, 60f);
		Assert.True(Player.transform.position.x > -20f);
		// Needle check, worked: at speed 50, Round(50) + 25 gives 75, so the needle should sit at
		// 330 - 112.5 = 217.5 degrees; Repeat wraps any negative result into 0–360.
		int shown = (int)Mathf.Abs(Mathf.Round(Bike.current_speed) + Bike.current_speed / 2);
		Assert.Equal(Mathf.Repeat(330 - shown * 1.5f, 360), Bike.needle.transform.localEulerAngles.z, 1);
		Assert.True(RiderAnimation.IsPlaying("slow_run"));

		Host.SetAxis("Horizontal", -0.5f);
		Host.SetTilt(0.3f);
		Run(1f);
		// A left input of -0.5 for one second turns the heading from 90 to between 30 and 45; the
		// right input then brings it back to about 90.
		Assert.InRange(Player.transform.eulerAngles.y, 30f, 45f);
		Assert.InRange(Bike.bike.transform.localEulerAngles.z, 10f, 80f);
		Host.SetAxis("Horizontal", 0.5f);
		Run(1f);
		Assert.InRange(Player.transform.eulerAngles.y, 85f, 95f);

		Host.SetAxis("Horizontal", 0f);
		float before = Bike.current_speed;
		Bike.apply_break();
		Assert.True(Bike.breaklightImg.activeSelf);
		Run(0.5f);
		// Holding the brake for half a second takes about 10 off the speed, compared with zero
		// decimal places.
		Assert.Equal(before - 10f, Bike.current_speed, 0);
		Bike.release_break();
		Assert.False(player_movement.isbreak);
	}

	[Fact]
	public void BrakingAtRestReversesAndTheSkidBrakeStops()
	{
		Ride();
		Run(1f);
		// The skid brake shows its particles while stopping and hides them again once the bike
		// reaches zero.
		Bike.apply_skid_break();
		Run(0.1f);
		Assert.True(Bike.hard_break_particle.activeSelf);
		Run(1f);
		Assert.Equal(0f, Bike.current_speed);
		Assert.False(Bike.hard_break_particle.activeSelf);
		Bike.release_skid_break();

		// With the throttle off and the bike stopped, the brake reverses the bike. Reverse speed
		// settles near -1.5 and moves to the second back-walk animation after a few seconds.
		Bike.speed_up_exit();
		Bike.apply_break();
		Run(0.5f);
		Assert.True(Bike.current_speed < 0f);
		Assert.True(RiderAnimation.IsPlaying("back_walk"));
		Run(6f);
		Assert.InRange(Bike.current_speed, -1.52f, -1.5f);
		Assert.True(RiderAnimation.IsPlaying("back_walk2"));
		Bike.release_break();
		Run(1.1f);
		Assert.Equal(0f, Bike.current_speed);
		Assert.True(RiderAnimation.IsPlaying("stop_run"));
		Bike.speed_up_enter();
		Assert.True(RiderAnimation.IsPlaying("slow_run"));
		Assert.False(player_movement.once);
	}

	[Fact]
	public void TiltChosenInTheMenuSteersOutsideItsDeadZone()
	{
		PlayerPrefs.SetString("BikeControl", "Tilt");
		Ride();
		Run(1f);
		Host.SetAxis("Horizontal", -0.5f);
		Host.SetTilt(0.05f);
		Run(0.5f);
		// With Tilt chosen, the -0.5 keyboard axis is ignored and a 0.05 tilt falls in the dead
		// zone, so the heading stays at 90.
		Assert.Equal(90f, Player.transform.eulerAngles.y, 2);
		Host.SetTilt(0.3f);
		Run(0.5f);
		Assert.True(Player.transform.eulerAngles.y > 100f);
		// A lean above 300 degrees is a negative lean wrapped into 0–360.
		Assert.True(Bike.bike.transform.localEulerAngles.z > 300f);
	}

	[Fact]
	public void GrassAndStonesSlowTheBikeAndRaiseDust()
	{
		Ride();
		Run(3f);
		// These positions are spots on the test track that register as grass, stones and plain
		// road.
		Player.transform.position = new Vector3(-150, 0.01f, -100);
		Run(0.1f);
		Assert.True(Bike.at_grass);
		Assert.True(Find<regular_raycast>().grass_particle.activeSelf);
		Run(6f);
		// After six seconds on grass, the speed falls to about 30.
		Assert.InRange(Bike.current_speed, 29f, 31f);

		Player.transform.position = new Vector3(100, 0.01f, 155);
		Run(0.1f);
		Assert.True(Bike.at_stones);
		Assert.False(Bike.at_grass);
		Assert.True(Find<regular_raycast>().stone_particles.activeSelf);
		Assert.False(Find<regular_raycast>().grass_particle.activeSelf);

		Player.transform.position = new Vector3(100, 0.01f, 0);
		Run(0.1f);
		Assert.False(Bike.at_stones);
		Assert.False(Find<regular_raycast>().stone_particles.activeSelf);
		Bike.speed_up_exit();
		float coasting = Bike.current_speed;
		Run(1f);
		// Coasting on plain road loses about 2 per second.
		Assert.Equal(coasting - 2f, Bike.current_speed, 1);
	}

	[Fact]
	public void FastRidingBoostsAndStoppingStands()
	{
		Ride();
		while (Bike.current_speed <= 75f && Time.time < 10f) Host.Step();
		Assert.True(Player.transform.position.x < Scenes.Straight);
		Assert.True(RiderAnimation.IsPlaying("boost_enter"));
		Run(0.52f);
		Assert.True(RiderAnimation.IsPlaying("boost"));
		Bike.speed_up_exit();
		Bike.apply_skid_break();
		while (Bike.current_speed > 75f) Host.Step();
		Assert.True(RiderAnimation.IsPlaying("boost_exit"));
		while (Bike.current_speed >= 0.25f) Host.Step();
		// One more step lets the stop animation start after the speed drops below 0.25.
		Host.Step();
		Assert.True(RiderAnimation.IsPlaying("stop_run"));
	}

	[Fact]
	public void CrashesSlowTheBikeAndStopTheLapCount()
	{
		Ride();
		Run(2f);
		Bike.colliding_with_safety_guard();
		Run(3f);
		Assert.InRange(Bike.current_speed, 7f, 10f);
		Bike.no_more_colliding_with_safety_guard();
		Assert.Equal(player_movement.state.alive, Bike.current_state);
		Assert.True(Bike.decrease_morespeed_or_not());

		Run(2f);
		// The method returns true exactly when the current speed is 70 or more.
		Assert.True(Bike.either_death_or_decrease_speed() == Bike.current_speed >= 70);
		Bike.death_happned();
		Run(2f);
		Assert.Equal(0f, Bike.current_speed);
		Bike.no_more_colliding_with_safety_guard();
		Assert.True(Bike.is_player_dead());
		// Once the bike is dead, moving onto waypoint 12 no longer advances the lap waypoint.
		int waypoint = Find<BikeAutoMove>().cur_wp;
		Player.transform.position = Find<BikeAutoMove>().waypoint_parent.transform.GetChild(12).position;
		Run(0.1f);
		Assert.Equal(waypoint, Find<BikeAutoMove>().cur_wp);

		// A hit from an opponent sets the speed directly, even to a negative value.
		Bike.set_speed_as_being_hit_by_opponent(-5);
		Assert.Equal(-5f, Bike.current_speed);
	}
}
