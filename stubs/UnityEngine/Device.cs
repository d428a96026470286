// A plain stand-in for the Unity engine: sound, animation, the device and saved preferences.
// There is no device here: what it would do is printed as a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("Sound: " + clip?.name);
	}

	public class Animation : Behaviour
	{
		string playing;

		public void Play(string animation) => playing = animation;

		/// <summary>
		/// Stays true for the last played name until Play is called again, unlike Unity, where it
		/// turns false once the clip ends.
		/// </summary>
		public bool IsPlaying(string name) => playing == name;
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

		/// <summary>
		/// Unity closes the application; this stub only prints Quit and sets Player.quit.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("Quit");
			Player.quit = true;
		}
	}

	public enum AndroidActivityIndicatorStyle { InversedLarge = 1 }

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle indicatorStyle) => style = indicatorStyle;

		public static void StartActivityIndicator() => Console.WriteLine("ActivityIndicator: start " + style);

		public static void StopActivityIndicator() => Console.WriteLine("ActivityIndicator: stop");
	}

	public static class Debug
	{
		// A player draws no debug lines.
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static string file => Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => ints[key] = value;

		public static void Save() => File.WriteAllLines(file, ints.Select(p => p.Key + "=" + p.Value));

		internal static void Load()
		{
			ints.Clear();
			if (File.Exists(file))
				foreach (var line in File.ReadAllLines(file))
					ints[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
		}
	}
}
