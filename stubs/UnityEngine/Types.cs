// Stands in for Unity's engine: the plain values, settings and components that the game's scripts
// use, with no rendering, physics or audio. The host sets and reads the inputs and what was drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion {
	}

	public struct Rect {

		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {

		public static float Abs (float f) {
			return Math.Abs (f);
		}

		public static int FloorToInt (float f) {
			return (int) Math.Floor (f);
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.WriteLine ("Error: " + message);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {

		private static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Time {

		public static float timeScale = 1;
		public static float timeSinceLevelLoad;
	}

	public static class Input {

		// The host's input: the mouse button that went down this frame, -1 for none.
		public static int mouseButtonDown = -1;

		public static bool GetMouseButtonDown (int button) {
			return button == mouseButtonDown;
		}
	}

	public static class GUI {

		// What was drawn in the last frame's OnGUI.
		public static readonly List<Rect> drawn = new List<Rect> ();

		public static bool Button (Rect position, string text) {
			drawn.Add (position);
			return false;
		}
	}

	public static class Screen {

		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Application {

		// The address that OpenURL opened last.
		public static string openedURL;

		public static void OpenURL (string url) {
			openedURL = url;
		}
	}

	public static class AudioListener {

		public static bool pause;
		public static float volume = 1;
	}

	public class AudioSource : Behaviour {

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class Rigidbody : Component {

		public float mass = 1;
		public float drag;
		public bool isKinematic;
	}

	public class Collider : Component {
	}

	public class Collision {

		public GameObject gameObject { get; }

		public Collision (GameObject gameObject) {
			this.gameObject = gameObject;
		}
	}

	public class Camera : Behaviour {
	}

	public class Sprite : Object {
	}
}
