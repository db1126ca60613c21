// Stand-in for the Unity engine (not Unity's code): time, input, screen, saved preferences,
// scene loading and the log. The host sets the input for one frame at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		/// <summary>
		/// Game time of the current frame: the host's frame step times timeScale.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape }

	public struct Touch {
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input {
		public static readonly List<Touch> touches = new List<Touch> ();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static bool mouseHeld;
		public static Vector3 mousePosition;

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch (int index) {
			return touches [index];
		}

		public static bool GetMouseButton (int button) {
			return button == 0 && mouseHeld;
		}

		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains (key);
		}

		public static float GetAxis (string axisName) {
			float value;
			axes.TryGetValue (axisName, out value);
			return value;
		}

		internal static void Clear () {
			touches.Clear ();
			keysDown.Clear ();
			axes.Clear ();
			mouseHeld = false;
		}
	}

	public static class Screen {
		public static int width = 1920;
		public static int height = 1080;
	}

	/// <summary>
	/// Integer preferences kept as key=value lines in a plain file, written on every change.
	/// </summary>
	public static class PlayerPrefs {
		public static string path = "playerprefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (path))
						foreach (string line in File.ReadAllLines (path)) {
							int eq = line.LastIndexOf ('=');
							if (eq > 0)
								values [line.Substring (0, eq)] = int.Parse (line.Substring (eq + 1));
						}
				}
				return values;
			}
		}

		public static IEnumerable<KeyValuePair<string, int>> All { get { return Values.OrderBy (p => p.Key, StringComparer.Ordinal); } }

		public static bool HasKey (string key) {
			return Values.ContainsKey (key);
		}

		public static int GetInt (string key) {
			int value;
			Values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			int old;
			if (Values.TryGetValue (key, out old) && old == value)
				return;
			values [key] = value;
			File.WriteAllLines (path, values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		public static void LoadLevel (string name) {
			LoadLevel (Engine.scenes.FindIndex (s => s.Key == name));
		}

		/// <summary>
		/// The scene changes at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index) {
			if (index < 0 || index >= Engine.scenes.Count)
				Debug.Log ("Scene " + index + " is not in the build");
			else
				Engine.pending = index;
		}

		public static void Quit () {
			Engine.quit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
		public int buildIndex;
	}

	public static class SceneManager {
		public static Scene GetActiveScene () {
			return new Scene { name = Engine.scenes [Engine.scene].Key, buildIndex = Engine.scene };
		}
	}
}
