// Stand-in for the Unity engine (Unity 4 API), not Unity's code: input as the host feeds it, time,
// application and screen facts, PlayerPrefs kept in a file, Resources.Load of placeholder files,
// and Debug output to the host's log. Gizmos and GUI draw nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum KeyCode { None, Escape, Return, Space, LeftShift, RightShift, PageUp, PageDown, UpArrow, DownArrow, LeftArrow, RightArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static Touch[] current = new Touch[0];
		internal static Vector3 mouse;
		internal static bool mouseHeld, mouseDown, mouseUp;
		internal static readonly HashSet<string> keysHeld = new HashSet<string>(), keysDown = new HashSet<string>(), buttons = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static string KeyName(string key) { return key.Replace(" ", "").ToLowerInvariant(); }

		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 is tracked in this stub, so the right and middle buttons always read
		/// false, unlike Unity, which reports them.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		/// <summary>
		/// An axis the host never set gives 0 here, unlike Unity, which throws an ArgumentException
		/// for an axis not defined in its input settings.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		/// <summary>
		/// A button the host never set gives false here, where Unity throws for a button not
		/// defined in its input settings.
		/// </summary>
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
		public static bool GetKey(string name) { return keysHeld.Contains(KeyName(name)); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
		public static bool GetKeyDown(string name) { return keysDown.Contains(KeyName(name)); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get { return EngineHost.FrameStep * timeScale; } }
		/// <summary>
		/// Equal to the frame step times timeScale in this stub, unlike Unity, whose fixed step is
		/// a separate value that can be set.
		/// </summary>
		public static float fixedDeltaTime { get { return deltaTime; } }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static RuntimePlatform platform { get { return EngineHost.Platform; } }
		public static NetworkReachability internetReachability { get { return EngineHost.Reachability; } }
		/// <summary>
		/// Always true here, while Unity gives false in the editor outside play mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get; internal set; } = "";

		// The named scenes are not part of this code: the name is kept and logged.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			Debug.Log("Application.LoadLevel(\"" + name + "\")");
		}

		public static void Quit() { EngineHost.Quit(); }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }

		// Writes the file the host named; with none, the values stay in memory only.
		public static void Save()
		{
			if (EngineHost.PrefsPath == null) return;
			Dictionary<string, string[]> rows = new Dictionary<string, string[]>();
			foreach (KeyValuePair<string, object> kv in values)
				rows[kv.Key] = new[] { kv.Value is int ? "int" : kv.Value is float ? "float" : "string", Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture) };
			File.WriteAllText(EngineHost.PrefsPath, JsonSerializer.Serialize(rows));
		}

		internal static void Load()
		{
			values.Clear();
			if (EngineHost.PrefsPath == null || !File.Exists(EngineHost.PrefsPath)) return;
			Dictionary<string, string[]> rows = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(EngineHost.PrefsPath));
			System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
			foreach (KeyValuePair<string, string[]> kv in rows)
				values[kv.Key] = kv.Value[0] == "int" ? int.Parse(kv.Value[1], inv) : kv.Value[0] == "float" ? (object)float.Parse(kv.Value[1], inv) : kv.Value[1];
		}
	}

	public static class Resources
	{
		// A blank instance named after the path when a placeholder file with that path (any
		// extension) lies under the host's resources folder; null otherwise.
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(EngineHost.ResourcesPath, path);
			string dir = Path.GetDirectoryName(file);
			if (!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(file) + ".*").Length == 0) return null;
			Object o = (Object)Activator.CreateInstance(systemTypeInstance, true);
			o.name = path;
			return o;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Write(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Warnings and errors go out exactly like Log here, unlike Unity, which marks each message
		/// with its severity.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Gizmos
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawSphere(Vector3 center, float radius) { }
	}

	public static class GUI
	{
		public static void Box(Rect position, string text) { }
	}
}
