// Stand-in for the Unity engine (not Unity's code): the frame loop and the engine's services that
// the scripts call. The host (the example or a test) lays out the scene, then calls Engine.Step.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Seconds of one frame; every frame is also one physics step.</summary>
		public static float frameTime = 0.02f;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Behaviour> behaviours = new List<Behaviour>();
		internal static List<Routine> routines = new List<Routine>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double until; }

		/// <summary>Empties the scene: its objects, scripts and coroutines are gone.</summary>
		public static void Clear()
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects = new List<GameObject>();
			behaviours = new List<Behaviour>();
			routines = new List<Routine>();
		}

		/// <summary>The key is down during the next frame.</summary>
		public static void Press(KeyCode key) { pressed.Add(key); }

		public static void RunSeconds(float seconds) { Step((int)System.Math.Round(seconds / frameTime)); }

		public static void Step(int frames = 1)
		{
			for (int f = 0; f < frames; f++)
			{
				down.Clear();
				down.UnionWith(pressed);
				pressed.Clear();
				StartNew();
				Time.deltaTime = frameTime * Time.timeScale;
				Time.now += Time.deltaTime;
				// FixedUpdate runs exactly once per frame here, unlike Unity, which runs it on its
				// own fixed timestep, zero or more times per frame.
				Call("FixedUpdate");
				Call("Update");
				foreach (Routine r in routines.ToArray())
				{
					if (!routines.Contains(r)) continue;
					if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
					else if (Time.now >= r.until) Advance(r);
				}
				Call("LateUpdate");
			}
		}

		internal static bool IsDown(KeyCode key) { return down.Contains(key); }

		/// <summary>Awake for every newly active script, all of them before any Start; then Start for the enabled ones.</summary>
		static void StartNew()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (Behaviour b in behaviours.ToArray())
					if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = again = true; Invoke(b, "Awake"); }
				if (again) continue;
				foreach (Behaviour b in behaviours.ToArray())
					if (!b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = again = true; Invoke(b, "Start"); }
			}
		}

		static void Call(string message)
		{
			foreach (Behaviour b in behaviours.ToArray())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Invoke(b, message);
		}

		static void Invoke(Behaviour b, string message)
		{
			MethodInfo m = Method(b.GetType(), message);
			if (m != null && m.GetParameters().Length == 0) m.Invoke(b, null);
		}

		internal static MethodInfo Method(System.Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		/// <summary>Runs the coroutine to its next yield; a WaitForSeconds holds it for that much scaled time.</summary>
		internal static void Run(Routine r)
		{
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = Time.now + (wait != null ? wait.seconds : 0);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		internal static double now;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.IsDown(key); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live only in this dictionary for the process, unlike Unity, which saves them on
		/// the device across runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";

		public static void LoadLevel(int index) { Load(index, "scene " + index); }
		public static void LoadLevel(string name) { Load(-1, name); }

		/// <summary>
		/// The scene is only emptied, at once, and no objects of the named scene are built, unlike
		/// Unity, which loads the scene at the end of the frame.
		/// </summary>
		static void Load(int index, string name)
		{
			Debug.Log("loading " + name);
			Engine.Clear();
			loadedLevel = index;
			loadedLevelName = name;
		}

		/// <summary>
		/// Only prints the URL, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("open URL: " + url); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("vibrate"); }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}
}
