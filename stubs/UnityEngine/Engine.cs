// Stand-in for the Unity engine (UnityEngine): the player loop, scene loading, Time, Application,
// PlayerPrefs (kept in memory), Debug and the attributes the scripts carry. Engine.Frame is the
// stand-in's own call: the host program runs the frames with it, as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public float repeat = -1f;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static double clock;
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		/// <summary>Scenes finished loading so far; the host builds a scene's objects when it grows.</summary>
		public static int Loads { get; private set; }

		/// <summary>Marks an object and its children as a prefab: not a scene object, it neither wakes nor
		/// updates, and serves only as the original of Instantiate.</summary>
		public static void Prefab(GameObject go)
		{
			go.prefab = true;
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
		}

		/// <summary>One frame: advances Time by the seconds times timeScale, wakes and starts what is
		/// new, runs every Update, then the due Invokes and coroutines, then a pending level load.</summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			WakeAndStart();
			foreach (MonoBehaviour m in behaviours.ToArray())
				if (m.started && Running(m)) Call(m, "Update");
			foreach (Timer t in timers.ToArray())
			{
				if (t.due > clock || !timers.Contains(t)) continue;
				if (t.owner.destroyed) { timers.Remove(t); continue; }
				if (t.routine != null) { timers.Remove(t); Step(t); continue; }
				if (t.repeat < 0f) timers.Remove(t);
				else t.due += Math.Max(t.repeat, 0.0001f);
				Call(t.owner, t.method);
			}
			if (Application.pendingLevel != null) FinishLoad();
		}

		static bool Live(MonoBehaviour m) { return !m.destroyed && !m.gameObject.prefab && m.gameObject.activeInHierarchy; }
		static bool Running(MonoBehaviour m) { return Live(m) && m.enabled; }

		static void WakeAndStart()
		{
			bool started = true;
			while (started)
			{
				started = false;
				foreach (MonoBehaviour m in behaviours.ToArray())
					if (!m.awoken && Live(m)) Wake(m);
				foreach (MonoBehaviour m in behaviours.ToArray())
					if (m.awoken && !m.started && Running(m)) { m.started = started = true; Call(m, "Start"); }
			}
			behaviours.RemoveAll(m => m.destroyed);
		}

		static void Wake(MonoBehaviour m)
		{
			m.awoken = true;
			Call(m, "Awake");
			if (m.enabled && Live(m)) Call(m, "OnEnable");
		}

		internal static void Activated(GameObject go)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			Collect(go, list);
			foreach (MonoBehaviour m in list)
			{
				if (!m.awoken) { if (Live(m)) Wake(m); }
				else if (Running(m)) Call(m, "OnEnable");
			}
		}

		internal static void Deactivated(GameObject go)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			Collect(go, list);
			foreach (MonoBehaviour m in list)
			{
				timers.RemoveAll(t => t.owner == (object)m && t.routine != null);
				if (m.awoken && m.enabled) Call(m, "OnDisable");
			}
		}

		// The scripts of an object and of its children that are active with it.
		static void Collect(GameObject go, List<MonoBehaviour> list)
		{
			if (go.prefab) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour m && !m.destroyed) list.Add(m);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.active) Collect(child.gameObject, list);
		}

		static void FinishLoad()
		{
			Application.loadedLevelName = Application.pendingLevel;
			Application.pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keep) Object.Destroy(go);
			timers.RemoveAll(t => t.owner.destroyed);
			behaviours.RemoveAll(m => m.destroyed);
			Loads++;
		}

		internal static void Schedule(MonoBehaviour owner, string method, float delay, float repeat)
		{
			timers.Add(new Timer { owner = owner, method = method, due = clock + delay, repeat = repeat });
		}

		// Runs a coroutine to its next yield and schedules the rest.
		internal static void Step(Timer t)
		{
			if (!t.routine.MoveNext()) return;
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.due = clock + (wait != null ? wait.seconds : 0f);
			timers.Add(t);
		}

		internal static MethodInfo Find(Type type, string name, bool withValue)
		{
			if (methods.TryGetValue((type, name, withValue), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= (withValue ? 1 : 0)) { found = m; break; }
			return methods[(type, name, withValue)] = found;
		}

		internal static object Call(MonoBehaviour m, string name) { return Call(m, Find(m.GetType(), name, false), null); }

		internal static object Call(Component target, MethodInfo method, object[] args)
		{
			if (method == null) return null;
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		// Points a cloned component's references to objects inside the cloned tree at their clones.
		internal static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out Object clone)) f.SetValue(c, clone);
					else if (value is Object[] array && f.FieldType.IsArray)
					{
						Array copy = Array.CreateInstance(f.FieldType.GetElementType(), array.Length);
						for (int i = 0; i < array.Length; i++)
							copy.SetValue(array[i] != null && map.TryGetValue(array[i], out Object item) ? item : array[i], i);
						f.SetValue(c, copy);
					}
				}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.clock; } }
		public static float timeScale = 1f;
	}

	public static class Application
	{
		internal static string pendingLevel;
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Ends the scene at the end of the running frame (or of the next, between frames):
		/// every object not kept by DontDestroyOnLoad is destroyed.</summary>
		public static void LoadLevel(string name) { pendingLevel = name; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		/// <summary>What the scripts logged, oldest first.</summary>
		public static readonly List<string> Lines = new List<string>();

		public static void Log(object message) { Lines.Add("" + message); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
