/*
 * Plays the menus before a level: the main menu's language and quit dialog, the robot shop, level
 * selection and the typed briefing. It then checks that progress written to playerprefs.txt
 * carries into a second run on the same folder. Folders preset with lines such as Totalcash, R1 or
 * lastunlock give a test the cash, owned robots and unlocked levels it needs, and the prefs
 * command prints them back. Scene changes are read from the loaded lines at the end of the output.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The menus before a level, and progress kept.
/// </summary>
public class MenuTests {
	[Fact]
	public void MainMenuDefaultsToEnglishAndAsksBeforeQuitting () {
		// ExitYes quits, so the last show prints nothing and only three of the four shows appear.
		// OpenURL prints each store link as an open line.
		string output = Host.Play ("show\nkey Escape\nshow\nclick _MainMenu ExitNo\nshow\nclick _MainMenu OnRateus\nclick _MainMenu OnMore\n"
			+ "click _MainMenu OnPlay\nclick _Character OnBack\nclick _MainMenu ExitYes\nshow\n");
		List<string> shows = Host.Shows (output);
		Assert.Equal (3, shows.Count);
		Assert.Contains ("PlayLabel text=\"PLAY\"", shows [0]);
		Assert.DoesNotContain ("ExitDialog", shows [0]);
		Assert.Contains ("ExitDialog", shows [1]);
		Assert.DoesNotContain ("ExitDialog", shows [2]);
		Assert.Contains ("open https://play.google.com/store/apps/dev?id=com.example.futuristic.robot.fight&hl=en\nopen https://play.google.com/store/apps/dev?id=DEVELOPER_ID&hl=en", output);
		Assert.EndsWith ("loaded CharacterSelection\nloaded MainMenu\n", output);
	}

	[Fact]
	public void LanguageSwitchesEveryLabelAndImage () {
		// Language 0 switches the label and title sprite to the Chinese set, and language 1
		// switches them back to English.
		List<string> shows = Host.Shows (Host.Play ("click _MainMenu OnLanguage 0\nshow\nclick _MainMenu OnLanguage 1\nshow\n"));
		Assert.Contains ("PlayLabel text=\"开始\"\nTitle fill=1 sprite=title_chinese", shows [0]);
		Assert.Contains ("PlayLabel text=\"PLAY\"\nTitle fill=1 sprite=title_english", shows [1]);
	}

	[Fact]
	public void ShopStepsThroughRobotsAndSellsThem () {
		string folder = Host.NewFolder ("Totalcash=16000\n");
		// With 16000 cash, four OnNextVehicle clicks show Robot4 at 15000. Buying asks first, and
		// Buycancel changes nothing. The confirmed purchase leaves 1000, so Robot3 at 10000 can't
		// be paid, and NoCashDialog closes between 2.9 s and 3 s later. Robot4 is stored as R3=1
		// with robotNo=3.
		string output = Host.Play ("click _MainMenu OnPlay\nshow\nclick _Character OnNextVehicle\nclick _Character OnNextVehicle\nclick _Character OnNextVehicle\n"
			+ "click _Character OnNextVehicle\nshow\nclick _Character OnBuyClick\nshow\nclick _Character Buycancel\nclick _Character OnBuyClick\nclick _Character BuyButton\nshow\n"
			+ "click _Character OnPreviousVehicle\nclick _Character BuyButton\nshow\nwait 2.9\nshow\nwait 0.1\nshow\nprefs\nclick _Character OnSelect\n", folder);
		List<string> shows = Host.Shows (output);
		Assert.Contains ("Robots at (0, 0, 0)\nRobot1 at (0, 0, 0)\nNextArrow at (0, 0, 0)\nSelectButton at (0, 0, 0)\nCash text=\"16000\"\nPrice text=\"SELECTED\"", shows [0]);
		Assert.Contains ("Robots at (0, 0, 0)\nRobot4 at (0, 0, 0)\nPreviousArrow at (0, 0, 0)\nBuyButton at (0, 0, 0)\nCash text=\"16000\"\nPrice text=\"15000\"", shows [1]);
		Assert.Contains ("BuyPrompt", shows [2]);
		Assert.Contains ("SelectButton at (0, 0, 0)\nCash text=\"1000\"", shows [3]);
		Assert.DoesNotContain ("BuyPrompt", shows [3]);
		Assert.Contains ("Robot3 at (0, 0, 0)", shows [4]);
		Assert.Contains ("Cash text=\"1000\"\nPrice text=\"10000\"\nNoCashDialog", shows [4]);
		Assert.Contains ("NoCashDialog", shows [5]);
		Assert.DoesNotContain ("NoCashDialog", shows [6]);
		Assert.Contains ("R3=1\n", shows [6]);
		Assert.Contains ("Totalcash=1000\n", shows [6]);
		Assert.Contains ("robotNo=3\n", shows [6]);
		Assert.EndsWith ("loaded LevelSelection\n", output);
	}

	[Fact]
	public void ShopRefusesAnOwnedRobotAndSellsAtTheExactPrice () {
		string folder = Host.NewFolder ("Totalcash=10000\nR1=1\n");
		// BuyButton on Robot2, owned through R1=1, charges nothing and shows NoCashDialog. Robot3
		// costs exactly the 10000 held and is sold, leaving 0.
		List<string> shows = Host.Shows (Host.Play ("click _MainMenu OnPlay\nclick _Character OnNextVehicle\nclick _Character BuyButton\nshow\n"
			+ "click _Character OnNextVehicle\nclick _Character BuyButton\nshow\nprefs\n", folder));
		Assert.Contains ("Cash text=\"10000\"\nPrice text=\"SELECTED\"\nNoCashDialog", shows [0]);
		Assert.Contains ("Cash text=\"0\"", shows [1]);
		Assert.Contains ("R2=1\n", shows [1]);
		Assert.Contains ("robotNo=2\n", shows [1]);
	}

	[Fact]
	public void LevelSelectOpensUnlockedLevelsOnly () {
		// With lastunlock=3 the first lock shown is Lock4, so levels one to three are open.
		// OnLevel takes a zero-based index: 3 opens LockedDialog, while 2 goes on to the briefing.
		string output = Host.Play ("click _MainMenu OnPlay\nclick _Character OnSelect\nclick _LevelSelection onBack\nclick _Character OnSelect\nshow\n"
			+ "click _LevelSelection OnLevel 3\nclick _LevelSelection OnLevelSelect\nshow\nclick _LevelSelection OnOkUnlockDialogue\n"
			+ "click _LevelSelection OnLevel 2\nclick _LevelSelection OnLevelSelect\n", Host.NewFolder ("lastunlock=3\n"));
		List<string> shows = Host.Shows (output);
		Assert.Contains ("LevelSelection at (0, 0, 0)\nLock4", shows [0]);
		Assert.Contains ("Preview fill=1 sprite=preview4\nLockedDialog", shows [1]);
		Assert.Contains ("loaded CharacterSelection\nloaded LevelSelection\n", output);
		Assert.EndsWith ("loaded Objective\n", output);
	}

	[Fact]
	public void BriefingTypesLetterByLetterThenLoadsTheLevel () {
		string toBriefing = "click _MainMenu OnPlay\nclick _Character OnSelect\nclick _LevelSelection OnLevel 8\nclick _LevelSelection OnLevelSelect\n";
		// After 1 s the briefing has typed 7 characters with a letter sound. SkipClick fills in
		// the whole text and hides SkipButton. Level index 8 then loads as level9, between 0.95 s
		// and 1.15 s after the skip.
		string output = Host.Play (toBriefing + "wait 1\nshow\nclick _Objective SkipClick\nshow\nwait 0.95\nshow\nwait 0.2\n", Host.NewFolder ("lastunlock=10\n"));
		List<string> shows = Host.Shows (output);
		Assert.Contains ("Objective sound=letter at (0, 0, 0)\nObjectiveText text=\"You hav\"\nSkipButton", shows [0]);
		Assert.Contains ("ObjectiveText text=\"You have to kill all the enemies shown on map.You can kill by both modes Robot or by switching to car.\"\n", shows [1]);
		Assert.DoesNotContain ("SkipButton", shows [1]);
		Assert.StartsWith ("Objective\n", shows [2]);
		Assert.EndsWith ("loaded level9\n", output);

		// With language=0 the Chinese text shows 3 characters after 0.3 s.
		shows = Host.Shows (Host.Play (toBriefing + "wait 0.3\nshow\n", Host.NewFolder ("lastunlock=10\nlanguage=0\n")));
		Assert.Contains ("ObjectiveText text=\"你必须\"", shows [0]);
	}

	[Fact]
	public void ProgressSurvivesARestart () {
		// Both plays share one folder. The first sets Chinese and wins level 1, and the second
		// starts with the Chinese label, 3500 cash and Lock3 as the first lock.
		string folder = Host.NewFolder ();
		Host.Play ("click _MainMenu OnLanguage 0\n" + Host.ToLevel1 + "click _Instantiate Instant\nwait 12\n", folder);
		List<string> shows = Host.Shows (Host.Play ("show\nclick _MainMenu OnPlay\nshow\nclick _Character OnSelect\nshow\n", folder));
		Assert.Contains ("PlayLabel text=\"开始\"", shows [0]);
		Assert.Contains ("Cash text=\"3500\"", shows [1]);
		Assert.Contains ("LevelSelection at (0, 0, 0)\nLock3", shows [2]);
	}
}
