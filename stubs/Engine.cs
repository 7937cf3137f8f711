// Stand-in for the game engine itself: the host's side of it (Engine, the frame loop) and the
// engine services that src/ calls: time, input, screen, saves, levels, GUI labels, logging.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What a host (the example, a test) calls to build scenes and run frames.</summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<(Object obj, double at)> destroys = new List<(Object, double)>();
		internal static int? pendingLevel;
		internal static long frame;

		/// <summary>An empty scene, no prefabs or builders, nothing saved or recorded, time and level back to their start.</summary>
		public static void Reset()
		{
			objects.Clear(); coroutines.Clear(); destroys.Clear(); Scenes.Clear();
			Physics.contacts.Clear(); Physics.triggers.Clear();
			pendingLevel = null; frame = 0;
			PlayerPrefs.values.Clear();
			Time.time = 0; Time.timeScale = 1; Time.deltaTime = 0;
			Application.loadedLevel = 0; Application.quitRequested = false; Application.openedURL = null;
			Input.SetTouches(); Input.buttons.Clear();
			GUI.labels.Clear(); GUI.skin = null;
			AudioSource.played.Clear();
			Screen.width = 800; Screen.height = 480;
			Random.source = new System.Random(0);
		}

		/// <summary>A GameObject kept out of the scene, as an asset is: Instantiate makes live copies of it.</summary>
		public static GameObject Prefab(string name) => new GameObject(name) { isPrefab = true };

		/// <summary>Frames until that much unscaled time has passed.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) Step();
		}

		/// <summary>One frame: Start, the fixed step and physics, Update, coroutines, animation, LateUpdate, OnGUI, destroys, a pending level load.</summary>
		public static void Step()
		{
			frame++;
			foreach (var b in Behaviours().Where(b => b.enabled && !b.started).ToList())
			{
				b.started = true;
				Send(b, "Start");
			}
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			if (Time.timeScale > 0)
			{
				Call("FixedUpdate");
				Physics.Simulate(Time.deltaTime);
			}
			Call("Update");
			foreach (var c in coroutines.ToList())
				if (c.owner.IsDead || (c.frame < frame && Time.time >= c.until - 1e-6 && !Resume(c))) coroutines.Remove(c);
			foreach (var a in Live<Animation>().Where(a => a.enabled).ToList())
				a.Advance(Time.deltaTime);
			Call("LateUpdate");
			GUI.labels.Clear();
			Call("OnGUI");
			foreach (var d in destroys.Where(d => d.at <= Time.time + 1e-6).ToList())
			{
				destroys.Remove(d);
				if (d.obj is GameObject g) g.MarkDestroyed();
				else d.obj.destroyed = true;
			}
			objects.RemoveAll(o => o.destroyed);
			coroutines.RemoveAll(c => c.owner.IsDead);
			if (pendingLevel is int level)
			{
				pendingLevel = null;
				foreach (var o in Live().ToList()) o.MarkDestroyed();
				objects.RemoveAll(o => o.destroyed);
				coroutines.Clear();
				destroys.Clear();
				Application.loadedLevel = level;
				if (Scenes.TryGetValue(level, out var build)) build();
			}
			Input.Age();
		}

		internal static IEnumerable<GameObject> Live() => objects.Where(o => o.IsLive);
		/// <summary>The components of a type on live objects, those destroyed left out.</summary>
		internal static IEnumerable<T> Live<T>() where T : Component => Live().SelectMany(o => o.components).OfType<T>().Where(c => !c.IsDead);
		static IEnumerable<MonoBehaviour> Behaviours() => Live<MonoBehaviour>();

		static void Call(string message)
		{
			foreach (var b in Behaviours().ToList())
				if (b.enabled && !b.IsDead) Send(b, message);
		}

		/// <summary>Calls a message by name on the script's class, public or not; one that returns IEnumerator starts as a coroutine.</summary>
		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = null;
			for (var t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (m == null) return;
			var result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
			if (result is IEnumerator routine) b.StartCoroutine(routine);
		}

		/// <summary>Sends a message to every script on an object.</summary>
		internal static void SendAll(GameObject o, string message, object arg)
		{
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
				if (!b.IsDead) Send(b, message, arg);
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
		internal static bool Resume(Coroutine c)
		{
			if (!c.routine.MoveNext()) return false;
			c.frame = frame;
			c.until = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			return true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		internal static double time;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; }
		public TouchPhase phase { get; internal set; }
		public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
	}

	public static class Input
	{
		static Touch[] touches = new Touch[0];
		internal static HashSet<string> buttons = new HashSet<string>();
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);

		/// <summary>Host: the touches of the frames to come (none with no arguments).</summary>
		public static void SetTouches(params Touch[] current) => touches = current.ToArray();
		/// <summary>Host: holds a button down or lets it go.</summary>
		public static void SetButton(string buttonName, bool down)
		{
			if (down) buttons.Add(buttonName); else buttons.Remove(buttonName);
		}

		/// <summary>A touch that stays turns from Began to Stationary after its first frame.</summary>
		internal static void Age()
		{
			for (int i = 0; i < touches.Length; i++)
				if (touches[i].phase == TouchPhase.Began) touches[i].phase = TouchPhase.Stationary;
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	/// <summary>Saved values, kept in memory.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key) => values.TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void DeleteKey(string key) => values.Remove(key);
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>Host: set once Quit was called.</summary>
		public static bool quitRequested { get; internal set; }
		/// <summary>Host: the last address OpenURL was given.</summary>
		public static string openedURL { get; internal set; }

		/// <summary>Loads the scene at the end of this frame.</summary>
		public static void LoadLevel(int index)
		{
			Console.WriteLine("LoadLevel " + index);
			Engine.pendingLevel = index;
		}
		public static void Quit()
		{
			Console.WriteLine("Quit");
			quitRequested = true;
		}
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
			openedURL = url;
		}
	}

	public class GUISkin : Object { }

	public static class GUI
	{
		/// <summary>Host: the texts drawn in the last OnGUI pass.</summary>
		public static List<string> labels = new List<string>();
		public static GUISkin skin { get; set; }
		public static void Label(Rect position, string text) => labels.Add(text);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
