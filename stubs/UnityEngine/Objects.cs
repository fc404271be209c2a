// Engine stand-in: objects, components, scripts and transforms, with the engine's life cycle
// (Awake, OnEnable, Start, Update, FixedUpdate, OnDisable) driven by Host. Not the engine itself;
// see README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";
		static int lastId;
		readonly int id = ++lastId;

		public virtual string name { get { return objName; } set { objName = value; } }

		internal virtual bool IsDead { get { return destroyed; } }

		static bool Dead(Object o) { return o is null || o.IsDead; }

		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Returns the bare name in this stub, unlike Unity, which adds the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }
		public int GetInstanceID() { return id; }

		/// <summary>
		/// Destroy acts at once in this stub, unlike Unity, which destroys the object only after
		/// the current Update loop.
		/// </summary>
		public static void Destroy(Object o) { DestroyImmediate(o); }

		/// <summary>
		/// No script receives OnDestroy here, unlike Unity, which sends it to each script it
		/// destroys.
		/// </summary>
		public static void DestroyImmediate(Object o)
		{
			if (o is GameObject) ((GameObject)o).Kill();
			else if (o is Component && !o.destroyed)
			{
				Component c = (Component)o;
				if (c is Behaviour && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy) Host.Message(c, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;

		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws for a tag that
		/// is not defined.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy && !Host.building) Host.Propagate(this, activeInHierarchy);
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (activeInHierarchy && !Host.building) Host.Wake(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T) return (T)(object)c;
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components)
				if (c is T) found.Add((T)(object)c);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, found);
		}

		/// <summary>Finds an active object by name.</summary>
		public static GameObject Find(string name)
		{
			// Only whole names match in this stub, unlike Unity, which also reads a name
			// containing slashes as a path through the hierarchy.
			foreach (GameObject go in Host.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		/// <summary>Calls the named method on every script of this object, with the value when it takes one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && Host.Message(c, methodName, value)) received = true;
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal void Kill()
		{
			if (destroyed) return;
			if (activeInHierarchy) Host.Propagate(this, false);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill();
			destroyed = true;
			if (transform.parent != null) transform.parent.children.Remove(transform);
			Host.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject == null ? base.name : gameObject.name; } set { if (gameObject == null) base.name = value; else gameObject.name = value; } }

		internal override bool IsDead { get { return destroyed || gameObject is null || gameObject.destroyed; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled) return;
				isEnabled = value;
				if (gameObject is object && gameObject.activeInHierarchy && !Host.building && awoken)
					Host.Message(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal class Timer
		{
			internal string method;
			internal float due, rate;
		}

		internal readonly List<Timer> timers = new List<Timer>();
		internal readonly List<IEnumerator> routines = new List<IEnumerator>();

		public void Invoke(string methodName, float time)
		{
			timers.Add(new Timer { method = methodName, due = Time.time + time, rate = -1f });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			timers.Add(new Timer { method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName) { timers.RemoveAll(t => t.method == methodName); }
		public void CancelInvoke() { timers.Clear(); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (Host.Advance(routine)) routines.Add(routine);
			return new Coroutine();
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine { }

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds, until = float.NaN;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Rotation local = Rotation.identity;

		public Vector3 localPosition { get; set; }

		public Vector3 localEulerAngles
		{
			get { return local.ToEuler(); }
			set { local = Rotation.FromEuler(value); }
		}

		internal Rotation rotation { get { return parentTransform == null ? local : parentTransform.rotation * local; } }

		public Vector3 eulerAngles
		{
			get { return rotation.ToEuler(); }
			set { local = parentTransform == null ? Rotation.FromEuler(value) : parentTransform.rotation.Inverse() * Rotation.FromEuler(value); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : parentTransform.rotation.Inverse() * (value - parentTransform.position); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>Turns the object by the given Euler angles about its own axes.</summary>
		public void Rotate(Vector3 eulers) { local = local * Rotation.FromEuler(eulers); }

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position;
			Rotation rot = rotation;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				local = p == null ? rot : p.rotation.Inverse() * rot;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Finds a direct child by name, inactive ones too.</summary>
		public Transform Find(string n)
		{
			// Only direct children match, by whole name, unlike Unity, which also takes a
			// slash-separated path to a deeper child.
			foreach (Transform t in children)
				if (t.name == n) return t;
			return null;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public enum KeyCode { None = 0, Escape = 27 }
	public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}
}
