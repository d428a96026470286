// A plain stand-in for the Unity engine: the player loop that the host drives, time, screen, input and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(GameObject obj, float time)> destroys = new List<(GameObject, float)>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string loading;
		internal static int frame;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float time)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
		static readonly HashSet<Behaviour> started = new HashSet<Behaviour>();

		// What the last frame drew, a line each: kind, name or text, x, y, width, height.
		public static readonly List<string> screen = new List<string>();
		public static bool quit;

		// The program's start: no scene yet, time at zero, and the PlayerPrefs that the last run saved.
		public static void Boot()
		{
			Unload();
			started.Clear();
			scenes.Clear();
			screen.Clear();
			frame = 0;
			loading = null;
			quit = false;
			PlayerPrefs.Load();
		}

		public static void Register(string scene, Action build) => scenes[scene] = build;

		// The host's input: each tap, drag or key is one frame.
		public static void Tap(float x, float y)
		{
			GUI.tap = new Vector2(x, y);
			Drag(x, y, 0, 0);
		}

		public static void Drag(float x, float y, float dx, float dy)
		{
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.delta = new Vector2(dx, dy);
			Input.down = true;
			Frame();
		}

		public static void Escape()
		{
			Input.escape = true;
			Frame();
		}

		public static void Wait(float seconds)
		{
			for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0 && !quit; n--)
				Frame();
		}

		public static void Frame()
		{
			frame++;
			Each("Start");
			Each("Update");
			foreach (var co in coroutines.ToArray())
				if (co.time <= Time.time)
				{
					coroutines.Remove(co);
					if (co.owner)
						Resume(co.owner, co.routine);
				}
			GUI.Begin();
			Each("OnGUI");
			foreach (var d in destroys.ToArray())
				if (d.time <= Time.time)
				{
					destroys.Remove(d);
					Kill(d.obj);
				}
			if (loading != null)
			{
				Unload();
				scenes[loading]();
				loading = null;
			}
			GUI.tap = null;
			Input.down = Input.escape = false;
			Input.delta = new Vector2(0, 0);
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}

		internal static void Call(Component component, string method) =>
			component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);

		static void Each(string method)
		{
			foreach (var obj in objects.ToArray())
				foreach (var component in obj.components.ToArray())
					if (component is Behaviour b && b.enabled && obj.activeInHierarchy && (method == "Start" ? started.Add(b) : started.Contains(b)))
						Call(b, method);
		}

		static void Unload()
		{
			foreach (var obj in objects.ToArray())
				Kill(obj);
			destroys.Clear();
		}

		static void Kill(GameObject obj)
		{
			obj.destroyed = true;
			obj.components.ForEach(c => c.destroyed = true);
			objects.Remove(obj);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 1/30 s in this stub; in Unity it is the measured length of the last frame.
		/// </summary>
		public static float deltaTime => 1 / 30f;
		public static float time => Player.frame / 30f;
	}

	public static class Screen
	{
		// As in Unity, a behaviour's constructor may not read the screen.
		internal static bool constructing;

		/// <summary>
		/// Fixed at 800 by 480 here, unlike Unity, which gives the real screen size.
		/// </summary>
		public static int width => Read("get_width", 800);
		public static int height => Read("get_height", 480);

		static int Read(string getter, int value) => constructing ? throw new InvalidOperationException(getter + " is not allowed to be called from a MonoBehaviour constructor, call it in Awake or Start instead.") : value;
	}

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		internal static bool down, escape;
		internal static Vector2 delta;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyUp(KeyCode key) => key == KeyCode.Escape && escape;

		public static bool GetMouseButton(int button) => button == 0 && down;

		public static int touchCount => down ? 1 : 0;

		public static Touch GetTouch(int index) => new Touch { deltaPosition = delta };
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			if (!Player.scenes.ContainsKey(sceneName))
			{
				Console.WriteLine("Error: scene '" + sceneName + "' is not registered");
				return;
			}
			Console.WriteLine("LoadScene: " + sceneName);
			Player.loading = sceneName;
		}
	}
}
