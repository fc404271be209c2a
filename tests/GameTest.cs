using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game on the engine stand-in, with the example's scenes, no saved settings
/// and the scripts' statics as at a first start.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Host.Reset();
		Host.Out = log;
		mainSceneHandler.isLodtracksShow = mainSceneHandler.fromGarage = false;
		PosCalculator.playerPos = 0;
		Show_turning_heavy.set_2_fast_biker = 0;
		player_movement.isbreak = player_movement.once = false;
		knock_out_markers.reset();
		Scenes.Register();
	}

	public void Dispose()
	{
		Host.Reset();
		Host.Out = Console.Out;
	}

	protected string Log { get { return log.ToString(); } }

	protected static T Find<T>() where T : Component { return Host.Find<T>(); }

	protected static void Run(float seconds) { Host.Run(seconds); }

	/// <summary>From the splash to the menu, with the profile loaded.</summary>
	protected static void ToMenu()
	{
		Host.Load("Splash");
		Host.Run(3.2f);
	}

	protected static void Load(string scene)
	{
		Host.Load(scene);
		Host.Step();
	}

	protected static void Press(KeyCode key)
	{
		Host.ReleaseKey(key);
		Host.Step();
	}

	/// <summary>A race on the first track, with the mode, field and laps that the track screen stores.</summary>
	protected static void Race(string mode, int opponents, int laps = 1)
	{
		PlayerPrefs.SetString("ModeSel", mode);
		PlayerPrefs.SetInt("Opponents", opponents);
		PlayerPrefs.SetInt("Laps", laps);
		PlayerPrefs.SetString("playerNamee", "Rider");
		Load("GamePlay");
	}

	/// <summary>The start button, then the countdown.</summary>
	protected static void StartRace()
	{
		Find<bikersStandings>().startBtnFtn();
		Host.Run(3.1f);
	}

	protected static GameObject Player { get { return Find<BikeAutoMove>().gameObject; } }

	/// <summary>Takes the player past every waypoint of the track once, a frame at each.</summary>
	protected static void Lap()
	{
		Transform track = Find<BikeAutoMove>().waypoint_parent.transform;
		for (int i = 0; i < track.childCount; i++)
		{
			Player.transform.position = track.GetChild(i).position;
			Host.Step();
		}
	}

	protected static GameObject Rider(string name)
	{
		foreach (GameObject path in Find<PosCalculator>().homove_obj)
			if (path.name == name) return path;
		return null;
	}
}
