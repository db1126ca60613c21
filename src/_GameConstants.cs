using UnityEngine;

/// <summary>
/// Prefs keys, and the state that the scripts of one level share.
/// </summary>
public class _GameConstants {
	public const string Totalcash = "Totalcash";
	public const string robotNo = "robotNo";
	public const string mode = "mode";

	// Cash for the session; Totalcash keeps it.
	public static int cash;
	public static int score;
	public static int enemeyCount;
	public static float health;
	// Seconds left in the level.
	public static float time;
	// True for the second after a punch.
	public static bool HandFight;
	// The shown robot's animation.
	public static Animation anim;

	/// <summary>
	/// The time left as mm:ss, counted up to a whole second.
	/// </summary>
	public static string ShowTime () {
		int t = Mathf.CeilToInt (time);
		return string.Format ("{0:00}:{1:00}", t / 60, t % 60);
	}
}
