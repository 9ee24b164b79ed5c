// Stand-in for Unity's device and platform classes: Input, Screen, Application, SystemInfo, PlayerPrefs,
// Debug and iPhoneSettings. Device values are settable by the host and tests; the defaults are those of
// the shipped build (Android, 960x640).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, Android = 11
	}

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		LeftShift = 304, RightShift = 303, LeftControl = 306, RightControl = 305, LeftAlt = 308, RightAlt = 307
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public struct AccelerationEvent
	{
		public Vector3 acceleration;
		public float deltaTime;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
		static readonly HashSet<string> s_held = new HashSet<string>(), s_down = new HashSet<string>(), s_up = new HashSet<string>();

		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration = new Vector3(0, 0, -1);
		public static AccelerationEvent[] accelerationEvents = new AccelerationEvent[0];
		public static Vector3 mousePosition;
		public static int touchCount { get { return touches.Length; } }

		// ---- what the host and tests set ----
		public static void SetAxis(string axis, float value) { s_axes[axis] = value; }

		// Holds or releases a button, key ("k:Escape") or mouse button ("m:0"); the edge lasts one frame.
		public static void Set(string control, bool held)
		{
			if (held && s_held.Add(control)) s_down.Add(control);
			if (!held && s_held.Remove(control)) s_up.Add(control);
		}

		internal static void EndFrame() { s_down.Clear(); s_up.Clear(); }

		internal static void ResetAll()
		{
			s_axes.Clear(); s_held.Clear(); s_down.Clear(); s_up.Clear();
			touches = new Touch[0];
			accelerationEvents = new AccelerationEvent[0];
			acceleration = new Vector3(0, 0, -1);
			mousePosition = Vector3.zero;
		}

		// ---- what the game reads ----
		public static float GetAxis(string axis) { float v; return s_axes.TryGetValue(axis, out v) ? v : 0f; }
		/// <summary>
		/// A button name that was never set gives false in this stub, unlike Unity, which throws an
		/// ArgumentException for a button not set up in the Input Manager.
		/// </summary>
		public static bool GetButton(string button) { return s_held.Contains(button); }
		public static bool GetButtonDown(string button) { return s_down.Contains(button); }
		public static bool GetButtonUp(string button) { return s_up.Contains(button); }
		public static bool GetKey(KeyCode key) { return s_held.Contains("k:" + key); }
		/// <summary>
		/// Only spellings matching a KeyCode name, as given or in upper case, are found: "a" finds
		/// "k:A", but "space" looks for "k:space" and "k:SPACE", never "k:Space". Unity accepts its
		/// own key names such as "space" and throws for unknown ones, where this stub just returns
		/// false.
		/// </summary>
		public static bool GetKey(string key) { return s_held.Contains("k:" + key) || s_held.Contains("k:" + key.ToUpperInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return s_down.Contains("k:" + key); }
		public static bool GetKeyUp(KeyCode key) { return s_up.Contains("k:" + key); }
		public static bool GetMouseButton(int button) { return s_held.Contains("m:" + button); }
		public static bool GetMouseButtonDown(int button) { return s_down.Contains("m:" + button); }
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static bool lockCursor;
		public static bool showCursor = true;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
		public static int targetFrameRate = -1;
		public static string loadedLevelName = "";
		internal static readonly List<string> s_loadedLevels = new List<string>();
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitRequested;

		public static void LoadLevel(string name) { EngineLoop.RequestLevel(name, false); }
		public static void LoadLevelAdditive(string name) { EngineLoop.RequestLevel(name, true); }
		/// <summary>
		/// The URL is only recorded and logged here; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL " + url); }
		/// <summary>
		/// Only sets the flag for the host to read; Unity's player shuts down.
		/// </summary>
		public static void Quit() { quitRequested = true; }
	}

	public static class SystemInfo
	{
		public static string deviceModel = "Android phone";
		public static string deviceName = "player";
		public static DeviceType deviceType = DeviceType.Handheld;
	}

	public enum iPhoneGeneration { Unknown = 0, iPhone = 1, iPhone3G = 2, iPhone3GS = 3, iPodTouch1Gen = 4, iPodTouch2Gen = 5, iPodTouch3Gen = 6, iPad1Gen = 7, iPhone4 = 8, iPodTouch4Gen = 9 }

	public static class iPhoneSettings
	{
		public static iPhoneGeneration generation = iPhoneGeneration.Unknown;
	}

	// Kept in memory and in one file in the working folder (PlayerPrefs.txt), written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_values;
		public static string FilePath = "PlayerPrefs.txt";

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_values == null) Reload();
				return s_values;
			}
		}

		// Forgets what is in memory and reads the file again, as a new start of the game does.
		public static void Reload()
		{
			s_values = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]), val = Unescape(p[2]);
				if (p[0] == "i") s_values[key] = int.Parse(val, CultureInfo.InvariantCulture);
				else if (p[0] == "f") s_values[key] = float.Parse(val, CultureInfo.InvariantCulture);
				else s_values[key] = val;
			}
		}

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string val = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(val)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}

		static void Set(string key, object value) { Values[key] = value; Save(); }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}

	public static class Debug
	{
		// Every line logged, for the host and tests (the latest 20000).
		public static readonly List<string> Lines = new List<string>();
		public static bool Echo = true;

		internal static void Write(string kind, object message)
		{
			string text = kind == null ? "" + message : kind + ": " + message;
			if (Lines.Count >= 20000) Lines.RemoveRange(0, 10000);
			Lines.Add(text);
			if (Echo) Console.WriteLine(text);
		}

		public static void Log(object message) { Write(null, message); }
		public static void LogWarning(object message) { Write("Warning", message); }
		public static void LogError(object message) { EngineLoop.Errors.Add("" + message); Write("Error", message); }
		/// <summary>
		/// Draws nothing in this stub; Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
