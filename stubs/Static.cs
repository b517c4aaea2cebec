// Stand-in for the Unity engine's static services: Time, Input (state a host sets), Screen,
// Application (LoadLevel empties the scene), PlayerPrefs (in memory), Debug and Handheld.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The frame's length in scaled seconds: Engine.Frame's dt times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape = 27, Space = 32, D = 100, Mouse0 = 323, Mouse1, Mouse2 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>Device input as the host sets it: touches, tilt, mouse and keys. "Down" and "up" last one frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration, mousePosition;
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);

		/// <summary>Host side: presses or releases a key or mouse button (KeyCode.Mouse0 and on).</summary>
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed && held.Remove(key)) up.Add(key);
		}

		internal static void EndFrame() { down.Clear(); up.Clear(); }

		internal static void Reset()
		{
			touches = new Touch[0];
			acceleration = mousePosition = new Vector3();
			held.Clear();
			EndFrame();
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; } = "";
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;

		/// <summary>Empties the scene and makes the level the loaded one; there are no scene files, so the host builds it.</summary>
		public static void LoadLevel(string name)
		{
			Engine.Clear();
			loadedLevelName = name;
			Debug.Log("Application.LoadLevel " + name);
		}

		public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.log.Add(message + "");
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Engine.log.Add(message + "");
			Console.Error.WriteLine(message);
		}
	}

	public static class Handheld
	{
		public static void Vibrate() => Debug.Log("Handheld.Vibrate");
	}
}
