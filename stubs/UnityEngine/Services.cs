// Stand-in for the Unity engine (not Unity's code): the application, saved settings, log and
// device services that the scripts call. Saved settings live in memory; what a phone would show
// or do (a web page, a vibration) is only logged or left out.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.Load(name); }

		public static void LoadLevel(int index) { Engine.Load(index); }

		public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Handheld
	{
		/// <summary>The phone's vibration; there is none here.</summary>
		public static void Vibrate() { }
	}
}
