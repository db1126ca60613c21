/*
 * Plays whole games through the host and checks the text each show prints: damage to soldiers, the
 * sentry and the player, how soldiers idle, chase and attack, a pole the car knocks over, touch
 * and mouse aiming, and the host's replies to bad commands. Most tests reach level 1 through
 * InLevel, so every show lands in that level, and Host.Shows cuts the output into one string per
 * show. Damage is read from bar fills, so a test can count hits: on a soldier's bar each bullet is
 * 0.15.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// Fighting and the world of a level, and the host's answers to wrong input.
/// </summary>
public class FightTests {
	/// <summary>
	/// Each call uses a fresh folder with empty prefs, so every test starts with default progress.
	/// </summary>
	static List<string> InLevel (string commands) {
		return Host.Shows (Host.Play (Host.ToLevel1 + commands));
	}

	[Fact]
	public void PunchHurtsOnlyWithinASecond () {
		// The Right click starts a punch, and the first Gun1 hit takes 0.15 off (1 → 0.85). One
		// second later a Gun1 hit adds nothing and only the bullet counts, so 0.85 becomes 0.7.
		List<string> shows = InLevel ("click _KillAnimation Left\nshow\nclick _KillAnimation Shoot\nshow\nclick _KillAnimation Right\nhit _MoveToPlayer Gun1\nshow\n"
			+ "wait 1\nhit _MoveToPlayer Gun1\nhit _MoveToPlayer bullet\nshow\n");
		Assert.Contains ("R1 anim=leftHand", shows [0]);
		Assert.Contains ("R1 anim=shoot", shows [1]);
		Assert.Contains ("R1 anim=fight", shows [2]);
		Assert.Contains ("Bar1 fill=0.85", shows [2]);
		Assert.Contains ("Bar1 fill=0.7", shows [3]);
	}

	[Fact]
	public void EnemiesIdleChaseStopAndAttack () {
		// Soldier1 starts walking while Soldier9, 100 units away, stays idle. After 2.5 s Soldier1
		// has stopped at z 14.9 and fired once, and 2.5 s later three EnemyShot clones exist.
		// Splitting on the line prefix gives one more part than there are matches, hence 2 and 4.
		List<string> shows = InLevel ("show\nwait 2.5\nshow\nwait 2.5\nshow\nclick _VehicleController SetMode 1\nwait 8\nshow\n");
		Assert.Contains ("Soldier1 anim=walk", shows [0]);
		Assert.Contains ("Soldier9 anim=idle at (0, 0, 100)", shows [0]);
		Assert.Contains ("Soldier1 anim=shoot sound=enemyShot at (0, 0, 14.9)", shows [1]);
		Assert.Equal (2, shows [1].Split ("\nEnemyShot(Clone)").Length);
		Assert.Equal (4, shows [2].Split ("\nEnemyShot(Clone)").Length);
		Assert.Contains ("U3DMesh anim=leftHand at (0, 0, 14.9)", shows [2]);
		// Eight seconds after the switch to the car, Soldier1 has reached the origin and plays
		// jump, while Soldier9 still idles.
		Assert.Contains ("Soldier1 anim=jump sound=enemyShot at (0, 0, 0)", shows [3]);
		Assert.Contains ("Soldier9 anim=idle", shows [3]);
	}

	[Fact]
	public void EnemyHitsFillTheBarDownToDeath () {
		// Each bullet takes 0.15 off Bar1, and the bar is hidden a second after a hit. One hit
		// plus six more is seven, and 7 × 0.15 = 1.05, so Soldier1 is dead right after them. Its
		// 500 points show by 1.9 s, and the body is gone between 1.9 s and 2 s. The last hit, with
		// the car form active, leaves Bar2 at 0.8.
		List<string> shows = InLevel ("hit _MoveToPlayer bullet\nshow\nwait 1\nshow\n" + Host.Repeat ("hit _MoveToPlayer bullet", 6) + "show\nwait 1.9\nshow\nwait 0.1\nshow\n"
			+ "click _VehicleController SetMode 1\nhit _MoveToPlayer bullet\nshow\n");
		Assert.Contains ("Soldier1 anim=walk sound=hit at (0, 0, 19.7)", shows [0]);
		Assert.Contains ("Bar1 fill=0.85", shows [0]);
		Assert.DoesNotContain ("Bar1", shows [1]);
		Assert.Contains ("Soldier1 anim=dead", shows [2]);
		Assert.Contains ("Score text=\"500\"", shows [3]);
		Assert.Contains ("Soldier1 ", shows [3]);
		Assert.DoesNotContain ("Soldier1 ", shows [4]);
		Assert.Contains ("Bar2 fill=0.8", shows [5]);
	}

	[Fact]
	public void PlayerTakesEnemyHitsAsRobotAndCarHitsAsCar () {
		// Each Enemy hit on the robot takes 0.04 off Health (1 → 0.96) and plays damage until a
		// second later. A car hit on the robot and an Enemy hit on the car change nothing, so the
		// one car hit in car form makes the whole drop from 0.96 to 0.94.
		List<string> shows = InLevel ("hit _PlayerHealth Enemy\nshow\nwait 1\nshow\nhit _PlayerHealth car\nclick _VehicleController SetMode 1\nhit _PlayerHealth car\nhit _PlayerHealth Enemy\nshow\n");
		Assert.Contains ("Health fill=0.96", shows [0]);
		Assert.Contains ("R1 anim=damage", shows [0]);
		Assert.Contains ("R1 anim=idle", shows [1]);
		Assert.Contains ("Health fill=0.94", shows [2]);
	}

	[Fact]
	public void SentryFallsAfterTwentyPunches () {
		// Each Gun1 hit takes 0.05 off SentryBar, so the first leaves 0.95 and twenty leave 0. The
		// Guard dies at the twentieth hit and stays until between 4.9 s and 5 s after it.
		List<string> shows = InLevel ("hit _EnemyHealth Gun1\nshow\nwait 1\nshow\n" + Host.Repeat ("hit _EnemyHealth Gun1", 19) + "wait 1\nshow\nwait 3.9\nshow\nwait 0.1\nshow\n");
		Assert.Contains ("Guard anim=damage at (30, 0, 30)\nSentryBar fill=0.95", shows [0]);
		Assert.Contains ("Guard anim=idle", shows [1]);
		Assert.Contains ("Guard anim=dead at (30, 0, 30)\nSentryBar fill=0", shows [2]);
		Assert.Contains ("Guard", shows [3]);
		Assert.DoesNotContain ("Guard", shows [4]);
	}

	[Fact]
	public void PoleFallsWhenTheCarHitsIt () {
		// The pole at z 8 stays kinematic until the accelerating car reaches it within 1.5 s, and
		// then it falls.
		List<string> shows = InLevel ("show\nclick _VehicleController SetMode 1\nclick _VehicleController OnAccelDown\nwait 1.5\nshow\n");
		Assert.Contains ("Pole kinematic at (0, 0, 8)", shows [0]);
		Assert.Contains ("Pole falling", shows [1]);
	}

	[Fact]
	public void TouchTurnsTheViewSmoothlyRightOfTheFirstQuarter () {
		// With Screen.width at 1920 a quarter is 480, so the touch at x 100 leaves the camera
		// alone and the one at x 1000 turns it. The turn is eased: only a few degrees on that
		// frame, and the full (300, 30, 0) three seconds later.
		List<string> shows = InLevel ("touch 100 500 30 0\nshow\ntouch 1000 500 30 200\nshow\nwait 3\nshow\n");
		Assert.Contains ("RobotCamera at (0, 0, 0)\n", shows [0]);
		Assert.Contains ("RobotCamera at (0, 0, 0) turned (357, 1, 0)\n", shows [1]);
		Assert.Contains ("RobotCamera at (0, 0, 0) turned (300, 30, 0)\n", shows [2]);
	}

	[Fact]
	public void FlakGunFiresStopsAndTurns () {
		// Firing plays a looping flakFire sound. Stopping swaps it for flakStop and turns Firing
		// off on both the gun and its barrel. The two mouse moves turn the gun 20 degrees about y,
		// and rotate with one second of time brings it to 83.
		List<string> shows = InLevel ("click simpleFireFlak fireFlak\nshow\nclick simpleFireFlak stopFiringFlak\nshow\nmouse 960 1080 -2 0\nmouse 960 540 -2 0\nshow\nclick simpleFireFlak rotate\nwait 1\nshow\n");
		Assert.Contains ("FlakGun sound=flakFire looping at (-10, 0, 5)", shows [0]);
		Assert.Contains ("FlakGun sound=flakStop Firing=off at (-10, 0, 5)\nFlakBarrel Firing=off", shows [1]);
		Assert.Contains ("FlakGun sound=flakStop Firing=off at (-10, 0, 5) turned (0, 20, 0)", shows [2]);
		Assert.Contains ("FlakGun sound=flakStop Firing=off at (-10, 0, 5) turned (0, 83, 0)", shows [3]);
	}

	[Fact]
	public void HostAnswersWrongInputAndGoesOn () {
		// Each bad command prints one line, and the host goes on with the next. The cut at
		// "MainMenu at" keeps only these replies and the show's scene line, ahead of the object
		// lines.
		string output = Host.Play ("dance\nkey Space\nclick _Character OnBack\nclick _MainMenu OnFly\nclick _MainMenu OnLanguage\nwait soon\nshow\n");
		Assert.Equal ("loaded MainMenu\nunknown command: dance\nunknown key Space\nno active _Character\nno button _MainMenu.OnFly\nno button _MainMenu.OnLanguage\nnot a number in: wait soon\nscene MainMenu\n",
			output.Substring (0, output.IndexOf ("MainMenu at")));
	}
}
