// Stand-in for the Unity engine (4.x API): math types, time, input, screen, scenes, saved prefs,
// log, GUI text, sprites, sound and the social platform. Sounds and the log print to the console.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1); } }
		public static Vector3 down { get { return new Vector3(0, -1); } }
		public static Vector3 right { get { return new Vector3(1, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return a + b * -1; }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	}

	/// <summary>
	/// It holds no components here, unlike Unity's x, y, z and w, so any rotation passed around
	/// carries nothing.
	/// </summary>
	public struct Quaternion {}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Screen {
		public static int width = 1280, height = 800;
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
	}

	// The host sets a press for one frame; a touch there has just begun.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static KeyCode key;
		public static int touchCount;

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		/// <summary>
		/// Only one key per frame can be down here; Unity can report several.
		/// </summary>
		public static bool GetKeyDown(KeyCode k) { return k == key; }
		/// <summary>
		/// The index is ignored and the phase is always Began; Unity rejects an index past
		/// touchCount.
		/// </summary>
		public static Touch GetTouch(int index) { return new Touch { phase = TouchPhase.Began }; }
	}

	public static class Application {
		public static void LoadLevel(string name) { Engine.next = name; }
		public static void Quit() { Engine.Quit = true; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt(string key) { return prefs.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
	}

	public class SpriteRenderer : Behaviour {
		public Color color = Color.white;
	}

	public class AudioClip : Object {}

	// No sound device: a played clip is a log line.
	public class AudioSource : Behaviour {
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Debug.Log("Sound: " + clip.name); }
	}

	public static class Social {
		public static ISocialPlatform Active;
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}

namespace UnityEngine.SocialPlatforms {

	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}
