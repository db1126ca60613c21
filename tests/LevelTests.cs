/*
 * Plays levels through the host and checks winning by holding fire, failing on health or time, the
 * kills each level needs, pause, the HUD, switching between the robot and car forms, the car's
 * controls, and the pace and lifetime of shots. Prefs printed after a show are kept in that show's
 * string, so progress is asserted alongside the scene. Count counts lines that start with a name,
 * which keeps Shot(Clone) apart from EnemyShot(Clone) and CarShot(Clone).
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// A level's outcome, pause and HUD, the two forms, driving and shooting.
/// </summary>
public class LevelTests {
	static int Count (string show, string name) {
		return Regex.Matches (show, "^" + Regex.Escape (name), RegexOptions.Multiline).Count;
	}

	[Fact]
	public void HoldingFireWinsTheLevelAndPaysTheScore () {
		// Twelve seconds of held fire clear level 1 from a fresh folder. The prefs printed after
		// the show carry 3500 cash and level 2 unlocked, and OnNext leads to LevelSelection.
		string output = Host.Play (Host.ToLevel1 + "click _Instantiate Instant\nwait 12\nshow\nprefs\nclick _GameManager OnNext\n");
		string show = Host.Shows (output) [0];
		Assert.Contains ("GameManager sound=levelComplete at (0, 0, 0)\nCompleteDialog", show);
		Assert.Contains ("Totalcash=3500\n", show);
		Assert.Contains ("lastunlock=2\n", show);
		Assert.EndsWith ("loaded LevelSelection\n", output);
	}

	[Fact]
	public void NoHealthOrNoTimeLeftFailsTheLevel () {
		// 25 Enemy hits at 0.04 each bring Health to 0 and fail the level. Restarting refills
		// Health and the five-minute clock, and OnMainMenu loads CharacterSelection.
		string output = Host.Play (Host.ToLevel1 + Host.Repeat ("hit _PlayerHealth Enemy", 25) + "show\nclick _GameManager OnRestart\nshow\nclick _GameManager OnMainMenu\n");
		List<string> shows = Host.Shows (output);
		Assert.Contains ("Health fill=0", shows [0]);
		Assert.Contains ("R1 anim=dead", shows [0]);
		Assert.Contains ("GameManager sound=levelfailed at (0, 0, 0)\nFailedDialog", shows [0]);
		Assert.Contains ("Health fill=1", shows [1]);
		Assert.Contains ("Time text=\"05:00\"", shows [1]);
		Assert.EndsWith ("loaded CharacterSelection\n", output);

		// Enemies can't hurt the car, so the car outlasts the time limit.
		string show = Host.Shows (Host.Play (Host.ToLevel1 + "click _VehicleController SetMode 1\nwait 299.5\nshow\nwait 0.5\nshow\n")) [1];
		// Index 1 is the show at 300 s, when the clock reads 00:00.
		Assert.Contains ("FailedDialog", show);
		Assert.Contains ("Time text=\"00:00\"", show);
	}

	[Fact]
	public void KillsNeededDependOnTheLevel () {
		// Level index 4 is reached from a folder with ten levels unlocked. Each kill is seven
		// bullets (7 × 0.15 ≥ 1) plus 2 s for the body to go. Three kills leave this level
		// unfinished, and a fourth finishes it.
		string toLevel5 = "click _MainMenu OnPlay\nclick _Character OnSelect\nclick _LevelSelection OnLevel 4\nclick _LevelSelection OnLevelSelect\nclick _Objective SkipClick\nwait 1.2\n";
		string kill = Host.Repeat ("hit _MoveToPlayer bullet", 7) + "wait 2\n";
		List<string> shows = Host.Shows (Host.Play (toLevel5 + kill + kill + kill + "wait 0.1\nshow\n" + kill + "wait 0.1\nshow\nprefs\n", Host.NewFolder ("lastunlock=10\n")));
		Assert.DoesNotContain ("CompleteDialog", shows [0]);
		Assert.Contains ("CompleteDialog", shows [1]);
		// A replay never locks levels again.
		Assert.Contains ("lastunlock=10\n", shows [1]);
	}

	[Fact]
	public void PauseFreezesPlayUntilResumed () {
		// After 1 s of play the clock reads 04:59 and Soldier1 is at z 16.9. Two paused seconds
		// leave the show unchanged, and one resumed second moves the clock to 04:58.
		List<string> shows = Host.Shows (Host.Play (Host.ToLevel1 + "wait 1\nclick _GameManager OnPause\nshow\nwait 2\nshow\nclick _GameManager OnResume\nwait 1\nshow\n"));
		Assert.Contains ("PauseDialog", shows [0]);
		Assert.Contains ("Time text=\"04:59\"", shows [0]);
		Assert.Contains ("Soldier1 anim=walk at (0, 0, 16.9)", shows [0]);
		Assert.Equal (shows [0], shows [1]);
		Assert.DoesNotContain ("PauseDialog", shows [2]);
		Assert.Contains ("Time text=\"04:58\"", shows [2]);
	}

	[Fact]
	public void HudShowsScoreAndTimeLeft () {
		// A kill scores 500. After 1 + 5 s of play the clock reads 04:54, since 300 − 6 = 294 s.
		List<string> shows = Host.Shows (Host.Play (Host.ToLevel1 + "show\nwait 1\nshow\n" + Host.Repeat ("hit _MoveToPlayer bullet", 7) + "wait 5\nshow\n"));
		Assert.Contains ("Score text=\"0\"\nTime text=\"05:00\"", shows [0]);
		Assert.Contains ("Time text=\"04:59\"", shows [1]);
		Assert.Contains ("Score text=\"500\"\nTime text=\"04:54\"", shows [2]);
	}

	[Fact]
	public void FormsSwitchAndTakeEachOthersPlace () {
		// Two OnNextVehicle clicks pick the third robot, which the preset R2=1 makes owned, so the
		// level holds R3 and its car V3. The car takes the robot's place and the robot takes the
		// car's, at z 4.6 after 1 s. Camera, controls and minimap target follow the active form.
		string toLevel = "click _MainMenu OnPlay\nclick _Character OnNextVehicle\nclick _Character OnNextVehicle\n" + Host.ShopToLevel1;
		List<string> shows = Host.Shows (Host.Play (toLevel + "show\nclick _VehicleController SetMode 1\nclick _VehicleController OnAccelDown\nwait 1\nshow\n"
			+ "click _VehicleController SetMode 0\nshow\n", Host.NewFolder ("R2=1\n")));
		Assert.Contains ("RobotCamera", shows [0]);
		Assert.Contains ("R3 anim=idle at (0, 0, 0)", shows [0]);
		Assert.Contains ("MiniMap target=R3", shows [0]);
		Assert.Contains ("RobotControls", shows [0]);
		Assert.DoesNotContain ("FightButton", shows [0]);
		Assert.DoesNotContain ("V3", shows [0]);
		Assert.Contains ("VehicleCamera", shows [1]);
		Assert.Contains ("CarControls", shows [1]);
		Assert.Contains ("MiniMap target=V3", shows [1]);
		Assert.Contains ("V3 throttle=1 brake=0 handbrake=0 steer=0 forward speed=8.4 at (0, 0, 4.6)", shows [1]);
		Assert.DoesNotContain ("R3", shows [1]);
		Assert.DoesNotContain ("RobotControls", shows [1]);
		Assert.Contains ("R3 anim=idle at (0, 0, 4.6)", shows [2]);
		Assert.DoesNotContain ("V3", shows [2]);
	}

	[Fact]
	public void CarControlsReachTheCar () {
		// Half throttle with the right button held for 1 s gives steer 1, speed 4.4 and a yaw in
		// the sixties. Brake, handbrake, left steer and the toggle then give reverse at 2.6.
		// ResetVehicle stops the car, and HeadLights shows only between HeadLightOn and
		// HeadLightOff, with LightOn and LightOff swapping.
		List<string> shows = Host.Shows (Host.Play (Host.ToLevel1 + "click _VehicleController SetMode 1\nclick _VehicleController Throttle 0.5\nclick _VehicleController OnRightDown\nwait 1\nshow\n"
			+ "click _VehicleController OnRightUp\nclick _VehicleController OnleftDown\nclick _VehicleController Handbrake 1\nclick _VehicleController breakDown 0.5\nclick _VehicleController OnToggleClick\nshow\n"
			+ "click _VehicleController ResetVehicle\nclick _VehicleController HeadLightOn\nshow\nclick _VehicleController HeadLightOff\nshow\n"));
		Assert.Matches ("V1 throttle=0.5 brake=0 handbrake=0 steer=1 forward speed=4.4 at \\(1.*turned \\(0, 6\\d, 0\\)", shows [0]);
		Assert.Contains ("V1 throttle=0.5 brake=0.5 handbrake=1 steer=-1 reverse speed=2.6", shows [1]);
		Assert.Contains ("speed=0", shows [2]);
		Assert.Contains ("HeadLights", shows [2]);
		Assert.Contains ("LightOff", shows [2]);
		Assert.DoesNotContain ("LightOn", shows [2]);
		Assert.DoesNotContain ("HeadLights", shows [3]);
		Assert.Contains ("LightOn", shows [3]);
	}

	[Fact]
	public void FireRepeatsAtEachFormsPaceUntilReleased () {
		// The robot fires on press and then once a second, so 1.2 s holds two shots. RobotFire
		// keeps input=off until between 0.2 s and 0.3 s after release. The car fires every half
		// second, three shots by 1.05 s, and adds none after release.
		List<string> shows = Host.Shows (Host.Play (Host.ToLevel1 + "click _Instantiate Instant\nshow\nwait 1.2\nshow\nclick _Instantiate OnFireOff\nwait 0.2\nshow\nwait 0.1\nshow\n"
			+ "click _VehicleController SetMode 1\nclick _Instantiate Instant\nwait 1.05\nshow\nclick _Instantiate OnFireOff\nwait 0.6\nshow\n"));
		Assert.Contains ("Flash", shows [0]);
		Assert.Contains ("R1 anim=shoot", shows [0]);
		Assert.Contains ("Weapons sound=shot", shows [0]);
		Assert.Contains ("RobotFire fill=1 input=off", shows [0]);
		Assert.Equal (2, Count (shows [1], "Shot(Clone)"));
		Assert.Contains ("RobotFire fill=1 input=off", shows [2]);
		Assert.Contains ("RobotFire fill=1\n", shows [3]);
		Assert.Equal (3, Count (shows [4], "CarShot(Clone)"));
		Assert.Equal (3, Count (shows [5], "CarShot(Clone)"));
	}

	[Fact]
	public void FasterRobotsFireTwiceASecond () {
		string toLevel = "click _MainMenu OnPlay\nclick _Character OnNextVehicle\nclick _Character OnNextVehicle\nclick _Character OnNextVehicle\n" + Host.ShopToLevel1;
		// R3=1 makes the fourth robot owned. It fires three shots in 1.2 s, against two for the
		// first robot.
		string show = Host.Shows (Host.Play (toLevel + "click _Instantiate Instant\nwait 1.2\nshow\n", Host.NewFolder ("R3=1\n"))) [0];
		Assert.Contains ("R4 anim=shoot", show);
		Assert.Equal (3, Count (show, "Shot(Clone)"));
	}

	[Fact]
	public void ShotsFlyForwardAndEndAtAWallOrTheirLifetime () {
		// A robot shot is at z 10 after 0.45 s. By 5.75 s it has ended at z 114, where an
		// explosion stands, and the explosion is gone 0.3 s later. A car shot is gone between 1.9
		// s and 2 s and leaves no explosion. The leading newline keeps CarShot and EnemyShot lines
		// from matching.
		List<string> shows = Host.Shows (Host.Play (Host.ToLevel1 + "click _Instantiate Instant\nwait 0.05\nclick _Instantiate OnFireOff\nwait 0.4\nshow\nwait 5.3\nshow\nwait 0.3\nshow\n"
			+ "click _VehicleController SetMode 1\nclick _Instantiate Instant\nclick _Instantiate OnFireOff\nwait 1.9\nshow\nwait 0.1\nshow\n"));
		Assert.Contains ("Shot(Clone) at (0, 0, 10)", shows [0]);
		Assert.Contains ("Explosion(Clone) at (0, 0, 114)", shows [1]);
		Assert.DoesNotContain ("\nShot(Clone)", shows [1]);
		Assert.DoesNotContain ("Explosion(Clone)", shows [2]);
		Assert.Contains ("CarShot(Clone)", shows [3]);
		Assert.DoesNotContain ("\nCarShot(Clone)", shows [4]);
		Assert.DoesNotContain ("Explosion(Clone)", shows [4]);
	}
}
