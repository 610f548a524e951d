// Stand-in for Unity's runtime services: time, input, saved preferences, levels, the immediate GUI, the log and Ping.
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => Engine.Step * timeScale;
		public static float time { get; internal set; }
	}

	public enum KeyCode { Space, Escape, LeftArrow, RightArrow, UpArrow }

	public static class Input
	{
		public static bool GetKeyDown(string name) => GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), name, true));

		public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);

		public static bool GetKey(KeyCode key) => Engine.held.Contains(key);

		/// <summary>Only the Horizontal axis is set up: right arrow +1, left arrow -1.</summary>
		public static float GetAxis(string axisName) => (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName => Engine.scenes[loadedLevel].name;

		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void LoadLevel(int index) => Engine.pendingLevel = index;

		public static void LoadLevel(string name) => LoadLevel(Engine.scenes.FindIndex(s => s.name == name));

		/// <summary>The phone's browser is not here: the address is printed.</summary>
		public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		/// <summary>True when the host clicked inside the button this frame.</summary>
		public static bool Button(Rect position, string text) => Engine.click is Vector2 p && position.Contains(p);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message) => Console.WriteLine("Error: " + message);

		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public class HideInInspector : Attribute { }

	public class ExecuteInEditMode : Attribute { }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>Pings this machine (PING_HOST, by default 127.0.0.1), never the address the game names.</summary>
	public class Ping
	{
		public readonly string ip;
		public readonly bool isDone;

		public Ping(string address)
		{
			ip = address;
			try
			{
				isDone = new System.Net.NetworkInformation.Ping().Send(Environment.GetEnvironmentVariable("PING_HOST") ?? "127.0.0.1", 1000).Status == IPStatus.Success;
			}
			catch (PingException) { }
		}
	}
}
