// Stand-in for the Unity engine, written for this project: the screen, time, platform, input and
// PlayerPrefs that the scripts read, which the engine's side sets each frame. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 960, height = 640;
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d");
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		// This frame's input.
		public static List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttonsHeld = new HashSet<string>(), buttonsDown = new HashSet<string>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// An axis that is not set gives 0 in this stub, unlike Unity, which throws an
		/// ArgumentException for an axis its input manager does not define.
		/// </summary>
		public static float GetAxis(string name) { return axes.GetValueOrDefault(name); }
		public static bool GetButton(string name) { return buttonsHeld.Contains(name) || buttonsDown.Contains(name); }
		public static bool GetButtonDown(string name) { return buttonsDown.Contains(name); }
	}

	// Kept in a plain file under Application.persistentDataPath, a line a key.
	public static class PlayerPrefs
	{
		static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> read()
		{
			return File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		static void write(string key, IFormattable value)
		{
			Dictionary<string, string> prefs = read();
			prefs[key] = value.ToString(null, CultureInfo.InvariantCulture);
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static bool HasKey(string key) { return read().ContainsKey(key); }
		public static int GetInt(string key) { return HasKey(key) ? int.Parse(read()[key], CultureInfo.InvariantCulture) : 0; }
		public static float GetFloat(string key) { return HasKey(key) ? float.Parse(read()[key], CultureInfo.InvariantCulture) : 0; }
		/// <summary>
		/// Each Set writes the file at once, where Unity keeps changes in memory until
		/// PlayerPrefs.Save or the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { write(key, value); }
		public static void SetFloat(string key, float value) { write(key, value); }
	}
}
