// The game's scenes, built in code as the engine would load them from its scene files. Art is
// blank placeholders; each script sits on the object that it drives, its fields set as the scene
// sets them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Race builds one opponent per name, in this order, so the array's length sets the field:
	/// eleven opponents plus the player, twelve racers in all.
	/// </summary>
	public static readonly string[] Riders = { "Anderson", "Jessy", "Aaron", "Clark", "Edward", "Hector", "Elliot", "Stark", "Peter", "Rock", "Sammy" };

	/// <summary>The length of the two straights and the radius of the two bends.</summary>
	public const float Straight = 200f, Radius = 65f;

	/// <summary>
	/// Maps each scene name to the method that builds it. MainMenu and Selection share Menu, and
	/// GamePlay plus GamePlay 1 to GamePlay 4 all share Race, so every track gets the same layout
	/// and differs only by scene name.
	/// </summary>
	public static void Register()
	{
		Host.Register("Splash", Splash);
		Host.Register("MainMenu", Menu);
		Host.Register("Selection", Menu);
		Host.Register("store", Store);
		Host.Register("GamePlay", Race);
		for (int i = 1; i <= 4; i++) Host.Register("GamePlay " + i, Race);
	}

	static void Splash()
	{
		Obj("SDKManager").AddComponent<SDKManager>();
		Fill(Obj("GameMusicSetter").AddComponent<GameMusicSetter>());
		Obj("splashManager").AddComponent<splashManager>();
	}

	/// <summary>
	/// Within this method, each script's explicit fields are set before its Fill call, because Fill
	/// only fills fields that are still null or empty arrays. The garage and track panels start
	/// inactive, and mainSceneHandler is filled last, once every panel it points to exists.
	/// </summary>
	static void Menu()
	{
		mainSceneHandler handler = Obj("mainSceneHandler").AddComponent<mainSceneHandler>();

		MainMenu menu = Obj("mainMenu").AddComponent<MainMenu>();
		// settingShow takes the Animation of a child that holds the two setting clips, each 0.5
		// seconds long.
		menu.settingShow = Anim(menu.transform, "settingAppearAnim", 0.5f, "settingHideAnim", 0.5f).GetComponent<Animation>();
		Fill(menu);
		// Fill made back an inactive object, as it does for every GameObject field, so it is
		// switched on again here; upgradesBtn below is switched on the same way.
		menu.back.SetActive(true);

		LodTrackSel tracks = Obj("lodtracksPanel", null, false).AddComponent<LodTrackSel>();
		tracks.LapsPanel = Obj("LapsPanel", tracks.transform);
		tracks.laps_plus = Btn("laps_plus", tracks.LapsPanel);
		tracks.laps_minus = Btn("laps_minus", tracks.LapsPanel);
		tracks.OppPanel = Obj("OppPanel", tracks.transform);
		tracks.opp_plus = Btn("opp_plus", tracks.OppPanel);
		tracks.opp_minus = Btn("opp_minus", tracks.OppPanel);
		tracks.diffPanel = Obj("diffPanel", tracks.transform);
		// The three difficulty buttons sit under diffPanel but are stored in no field of
		// LodTrackSel.
		Btn("easy", tracks.diffPanel);
		Btn("medium", tracks.diffPanel);
		Btn("hard", tracks.diffPanel);
		tracks.track1 = Obj("track1", tracks.transform);
		tracks.trackNext = Obj("trackNext", tracks.transform);
		Fill(tracks);

		playerSelection riders = Obj("garagePlayer", null, false).AddComponent<playerSelection>();
		// Outfit prices are 2000 and upgrade prices 1000; each of the XP, win and skill upgrades
		// gets a video counter of 1.
		riders.redTextPrice = riders.blackTextPrice = riders.BlueTextPrice = riders.GreyTExtPrice = 2000;
		riders.XpTextPrice = riders.winTextPrice = riders.skillTextPrice = 1000;
		riders.XpVideoCounter = riders.winVideoCounter = riders.SkillVideoCounter = 1;
		Fill(riders);
		riders.upgradesBtn.SetActive(true);

		BikeSelection bikes = Obj("garageBike", null, false).AddComponent<BikeSelection>();
		bikes.redTextPrice = bikes.blackTextPrice = bikes.BlueTextPrice = bikes.GreyTExtPrice = 2000;
		Fill(bikes);
		bikes.upgradesBtn.SetActive(true);

		GameObject garageObjs = Obj("garageObjs", null, false);
		Obj("garageBikeModel", garageObjs.transform).AddComponent<rotateBike>();

		LoginInfo login = Obj("LoginInfo").AddComponent<LoginInfo>();
		// profilePanel exists only once Fill(menu) above has run, so this line has to stay after
		// it.
		login.loginDlg = menu.profilePanel;
		Fill(login);

		handler.mainMenu = menu.gameObject;
		handler.lodtracksPanel = tracks.gameObject;
		handler.garagePlayer = riders.gameObject;
		handler.garageBike = bikes.gameObject;
		handler.askPanel = Obj("askPanel", null, false).AddComponent<askPanel>().gameObject;
		handler.garageObjs = garageObjs;
		Fill(handler);
	}

	static void Store()
	{
		Fill(Obj("StoreController").AddComponent<StoreController>());
	}

	static void Race()
	{
		// Each waypoint becomes a child of Waypoints in list order; several children share a name
		// (wp, s_l, l_l), so only their order tells them apart.
		GameObject track = Obj("Waypoints");
		foreach (KeyValuePair<string, Vector3> point in Waypoints()) Obj(point.Key, track.transform, true, point.Value);

		// Box takes two opposite corners: the grass runs from (-200, -1, -150) to (400, 0, 300), a
		// 600 by 1 by 450 box centred at (100, -0.5, 75).
		Box("grass", new Vector3(-200, -1, -150), new Vector3(400, 0, 300), "grass");
		// With Straight 200 and Radius 65, four road boxes cover the loop. The start straight
		// spans x -80..200 and z -15..15 around the z = 0 waypoints, and the left end spans x
		// -90..0 and z 15..145. The back straight spans x 0..200 and z 115..145 around z = 130,
		// and the right end spans x 200..290 and z -15..145.
		Box("road", new Vector3(-80, -0.5f, -15), new Vector3(Straight, 0.01f, 15), "road");
		Box("road", new Vector3(-Radius - 25, -0.5f, 15), new Vector3(0, 0.01f, 2 * Radius + 15), "road");
		Box("road", new Vector3(0, -0.5f, 2 * Radius - 15), new Vector3(Straight, 0.01f, 2 * Radius + 15), "road");
		Box("road", new Vector3(Straight, -0.5f, -15), new Vector3(Straight + Radius + 25, 0.01f, 2 * Radius + 15), "road");
		// The stones strip, x 50..150 and z 145..165, lies just past the back straight's outer
		// edge.
		Box("stones", new Vector3(50, -0.5f, 2 * Radius + 15), new Vector3(150, 0.01f, 2 * Radius + 35), "stones");
		// A thin trigger, 4 high and 40 wide, lies across the start line at x = 0.
		Box("finish", new Vector3(-1, 0, -20), new Vector3(1, 4, 20), "race_over_obj").isTrigger = true;

		// The player starts at x = -62, between the grid slots of opponents 5 and 6 (-60 and -68).
		// A yaw of 90 degrees turns its forward axis (0, 0, 1) to (1, 0, 0), along the start
		// straight.
		GameObject player = Obj("Player", null, true, new Vector3(-62, 0.01f, 0), "Player");
		player.transform.eulerAngles = new Vector3(0, 90, 0);
		CharacterController controller = player.AddComponent<CharacterController>();
		controller.center = new Vector3(0, 0.75f, 0);
		controller.size = new Vector3(2, 1.5f, 2);
		player.AddComponent<Rigidbody>();
		player_movement movement = player.AddComponent<player_movement>();
		// The movement script is built disabled; its limits are set before Fill so that Fill keeps
		// them.
		movement.enabled = false;
		movement.max_speed = 100;
		movement.max_acceleration = 30;
		movement.max_speed_at_grass = 20;
		movement.max_speed_at_stones = 30;
		movement.break_power = 40;
		movement.skid_break_intensity = 60;
		movement.max_turn_angle = 90;
		movement.bike = Obj("bike", player.transform);
		movement.animation_obj = Anim(player.transform, "slow_run", 1, "stop_run", 0.5f, "back_walk", 1, "back_walk2", 1, "boost_enter", 0.5f, "boost", 1, "boost_exit", 0.5f, "death", 1.5f);
		Fill(movement);
		BikeAutoMove autoMove = player.AddComponent<BikeAutoMove>();
		autoMove.waypoint_parent = track;
		Fill(player.AddComponent<regular_raycast>());
		Fill(player.AddComponent<playerCostume>());
		Obj("Camera").AddComponent<posTest>().target = player.transform;

		GameObject[] paths = new GameObject[Riders.Length];
		GameObject[] bikes = new GameObject[Riders.Length];
		for (int i = 0; i < Riders.Length; i++)
		{
			// Opponent i waits at x = -20 - 8i, from -20 for i = 0 to -100 for i = 10, inactive
			// and tagged Opponents; its hoMove follows the Waypoints object at speed 20.
			paths[i] = Obj(Riders[i], null, false, new Vector3(-20 - 8 * i, 0.01f, 0), "Opponents");
			hoMove mover = paths[i].AddComponent<hoMove>();
			mover.path = track;
			mover.speed = 20;
			paths[i].AddComponent<get_covered_waypoints>();
			paths[i].AddComponent<get_covered_laps>();
			set_bike_to_start_move grid = paths[i].AddComponent<set_bike_to_start_move>();
			// greater_this_this runs -4, -9, -14 and so on, down to -54 for i = 10.
			grid.greater_this_this = -4 - 5 * i;
			grid.in_negative_values = true;
			// Even-indexed bikes sit at local x +3 under their path object and odd-indexed ones at
			// -3.
			bikes[i] = Opponent(paths[i].transform, i % 2 == 0 ? 3 : -3);
		}
		// oppBikes is set before Fill(autoMove); otherwise Fill would fill the still-empty field
		// with twelve new objects.
		autoMove.oppBikes = paths;
		Fill(autoMove);

		PosCalculator places = Obj("PosCalculator").AddComponent<PosCalculator>();
		places.homove_obj = paths;
		places.player = player;
		Fill(places);
		start_moving starter = places.gameObject.AddComponent<start_moving>();
		starter.opponents_bikes = bikes;
		starter.position_handler = places.gameObject;
		set_positions_at_start startPlaces = places.gameObject.AddComponent<set_positions_at_start>();
		// all_bikes holds the twelve racers: the eleven opponent paths first and the player last.
		startPlaces.all_bikes = new List<GameObject>(paths) { player }.ToArray();
		Fill(startPlaces);

		GameObject stats = Obj("statPanel", null, false);
		bikersStandings standings = stats.AddComponent<bikersStandings>();
		standings.posCalc = places.gameObject;
		standings.startBtn = Btn("startBtn", stats);
		standings.startBtn.SetActive(false);
		// The standings table has ten rows, each with a name text, a best-time text and a flag
		// image as named children.
		standings.totalRacers = new GameObject[10];
		standings.nameText = new Text[10];
		standings.bestTimeText = new Text[10];
		standings.flagImg = new Image[10];
		for (int i = 0; i < 10; i++)
		{
			standings.totalRacers[i] = Obj("row " + i, stats.transform);
			standings.totalRacers[i].AddComponent<Image>();
			standings.nameText[i] = Obj("name", standings.totalRacers[i].transform).AddComponent<Text>();
			standings.bestTimeText[i] = Obj("bestTime", standings.totalRacers[i].transform).AddComponent<Text>();
			standings.flagImg[i] = Obj("flag", standings.totalRacers[i].transform).AddComponent<Image>();
		}
		standings.winnerText = Obj("winnerText", stats.transform, false);
		Obj("text", standings.winnerText.transform).AddComponent<Text>();
		Fill(standings);

		GameController controllerOfRace = Obj("GameController").AddComponent<GameController>();
		controllerOfRace.player = player;
		controllerOfRace.startMoving = starter;
		controllerOfRace.statPanel = stats;
		Fill(controllerOfRace);
	}

	/// <summary>A closed loop: the start straight along +x, a left bend, the back straight and a left bend home.</summary>
	public static List<KeyValuePair<string, Vector3>> Waypoints()
	{
		// Builds forty points in driving order. For each bend it adds ten straight points 20
		// apart, then ten arc points a tenth of a half turn apart. Bend 0 runs x 0..180 at z = 0,
		// then curves around (200, 65) from (200, 0) through (265, 65) to about (220, 127). Bend 1
		// runs x 200..20 at z = 130, then curves around (0, 65) from (0, 130) through (-65, 65) to
		// about (-20, 3).
		List<KeyValuePair<string, Vector3>> points = new List<KeyValuePair<string, Vector3>>();
		for (int bend = 0; bend < 2; bend++)
		{
			for (int i = 0; i < 10; i++)
				points.Add(new KeyValuePair<string, Vector3>("wp", bend == 0 ? new Vector3(i * 20, 0.01f, 0) : new Vector3(Straight - i * 20, 0.01f, 2 * Radius)));
			for (int i = 0; i < 10; i++)
			{
				double a = Math.PI * (bend == 0 ? -0.5 + i / 10.0 : 0.5 + i / 10.0);
				float cx = bend == 0 ? Straight : 0;
				// The first arc point is named wp like the straight points, the middle two (i = 4
				// and 5) s_l, and the rest l_l.
				string name = i == 0 ? "wp" : i == 4 || i == 5 ? "s_l" : "l_l";
				points.Add(new KeyValuePair<string, Vector3>(name, new Vector3(cx + Radius * (float)Math.Cos(a), 0.01f, Radius + Radius * (float)Math.Sin(a))));
			}
		}
		return points;
	}

	/// <summary>
	/// Builds an opponent's bike under its path object, with the driving script and the box
	/// collider both disabled. Fill leaves the one-entry Vector2 range arrays as set, because it
	/// only creates values for fields that hold engine objects.
	/// </summary>
	static GameObject Opponent(Transform path, float lane)
	{
		GameObject bike = Obj("Bike", path, true, new Vector3(lane, 0, 0));
		Show_turning_heavy ai = bike.AddComponent<Show_turning_heavy>();
		ai.enabled = false;
		ai.random_speed = new[] { new Vector2(30, 40) };
		ai.random_acc = new[] { new Vector2(4, 6) };
		ai.random_sharp_speed = new[] { new Vector2(20, 25) };
		ai.random_sharp_de_acc = new[] { new Vector2(10, 15) };
		ai.random_light_speed = new[] { new Vector2(25, 30) };
		ai.random_light_acc = new[] { new Vector2(8, 10) };
		ai.random_error = new[] { new Vector2(0, 1) };
		ai.anim_obj = Anim(bike.transform, "start_run", 1, "slow_run", 1, "back_to_bike", 2);
		Fill(ai);
		BoxCollider box = bike.AddComponent<BoxCollider>();
		box.center = new Vector3(0, 0.75f, 0);
		box.size = new Vector3(2, 1.5f, 2);
		box.enabled = false;
		bike.AddComponent<Rigidbody>();
		bike.AddComponent<enemy_colission_detection>();
		Obj("bike_crb", bike.transform).AddComponent<Renderer>();
		Obj("biker-v3", bike.transform).AddComponent<Renderer>();
		Fill(bike.AddComponent<Select_texture>());
		showHeadInfo info = Obj("displayInfo", bike.transform).AddComponent<showHeadInfo>();
		Fill(info);
		// Fill gave placeText an active object, as it does for every component field, so it is
		// hidden here.
		info.placeText.gameObject.SetActive(false);
		return bike;
	}

	public static GameObject Obj(string name, Transform parent = null, bool active = true, Vector3 position = default(Vector3), string tag = null)
	{
		// The position is local to parent, or world position when there is none; the tag is set
		// only when one is given, and the active state is applied last.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = position;
		if (tag != null) go.tag = tag;
		go.SetActive(active);
		return go;
	}

	static GameObject Btn(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent.transform);
		go.AddComponent<Button>();
		return go;
	}

	static BoxCollider Box(string name, Vector3 min, Vector3 max, string tag)
	{
		// Centres the box between the two corners and sizes it by their difference, so min has to
		// be the smaller corner on every axis for the size to come out positive.
		BoxCollider box = Obj(name, null, true, (min + max) / 2f, tag).AddComponent<BoxCollider>();
		box.size = max - min;
		return box;
	}

	/// <summary>An object with an Animation that holds the named clips of the given lengths.</summary>
	static GameObject Anim(Transform parent, params object[] clips)
	{
		// Clips come as name and length pairs, as in ("start_run", 1, "slow_run", 1);
		// Convert.ToSingle accepts lengths given as int or float. The child is always named rider.
		GameObject go = Obj("rider", parent);
		Animation animation = go.AddComponent<Animation>();
		for (int i = 0; i < clips.Length; i += 2)
			animation.AddClip(new AnimationClip { length = Convert.ToSingle(clips[i + 1]) }, (string)clips[i]);
		return go;
	}

	/// <summary>
	/// Fills the script's unset public fields with placeholders named after them, under its object:
	/// closed panels for GameObjects, widgets (with a parent, as buttons hold their labels) for
	/// components, blank art, and twelve of each for arrays.
	/// </summary>
	public static T Fill<T>(T script) where T : Component
	{
		// Only public instance fields are examined. A field is skipped when it already holds a
		// value, unless that value is an empty array; a field whose type Placeholder returns null
		// for, such as int, string or Vector2, stays as it is.
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value = field.GetValue(script);
			if (value != null && !(value is Array && ((Array)value).Length == 0)) continue;
			object placeholder = Placeholder(field.FieldType, field.Name, script.transform);
			if (placeholder != null) field.SetValue(script, placeholder);
		}
		return script;
	}

	static object Placeholder(Type type, string name, Transform parent)
	{
		// Array entries are named after the field with an index, bikerText 0 to bikerText 11. An
		// array whose element type is not an engine object gets null and stays unset.
		if (type.IsArray)
		{
			Type element = type.GetElementType();
			if (!typeof(UnityEngine.Object).IsAssignableFrom(element)) return null;
			Array array = Array.CreateInstance(element, 12);
			for (int i = 0; i < array.Length; i++) array.SetValue(Placeholder(element, name + " " + i, parent), i);
			return array;
		}
		if (type == typeof(GameObject)) return Obj(name, parent, false);
		// A component's object is given the field's name and sits inside a second object named
		// after the field plus holder. Other engine objects, such as textures, are created with
		// their parameterless constructor and named after the field.
		if (typeof(Component).IsAssignableFrom(type)) return Obj(name, Obj(name + " holder", parent).transform).AddComponent(type);
		if (typeof(UnityEngine.Object).IsAssignableFrom(type))
		{
			UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance(type);
			art.name = name;
			return art;
		}
		return null;
	}
}
