// Engine stand-in: time, screen, input, player prefs, application records, resources and settings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get { return (float)now; } }
		internal static double now;	// summed in double, so that 30 steps of 1/60 make 0.5
		public static int frameCount { get; private set; }
		internal static void Reset () { timeScale = 1; deltaTime = 0; now = 0; frameCount = 0; }
		internal static void Advance ()
		{
			frameCount++;
			// Each frame lasts a fixed Engine.Step scaled by timeScale, unlike Unity, whose
			// deltaTime is the measured time of the last frame.
			deltaTime = Engine.Step * timeScale;
			now += deltaTime;
		}
	}

	public struct Resolution { public int width, height; }

	public static class Screen
	{
		public static int width = 960, height = 640;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		/// <summary>Set by the host each frame.</summary>
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld;

		internal static void Clear () { touches = new Touch[0]; keysDown.Clear(); mouseDown = mouseHeld = false; mousePosition = Vector3.zero; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetKey (KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// GetKeyDown answers the same as GetKey in this stub, while Unity's is true only in the
		/// frame the key goes down.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKey (string name) { return keysDown.Contains(Key(name)); }
		public static bool GetKeyDown (string name) { return keysDown.Contains(Key(name)); }
		/// <summary>
		/// Only the left button, 0, is ever reported as held here; Unity also reports the other
		/// buttons.
		/// </summary>
		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }
		/// <summary>
		/// An unknown key name gives KeyCode.None here, unlike Unity, where looking up a key by an
		/// unknown name throws an ArgumentException.
		/// </summary>
		public static KeyCode Key (string name)
		{
			KeyCode k;
			return Enum.TryParse(name, true, out k) ? k : KeyCode.None;
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Print(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogWarning (object message) { Engine.Print("Warning: " + message); }
		public static void LogError (object message) { Engine.Print("Error: " + message); }
		public static void DrawLine (Vector3 start, Vector3 end) { }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public static class Application
	{
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; }
		/// <summary>The last level asked for (an int or a name), or null.</summary>
		public static object levelRequested { get; private set; }
		public static string urlOpened { get; private set; }
		public static bool quitRequested { get; private set; }

		/// <summary>Sets the level that the host's scene stands for.</summary>
		public static void SetLevel (int index, string name) { loadedLevel = index; loadedLevelName = name; }
		internal static void Reset () { levelRequested = null; urlOpened = null; quitRequested = false; }
		/// <summary>
		/// Both LoadLevel overloads only record and print the request; no scene is loaded, unlike
		/// Unity.
		/// </summary>
		public static void LoadLevel (int index) { levelRequested = index; loadedLevel = index; Engine.Print("load level " + index); }
		public static void LoadLevel (string name) { levelRequested = name; loadedLevelName = name; Engine.Print("load level " + name); }
		public static void OpenURL (string url) { urlOpened = url; Engine.Print("open URL " + url); }
		public static void Quit () { quitRequested = true; Engine.Print("quit"); }
	}

	/// <summary>In memory; the host loads them from a file at the start of a run and saves them at its end.</summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt (string key) { return GetInt(key, 0); }
		public static int GetInt (string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat (string key) { return GetFloat(key, 0); }
		public static float GetFloat (string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetFloat (string key, float value) { values[key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static void DeleteAll () { values.Clear(); }

		public static string Dump () { return string.Join(", ", values.Select(p => p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture))); }
		public static void Load (string file)
		{
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file)) {
				string[] f = line.Split('\t');
				if (f.Length != 3) continue;
				values[f[0]] = f[1] == "int" ? int.Parse(f[2], CultureInfo.InvariantCulture) : f[1] == "float" ? (object)float.Parse(f[2], CultureInfo.InvariantCulture) : f[2];
			}
		}
		public static void Write (string file)
		{
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	public class TextAsset : Object { public string text; }

	public static class Resources
	{
		/// <summary>Reads Resources/ beside the program; a text file comes back as a TextAsset.</summary>
		public static Object Load (string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) };
		}
		public static void UnloadUnusedAssets () { }
	}

	public static class RenderSettings { public static float fogDensity; }

	public static class QualitySettings
	{
		static int level;
		public static float shadowDistance = 40;
		internal static void Reset () { level = 0; }
		public static int GetQualityLevel () { return level; }
		public static void SetQualityLevel (int index) { level = index; }
	}
}
