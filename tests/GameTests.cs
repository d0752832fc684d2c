/*
 * Runs the game through Program.Command, as lines from standard input would, then checks live
 * objects, saved PlayerPrefs and printed lines. Boot resets the engine and builds the menu, so
 * PlayerPrefs set before it stand for an earlier save, and booting again plays a restart. Waits
 * are counted in frames of 0.02 s, and each command other than wait adds one frame, which several
 * timing checks rely on. The constructor gives every test empty PlayerPrefs and its own captured
 * output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// There is one engine: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as example/ wires it, with empty PlayerPrefs in a file of the tests' own.
public class GameTests
{
	/// <summary>
	/// All tests share this one file in the temp folder. Each constructor deletes it, so reading it
	/// shows only what the current test saved.
	/// </summary>
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
	/// <summary>
	/// xUnit makes a new instance for each test, so each test's printed lines start empty.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// PlayerPrefs reads this variable at every Save but loads its values only once per
		// process, so the values in memory are cleared as well.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		File.Delete(prefs);
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	static void Run(params string[] commands)
	{
		foreach (string command in commands) Program.Command(command);
	}

	/// <summary>
	/// Find sees live objects only, so a hidden object gives a NullReferenceException and fails the
	/// test.
	/// </summary>
	static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>
	/// Gives false for a hidden object as well as a missing one.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name) != null; }

	static float Y(string name) { return GameObject.Find(name).transform.localPosition.y; }

	int Lines(string start) { return output.ToString().Split('\n').Count(l => l.StartsWith(start)); }

	[Fact]
	public void NewGameSlidesTheNameBoardInAndIsGoneOnceANameIsSaved()
	{
		Program.Boot();
		// The click adds one frame and wait 0.3 adds 15. That makes 16 × 0.02 = 0.32 s, past the
		// 0.3 s tween, so the clamp puts the board exactly at 0.
		Run("click NewGame", "wait 0.3");
		Assert.Equal(0, Y("NameBoard"));
		PlayerPrefs.SetString("HeroName", "Ann");
		// Booting again plays a restart with the name saved: Reset drops the objects, but
		// PlayerPrefs keep their values in memory.
		Program.Boot();
		Assert.False(Shown("NewGame"));
	}

	[Fact]
	public void TheTypedNameIsSavedAtOnceAndTheInputCleared()
	{
		Program.Boot();
		Run("type Ann");
		Assert.Equal("Ann", PlayerPrefs.GetString("HeroName"));
		// The file already holds the name, so it was saved during the command, not at quit.
		Assert.Contains("Ann", File.ReadAllText(prefs));
		Assert.Null(Get<UIInput>("NameInput").value);
	}

	[Fact]
	public void ConfirmPutsTheNameBoardBackAndShowsTheStartControls()
	{
		Program.Boot();
		string[] controls = { "Start", "LevelItem", "Delete" };
		// These are hidden first, so seeing them afterwards shows that Confirm turned them on.
		foreach (string name in controls) GameObject.Find(name).SetActive(false);
		Run("click NewGame", "wait 0.3", "click Confirm", "wait 0.3");
		Assert.Equal(2, Y("NameBoard"));
		Assert.All(controls, name => Assert.True(Shown(name)));
		Assert.False(Shown("NewGame"));
	}

	[Fact]
	public void StartSlidesTheLevelBoardIn()
	{
		Program.Boot();
		Run("click Start", "wait 0.3");
		Assert.Equal(0, Y("LevelBoard"));
	}

	[Fact]
	public void PlayShowsTheDifficultiesWithTheirTweensThenReversesAndHidesThem()
	{
		Program.Boot();
		string[] modes = { "Easy", "Normal", "Hard" };
		Run("click Play", "wait 0.3");
		Assert.All(modes, name => Assert.Equal(0, GameObject.Find(name).transform.localPosition.x));
		Run("click Play", "wait 0.3");
		Assert.All(modes, name => Assert.Equal(2, GameObject.Find(name).transform.localPosition.x));
		// Within three frames of the reverse slide ending at x 2, all three buttons are hidden.
		Run("wait 0.06");
		Assert.All(modes, name => Assert.False(Shown(name)));
		// A third Play, 0.12 s into the reverse slide (the click plus 5 frames), keeps them shown.
		Run("click Play", "wait 0.3", "click Play", "wait 0.1", "click Play", "wait 0.5");
		Assert.All(modes, name => Assert.True(Shown(name)));
	}

	[Fact]
	public void ADifficultySetsTheGameTypeAndLoadsTheGame()
	{
		Program.Boot();
		// There is no wait between the clicks, so Hard must answer while it is still sliding in.
		Run("click Play", "click Hard");
		Assert.Equal(3, GlobeBoard.GameType);
		Assert.Equal("game", Host.SceneName);
		Assert.Equal(3, Get<LoadGame>("LoadGame").GameType);
	}

	[Fact]
	public void BothMoreGamesButtonsOpenTheStorePage()
	{
		Program.Boot();
		Run("click MoreGames", "click MoreGamesMode");
		Assert.Equal(2, Lines("url opened: https://play.google.com/store/search?q=pub:"));
		Assert.Equal("MenuScene", Host.SceneName);
	}

	[Fact]
	public void TheMenuShowsANewHerosLevelAndTitle()
	{
		Program.Boot();
		Assert.Equal("Lv. 1", Get<UILabel>("LevelTitleLabel").text);
		Assert.Equal("Neonate", Get<UILabel>("TitleTitleLabel").text);
	}

	/// <summary>
	/// The values come in pairs across each edge: 3 and 4, then 50 and 51.
	/// </summary>
	[Theory]
	[InlineData(3, "Neonate")]
	[InlineData(4, "Kindergarten")]
	[InlineData(50, "Ordinary")]
	[InlineData(51, "Super Man")]
	public void TitlesChangeAtTheirLevelEdges(int level, string title)
	{
		PlayerPrefs.SetInt("HeroLevel", level);
		Program.Boot();
		Assert.Equal("Lv. " + level, Get<UILabel>("LevelTitleLabel").text);
		Assert.Equal(title, Get<UILabel>("TitleTitleLabel").text);
	}

	[Fact]
	public void DeleteNoPutsTheBoardBackAndYesClearsTheSaveAndReloads()
	{
		PlayerPrefs.SetString("HeroName", "Ann");
		PlayerPrefs.SetInt("HeroLevel", 7);
		Program.Boot();
		Run("click Delete", "wait 0.3");
		Assert.Equal(0, Y("DeleteBoard"));
		Run("click No", "wait 0.3");
		Assert.Equal(2, Y("DeleteBoard"));
		// Yes plus wait 0.1 is 6 frames, or 0.12 s. By then the save is gone, but the menu has
		// loaded only once, at boot; the reload comes within 0.1 s more.
		Run("click Delete", "wait 0.3", "click Yes", "wait 0.1");
		// The default comes back, so no string is stored under the key.
		Assert.Equal("n", PlayerPrefs.GetString("HeroName", "n"));
		Assert.Equal(1, Lines("scene loaded: MenuScene"));
		Run("wait 0.1");
		Assert.Equal(2, Lines("scene loaded: MenuScene"));
		Assert.True(Shown("NewGame"));
		Assert.Equal("Lv. 1", Get<UILabel>("LevelTitleLabel").text);
	}

	[Fact]
	public void ExitQuits()
	{
		Program.Boot();
		Run("click Exit");
		Assert.True(Host.quitting);
		Assert.Equal(1, Lines("quitting"));
	}

	[Fact]
	public void PressScalesTheButtonUpAndReleaseBack()
	{
		Program.Boot();
		Run("press Start");
		Assert.Equal(new Vector3(1.02f, 1.02f, 1), GameObject.Find("Start").transform.localScale);
		Run("release Start");
		Assert.Equal(new Vector3(1, 1, 1), GameObject.Find("Start").transform.localScale);
	}

	[Fact]
	public void TheMenuButtonLoadsItsTargetScene()
	{
		Program.Boot();
		Run("click Play", "click Easy", "click Menu");
		Assert.Equal("MenuScene", Host.SceneName);
	}

	[Fact]
	public void AFinishedRoundAddsExperienceAndLevelsTheHeroUp()
	{
		PlayerPrefs.SetInt("HeroLevel", 2);
		PlayerPrefs.SetInt("CurrentExp", 151);
		Program.Boot();
		Run("click Play", "click Easy", "finish 12", "wait 3");
		Assert.Equal("Timer: 12", Get<UILabel>("OverTimerLabel").text);
		Assert.Equal(1, Lines("sound played: winner"));
		Assert.Equal(1, Lines("sound played: leveladd"));
		Assert.Equal("3", Get<UILabel>("LevelLabel").text);
		// 200 experience from 151 of 200: the bar fills at 201, level 3 needs 50 × 3² = 450 and restarts at 1,
		// then 150 more: 151 of 450 is 33 %.
		Assert.Contains("HeroLevel\ti\t3", File.ReadAllText(prefs));
		Assert.Contains("CurrentExp\ti\t151", File.ReadAllText(prefs));
		Assert.Equal(0.33, Get<UIProgressBar>("LevelBar").value, 3);
	}

	[Fact]
	public void TheInterstitialIsShownOnceThenContinueAndExitAppear()
	{
		Program.Boot();
		// Counting from finish, 71 frames (1.42 s) show no ad and 81 (1.62 s) show one. The
		// buttons appear by 106 frames (2.12 s), and the ad is not shown again.
		Run("click Play", "click Easy", "finish 12", "wait 1.4");
		Assert.Equal(0, Lines("interstitial shown"));
		Run("wait 0.2");
		Assert.Equal(1, Lines("interstitial shown: interstitial-unit"));
		Assert.False(Shown("Continue"));
		Run("wait 0.5");
		Assert.True(Shown("Continue") && Shown("Exit"));
		Run("wait 2");
		Assert.Equal(1, Lines("interstitial shown"));
	}

	[Fact]
	public void ContinueReloadsTheRoundAndExitLoadsTheMenu()
	{
		Program.Boot();
		// wait 2.1 reaches the 2.12 s mark from finish, by which Continue is shown.
		Run("click Play", "click Easy", "finish 12", "wait 2.1", "click Continue");
		Assert.Equal(2, Lines("scene loaded: game"));
		Assert.Equal(0, Get<LoadGame>("LoadGame").isGameOver);
		Assert.False(Shown("Continue"));
		Run("finish 12", "wait 2.1", "click Exit");
		Assert.Equal("MenuScene", Host.SceneName);
	}

	[Fact]
	public void ASmashEffectIsSpawnedFromThePoolAndDespawnsAfterItsLifeTime()
	{
		Program.Boot();
		Run("click Play", "click Easy", "smash 1 2 3");
		// Instantiate names the clone after its source, with (Clone) appended.
		GameObject effect = GameObject.Find("SmashEffect(Clone)");
		Assert.Equal(new Vector3(1, 2, 3), effect.transform.position);
		Assert.Same(GameObject.Find("MemoryPool").transform, effect.transform.parent);
		Assert.Equal(1, Lines("particles played: SmashEffect(Clone)"));
		Run("wait 1");
		// Assert.Null would fail here: the destroyed object is still a reference, and only the
		// overloaded == compares it equal to null.
		Assert.True(effect == null);
	}

	[Fact]
	public void KeptObjectsOutliveALoadAndSingletonsReachTheNewInstance()
	{
		Program.Boot();
		GameObject sound = GameObject.Find("SoundManager");
		Run("click Play", "click Easy");
		// Kept so it can be compared with the instance made by the next load.
		LoadGame first = LoadGame.Instance;
		Run("click Menu", "click Play", "click Easy");
		Assert.Same(sound, GameObject.Find("SoundManager"));
		Assert.NotSame(first, LoadGame.Instance);
		Assert.Same(Get<LoadGame>("LoadGame"), LoadGame.Instance);
	}

	[Fact]
	public void TheViewportCameraFollowsItsMarkers()
	{
		Program.Boot();
		// The expected rect matches the marker points as fractions of the screen: x is 160 / 960,
		// y is 160 / 640, width is 640 / 960 and height is 320 / 640.
		Run("move TopLeft -1 0.5 0", "move BottomRight 1 -0.5 0");
		Camera camera = Get<Camera>("ViewportCamera");
		// Through the main camera (size 1 on 960 × 640) the markers land at (160, 480) and (800, 160).
		Assert.Equal(1 / 6.0, camera.rect.x, 3);
		Assert.Equal(0.25, camera.rect.y, 3);
		Assert.Equal(2 / 3.0, camera.rect.width, 3);
		Assert.Equal(0.5, camera.rect.height, 3);
		Assert.Equal(0.5, camera.orthographicSize, 3);
	}

	// At level 10 the bar (5000) never fills: the experience saved is 1 plus the reward, 100, 200 or 400 × level
	// by difficulty, times the share for the time.
	[Theory]
	[InlineData("Easy", "29.9", 1000)]
	[InlineData("Easy", "30", 500)]
	[InlineData("Normal", "29.9", 2000)]
	[InlineData("Normal", "30", 1600)]
	[InlineData("Normal", "60", 800)]
	[InlineData("Hard", "49.9", 4000)]
	[InlineData("Hard", "50", 2800)]
	[InlineData("Hard", "180", 1200)]
	public void ExperienceByDifficultyAndTime(string mode, string time, int reward)
	{
		PlayerPrefs.SetInt("HeroLevel", 10);
		Program.Boot();
		Run("click Play", "click " + mode, "finish " + time, "wait 5");
		// For example, Normal at 30 s: the full 200 × 10 = 2000 is paid at 0.8, giving 1600, so
		// 1601 is saved.
		Assert.Equal(1 + reward, PlayerPrefs.GetInt("CurrentExp"));
	}

	[Fact]
	public void TheLevelBarShowsWholePercents()
	{
		PlayerPrefs.SetInt("HeroLevel", 2);
		PlayerPrefs.SetInt("CurrentExp", 131);
		Program.Boot();
		Run("click Play", "click Easy");
		// 131 of 200 is 65.5 %, shown as 65.
		Assert.Equal(0.65, Get<UIProgressBar>("LevelBar").value, 3);
	}
}
