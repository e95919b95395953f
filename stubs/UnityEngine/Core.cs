// Stand-in for Unity's Time, Input, Screen, Debug, Application and PlayerPrefs: plain, written from the game's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	/// <summary>Frames of 1/60 s of real time.</summary>
	public static class Time
	{
		internal static double now;

		public static float timeScale { get; set; } = 1;
		/// <summary>
		/// Each frame lasts exactly timeScale/60 s here, so at timeScale 0.5 deltaTime is 1/120; in
		/// Unity deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get; private set; } = 1 / 60f;
		public static float time { get { return (float)now; } }
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			frameCount++;
			deltaTime = timeScale / 60f;
			now += deltaTime;
		}

		internal static void Reset()
		{
			timeScale = 1;
			deltaTime = 1 / 60f;
			now = 0;
			frameCount = 0;
		}
	}

	/// <summary>The touch as mouse button 0: Down and Up hold for exactly the frame of the change; a Press while held only moves it.</summary>
	public static class Input
	{
		static bool held, down, up, pressed, released;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButton(int button) { return button == 0 && (held || down); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

		internal static void Press(Vector2 screenPoint)
		{
			mousePosition = screenPoint;
			pressed |= !held;
			held = true;
		}

		internal static void Release()
		{
			held = false;
			released = true;
		}

		internal static void Advance()
		{
			down = pressed;
			up = released;
			pressed = released = false;
		}

		internal static void Reset()
		{
			held = down = up = pressed = released = false;
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 1080 by 1920 pixels here; in Unity these give the current
		/// resolution of the window or device.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	/// <summary>Writes to the console.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Console.Out.WriteLine("ERROR: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		/// <summary>
		/// isPlaying is always true and platform always Android here; in Unity isPlaying is false
		/// in the editor outside Play mode, and platform names the platform running.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL: " + url); }
	}

	/// <summary>In memory. LoadFrom, SaveTo and Dump are the host's part, not Unity's API.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return Get(key) is int v ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key) is float v ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Get(key) as string ?? defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		static object Get(string key) { object v; return values.TryGetValue(key, out v) ? v : null; }

		static string Text(object v) { return v is float f ? f.ToString(CultureInfo.InvariantCulture) : v.ToString(); }

		/// <summary>"key=value" lines sorted by key.</summary>
		public static string Dump()
		{
			return string.Join("\n", values.Keys.OrderBy(k => k, StringComparer.Ordinal).Select(k => k + "=" + Text(values[k])));
		}

		/// <summary>Replaces the values with the file's lines "int|float|string key=value"; no file, no values.</summary>
		public static void LoadFrom(string path)
		{
			values.Clear();
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				int space = line.IndexOf(' '), eq = line.IndexOf('=');
				if (space < 0 || eq < space)
					continue;
				string type = line.Substring(0, space), key = line.Substring(space + 1, eq - space - 1), v = line.Substring(eq + 1);
				if (type == "int")
					values[key] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (type == "float")
					values[key] = float.Parse(v, CultureInfo.InvariantCulture);
				else
					values[key] = Unescape(v);
			}
		}

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
				b.Append(s[i] == '\\' && i + 1 < s.Length ? (s[++i] == 'n' ? '\n' : s[i]) : s[i]);
			return b.ToString();
		}

		public static void SaveTo(string path)
		{
			File.WriteAllLines(path, values.Keys.OrderBy(k => k, StringComparer.Ordinal).Select(k =>
				(values[k] is int ? "int " : values[k] is float ? "float " : "string ") + k + "=" + Text(values[k]).Replace("\\", "\\\\").Replace("\n", "\\n")));
		}
	}
}
