// Engine stand-in: the static engine services (time, input, scenes, saved settings, log, random
// numbers) and Host, the small host-facing part that the example and the tests drive: it registers
// scene builders, loads scenes, runs frames of 0.02 s and sets the input. Not the engine itself;
// see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Host
	{
		public const float Frame = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static bool building;
		internal static string pendingLevel;
		internal static HashSet<KeyCode> released = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

		/// <summary>Where the game's log, opened addresses and activity calls are written.</summary>
		public static TextWriter Out = Console.Out;

		/// <summary>Set once the game has called Application.Quit.</summary>
		public static bool Quit { get; internal set; }

		/// <summary>The saved settings as they stand, each kept as the int, float or string it was set as.</summary>
		public static IReadOnlyDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

		/// <summary>Registers a builder that creates a scene's objects under the scene's name.</summary>
		public static void Register(string scene, Action builder) { scenes[scene] = builder; }

		/// <summary>Clears every object, setting, input and clock, as at a new start of the game.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) go.Kill();
			objects.Clear();
			touching.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1f;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Input.axes.Clear();
			Input.acceleration = Vector3.zero;
			released.Clear();
			keysUp.Clear();
			Random.rng = new System.Random(1);
			AudioListener.volume = 1f;
			Application.loadedLevelName = "";
			pendingLevel = null;
			Quit = false;
		}

		/// <summary>Loads a scene at once: unloads all but the kept objects, then builds and wakes the new ones.</summary>
		public static void Load(string scene)
		{
			Action builder;
			if (!scenes.TryGetValue(scene, out builder))
			{
				Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.keep && go.transform.parent == null) go.Kill();
			Application.loadedLevelName = scene;
			Out.WriteLine("[scene] " + scene);
			Build(builder);
		}

		/// <summary>Runs a builder as a scene is loaded: every object wakes only after all fields are set.</summary>
		public static void Build(Action builder)
		{
			int first = objects.Count;
			building = true;
			try { builder(); }
			finally { building = false; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) Wake(c);
		}

		/// <summary>Runs one frame: Start, Update, timers and coroutines, animations, FixedUpdate and contacts, then a pending scene load.</summary>
		public static void Step()
		{
			if (Quit) return;
			keysUp = released;
			released = new HashSet<KeyCode>();
			Time.deltaTime = Frame * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (Behaviour b in Live())
				if (!b.started && b is MonoBehaviour)
				{
					b.started = true;
					Message(b, "Start");
				}
			foreach (Behaviour b in Live()) if (b.started) Message(b, "Update");
			foreach (Behaviour b in Live())
			{
				MonoBehaviour m = b as MonoBehaviour;
				if (m == null) continue;
				foreach (MonoBehaviour.Timer t in m.timers.ToArray())
					if (t.due <= Time.time + 1e-4f && m.timers.Contains(t) && !m.IsDead)
					{
						if (t.rate < 0) m.timers.Remove(t); else t.due += t.rate;
						Message(m, t.method);
					}
				foreach (IEnumerator r in m.routines.ToArray())
					if (!m.IsDead && !Advance(r)) m.routines.Remove(r);
			}
			foreach (Behaviour b in Live())
				if (b is Animation) ((Animation)b).Advance(Time.deltaTime);
			if (Time.timeScale > 0f)
			{
				foreach (Behaviour b in Live()) if (b.started) Message(b, "FixedUpdate");
				Contacts();
			}
			keysUp.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		/// <summary>Runs frames for the given number of seconds of real time.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / Frame);
			for (int i = 0; i < frames && !Quit; i++) Step();
		}

		public static void ReleaseKey(KeyCode key) { released.Add(key); }
		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }
		public static void SetTilt(float x) { Input.acceleration = new Vector3(x, 0f, 0f); }

		/// <summary>The first script of the type in the loaded scene, inactive objects included.</summary>
		public static T Find<T>() where T : Component { return (T)Find(typeof(T)); }

		public static Component Find(Type type)
		{
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		static List<Behaviour> Live()
		{
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Behaviour && ((Behaviour)c).enabled && ((Behaviour)c).awoken) live.Add((Behaviour)c);
			return live;
		}

		internal static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.awoken || c.IsDead) return;
			b.awoken = true;
			Message(b, "Awake");
			if (!c.IsDead && b.enabled && c.gameObject.activeInHierarchy) Message(b, "OnEnable");
		}

		/// <summary>Sends OnEnable (waking first) or OnDisable down a hierarchy whose activity changed.</summary>
		internal static void Propagate(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null || c.IsDead) continue;
				if (nowActive && !b.awoken) Wake(b);
				else if (b.enabled && b.awoken) Message(b, nowActive ? "OnEnable" : "OnDisable");
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Propagate(child.gameObject, nowActive);
		}

		/// <summary>Calls a script's method by name, private ones too; false when it has none.</summary>
		internal static bool Message(Component target, string name, object value = null)
		{
			MethodInfo[] found;
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1) list.Add(m);
				methods[(type, name)] = found = list.ToArray();
			}
			if (found.Length == 0) return false;
			MethodInfo method = Array.Find(found, m => m.GetParameters().Length == (value == null ? 0 : 1)) ?? found[0];
			object result;
			try
			{
				result = method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator && target is MonoBehaviour) ((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
			return true;
		}

		/// <summary>Moves a coroutine on when what it waits for is done; false once it has ended.</summary>
		internal static bool Advance(IEnumerator routine)
		{
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			if (wait != null)
			{
				if (float.IsNaN(wait.until)) wait.until = Time.time + wait.seconds;
				if (Time.time + 1e-4f < wait.until) return true;
			}
			if (!routine.MoveNext()) return false;
			wait = routine.Current as WaitForSeconds;
			if (wait != null) wait.until = Time.time + wait.seconds;
			return true;
		}

		/// <summary>Sends OnTriggerEnter or OnCollisionEnter to both sides of each pair of colliders that began to overlap.</summary>
		static void Contacts()
		{
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Send(a.gameObject, "OnCollisionEnter", new Collision(b));
						Send(b.gameObject, "OnCollisionEnter", new Collision(a));
					}
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		/// <summary>The enabled colliders of the active objects.</summary>
		internal static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled) all.Add((Collider)c);
			return all;
		}

		static void Send(GameObject go, string name, object value)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) Message(c, name, value);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float time { get; internal set; }
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration { get; internal set; }
		public static bool GetKeyUp(KeyCode key) { return Host.keysUp.Contains(key); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>Loads the named scene at the end of this frame.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void OpenURL(string url) { Host.Out.WriteLine("[url] " + url); }

		public static void Quit()
		{
			Host.Out.WriteLine("[quit]");
			Host.Quit = true;
		}
	}

	/// <summary>Saved settings, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Out.WriteLine(message); }
		public static void LogError(object message) { Host.Out.WriteLine("[error] " + message); }
	}

	/// <summary>Random numbers from a fixed seed, so that runs repeat.</summary>
	public static class Random
	{
		internal static System.Random rng = new System.Random(1);

		/// <summary>An int from min up to but not including max.</summary>
		public static int Range(int min, int max) { return max > min ? min + rng.Next(max - min) : min; }

		/// <summary>A float from min to max, both included.</summary>
		public static float Range(float min, float max) { return min + (float)(rng.Next(1000001) / 1000000.0) * (max - min); }
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	/// <summary>Maps the public fields of an object to JSON and back.</summary>
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}
}
