// Stand-in for the Unity engine's application services (UnityEngine): time, input, scene loading, the
// screen and saved preferences, kept in memory, with the members that src/ calls and the few that the
// host program sets (Input.Press, Application.quit, Screen's size).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		static bool mouse, escape, mouseNow, escapeNow;

		/// <summary>The host presses mouse button 0 (null) or a key; it is down during the next frame.</summary>
		public static void Press(KeyCode? key = null)
		{
			if (key == KeyCode.Escape) escape = true; else mouse = true;
		}

		internal static void NextFrame()
		{
			mouseNow = mouse;
			escapeNow = escape;
			mouse = escape = false;
		}

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseNow; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escapeNow; }
	}

	public static class Application
	{
		public static int loadedLevel;
		/// <summary>Set when the game quits; the host reads it.</summary>
		public static bool quit;

		/// <summary>Destroys the scene's objects, but those kept through loads, and builds scene index.</summary>
		public static void LoadLevel(int index)
		{
			foreach (var g in Engine.objects.Where(g => g.transform.parent == null && !g.keep).ToList())
				g.Remove();
			loadedLevel = index;
			Engine.scenes[index]();
		}

		public static void Quit()
		{
			Console.WriteLine("the game quits");
			quit = true;
		}

		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public enum ScreenOrientation { Unknown, Portrait }

	public static class Screen
	{
		public static int width = 540, height = 864;
		public static ScreenOrientation orientation;
	}

	public static class QualitySettings
	{
		public static int antiAliasing;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out var value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}
}
