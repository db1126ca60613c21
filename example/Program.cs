// The example host: it does Unity's part for the game's scripts on the engine stand-in. It
// registers the scenes in build order, builds each scene's objects when the game loads it, runs
// frames of 0.05 s and feeds the player's input, one command a line on standard input.
// Saved progress is kept in playerprefs.txt in the working directory; the log goes to stderr.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	public static void Main () {
		// The log writer is left buffered, so log text reaches stderr only where it is flushed:
		// after each command and once more on exit.
		Console.SetError (new StreamWriter (Console.OpenStandardError ()));
		Scenes.Register ();
		Engine.Open (0);
		int shown = 0;
		string line = "";
		// Play stops when a script sets Engine.quit, when input ends, or on a quit command.
		while (!Engine.quit && line != null) {
			// A scene that has just loaded runs its first frame, as the player sees it.
			while (Engine.loads != shown) {
				shown = Engine.loads;
				Console.WriteLine ("loaded " + SceneManager.GetActiveScene ().name);
				Engine.Frame ();
			}
			line = Console.ReadLine ();
			// End of input is read as quit. Repeated spaces are dropped, so a blank line has no
			// words and is skipped.
			string[] word = (line ?? "quit").Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0)
				continue;
			if (word [0] == "quit")
				break;
			try {
				Run (word);
			} catch (FormatException) {
				Console.WriteLine ("not a number in: " + line);
			}
			Console.Error.Flush ();
		}
		Console.Error.Flush ();
	}

	/// <summary>
	/// Every input command runs at least one frame, except wait with a count that rounds to zero;
	/// show, prefs and unknown commands only print.
	/// </summary>
	static void Run (string[] word) {
		string command = word [0];
		if (command == "show") {
			Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name);
			foreach (GameObject o in Engine.objects)
				if (o.activeInHierarchy)
					Console.WriteLine (Describe (o));
		} else if (command == "prefs") {
			foreach (var pref in PlayerPrefs.All)
				Console.WriteLine (pref.Key + "=" + pref.Value);
		} else if (command == "wait" && word.Length == 2) {
			// The count is seconds over the 0.05 s step, rounded: "wait 1" gives 20 frames and
			// "wait 0.02" gives 0. The loop stops early if a frame sets quit.
			for (int frames = (int)Math.Round (Number (word [1]) / Engine.frameStep); frames > 0 && !Engine.quit; frames--)
				Engine.Frame ();
		} else if (command == "key" && word.Length == 2) {
			KeyCode key;
			if (!Enum.TryParse (word [1], out key)) {
				Console.WriteLine ("unknown key " + word [1]);
				return;
			}
			// Engine.Frame calls Input.Clear at its end, so only this frame sees the key.
			Input.keysDown.Add (key);
			Engine.Frame ();
		} else if ((command == "touch" || command == "mouse") && word.Length == 5) {
			// The four numbers are x, y, dx and dy: a touch gets them as position and
			// deltaPosition, and the mouse gets them as its position and the Mouse X and Mouse Y
			// axes.
			Vector2 at = new Vector2 (Number (word [1]), Number (word [2])), by = new Vector2 (Number (word [3]), Number (word [4]));
			if (command == "touch")
				Input.touches.Add (new Touch { position = at, deltaPosition = by });
			else {
				Input.mouseHeld = true;
				Input.mousePosition = at;
				Input.axes ["Mouse X"] = by.x;
				Input.axes ["Mouse Y"] = by.y;
			}
			Engine.Frame ();
		} else if ((command == "click" && (word.Length == 3 || word.Length == 4)) || (command == "hit" && word.Length == 3)) {
			// The match is on the class name alone. Engine.Active lists components in creation
			// order, so where several objects carry the class, the one made first is used.
			Component target = Engine.Active<Component> ().Find (c => c.GetType ().Name == word [1]);
			if (target == null) {
				Console.WriteLine ("no active " + word [1]);
				return;
			}
			if (command == "hit")
				Engine.Touch (target.gameObject, word [2]);
			else if (!Press (target, word))
				return;
			Engine.Frame ();
		} else
			Console.WriteLine ("unknown command: " + string.Join (" ", word));
	}

	/// <summary>
	/// Calls the button's public method, with the number if it takes one.
	/// </summary>
	static bool Press (Component target, string[] word) {
		MethodInfo method = target.GetType ().GetMethod (word [2]);
		// Three words need a method with no parameters and four words need one with a single
		// parameter; any other shape is refused without running a frame.
		if (method == null || method.GetParameters ().Length != word.Length - 3) {
			Console.WriteLine ("no button " + word [1] + "." + word [2] + (word.Length == 4 ? " with a number" : ""));
			return false;
		}
		// The number is converted to the parameter's own type, so "click VehicleStandardInput
		// Throttle 0.5" passes the float 0.5.
		object[] args = word.Length == 4 ? new[] { Convert.ChangeType (Number (word [3]), method.GetParameters () [0].ParameterType) } : new object[0];
		// Going through Engine.Call means an exception in the button is logged and play goes on,
		// as it does for scripts during a frame.
		Engine.Call (target, word [2], args);
		return true;
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static string Describe (GameObject o) {
		string s = o.name;
		foreach (Component c in o.GetComponents<Component> ()) {
			if (c is Text)
				s += " text=\"" + ((Text)c).text + "\"";
			else if (c is Image) {
				Image image = (Image)c;
				s += " fill=" + Format (image.fillAmount, 2) + (image.sprite != null ? " sprite=" + image.sprite.name : "") + (image.raycastTarget ? "" : " input=off");
			} else if (c is Animation)
				s += " anim=" + ((Animation)c).playing;
			else if (c is Animator)
				foreach (var b in ((Animator)c).bools)
					s += " " + b.Key + "=" + (b.Value ? "on" : "off");
			else if (c is AudioSource && ((AudioSource)c).played != null) {
				AudioSource audio = (AudioSource)c;
				s += " sound=" + audio.played.name + (audio.isPlaying && audio.loop ? " looping" : "");
			} else if (c is Rigidbody)
				s += ((Rigidbody)c).isKinematic ? " kinematic" : " falling";
			else if (c is bl_MiniMap && ((bl_MiniMap)c).m_Target != null)
				s += " target=" + ((bl_MiniMap)c).m_Target.name;
			else if (c is VehicleController) {
				VehicleController car = (VehicleController)c;
				s += " throttle=" + Format (car.throttleInput, 2) + " brake=" + Format (car.brakeInput, 2) + " handbrake=" + Format (car.handbrakeInput, 2)
					+ " steer=" + car.steerInput + (car.direction > 0 ? " forward" : " reverse") + " speed=" + Format (car.speed, 1);
			}
		}
		// Objects with a Text or Image are screen elements, so they get no position or rotation.
		if (o.GetComponent<Text> () == null && o.GetComponent<Image> () == null) {
			s += " at " + Format (o.transform.position);
			Vector3 e = o.transform.rotation.eulerAngles;
			// Angles are rounded to whole degrees and taken mod 360, so 359.7 becomes 360 and then
			// 0; "turned" is left out when all three come to 0.
			string turned = Format (new Vector3 ((float)(Math.Round (e.x) % 360), (float)(Math.Round (e.y) % 360), (float)(Math.Round (e.z) % 360)));
			if (turned != Format (Vector3.zero))
				s += " turned " + turned;
		}
		return s;
	}

	/// <summary>
	/// Rounded, with no minus sign on a zero.
	/// </summary>
	static string Format (float f, int decimals) {
		// Adding 0.0 turns a rounded -0 into 0, so -0.004 at two places prints "0"; the invariant
		// culture always writes a dot for the decimal point.
		return (Math.Round (f, decimals) + 0.0).ToString (CultureInfo.InvariantCulture);
	}

	static string Format (Vector3 v) {
		return "(" + Format (v.x, 1) + ", " + Format (v.y, 1) + ", " + Format (v.z, 1) + ")";
	}
}
