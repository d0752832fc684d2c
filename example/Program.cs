// The start: it does the engine's part for the game. It builds the boot objects and the two scenes in code, as
// loading them would, with every field that the scripts read set (the inspector's part), then passes on the
// commands read from standard input, one a line, each followed by at least one frame.
using System;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

// NGUI's On Click on a button: the method that a click calls.
public class OnClick : MonoBehaviour
{
	public Action handler;
}

/// <summary>
/// Plays the engine for the game: Boot builds the scenes and runs one frame, then Command takes one
/// text command at a time, as Main reads them or the tests send them.
/// </summary>
public static class Program
{
	/// <summary>
	/// Objects that should be active are held inactive until Activate turns them on at the end of a
	/// build. Activate empties the list, so each scene starts with none.
	/// </summary>
	static List<GameObject> shown = new List<GameObject>();

	public static void Main()
	{
		Boot();
		string line;
		while (!Host.quitting && (line = Console.ReadLine()) != null) Command(line);
		// At end of input the game quits as a device would, so OnApplicationQuit is sent and
		// PlayerPrefs are saved. This is skipped when a command has already quit.
		if (!Host.quitting) Application.Quit();
	}

	public static void Boot()
	{
		// Reset clears the scene list, so the scenes are registered after it. Their order gives
		// the indexes: MenuScene 0 and game 1.
		Host.Reset();
		Host.AddScene("MenuScene", BuildMenu);
		Host.AddScene("game", BuildGame);
		// The boot scene: what lives across scenes.
		SoundManager sound = Add<SoundManager>("SoundManager");
		sound.LevelAddSource = sound.gameObject.AddComponent<AudioSource>();
		sound.WinnerSource = sound.gameObject.AddComponent<AudioSource>();
		sound.leveladdClip = new AudioClip { name = "leveladd" };
		sound.winnerClip = new AudioClip { name = "winner" };
		sound.gameObject.AddComponent<KeepObject>();
		GoogleMobileADScript ad = Add<GoogleMobileADScript>("GoogleADMob");
		ad.adUnitId = "interstitial-unit";
		ad.gameObject.AddComponent<KeepObject>();
		// The boot objects wake here, before LoadLevel, which destroys every root object that is
		// not marked to keep.
		Activate();
		Application.LoadLevel("MenuScene");
		// Run(0) still runs one frame, so Start has run on the menu before the first command.
		Host.Run(0);
	}

	static void BuildMenu()
	{
		Camera main = Add<Camera>("MainCamera");
		// The tag lets Camera.main find it. With size 1 on a 640-pixel-high screen, one world unit
		// is 320 pixels.
		main.gameObject.tag = "MainCamera";
		main.orthographicSize = 1;
		main.transform.position = new Vector3(0, 0, -10);
		Add<LogoManager>("LogoManager");
		Add<UILabel>("LevelTitleLabel");
		Add<UILabel>("TitleTitleLabel");
		TweenPosition nameBoard = Tween("NameBoard", 2, 0);
		SubmitText submit = Add<SubmitText>("NameInput");
		submit.input = submit.gameObject.AddComponent<UIInput>();
		NGUI_NewGameButton newGame = Button<NGUI_NewGameButton>(Obj("NewGame"), b => b.Clicked);
		newGame.nameBoard = nameBoard;
		NGUI_StartButton start = Button<NGUI_StartButton>(Obj("Start"), b => b.Clicked);
		start.levelBoard = Tween("LevelBoard", -2, 0);
		start.LevelItem = Obj("LevelItem");
		start.gameObject.AddComponent<NGUI_ButtonScaleAni>();
		TweenPosition deleteBoard = Tween("DeleteBoard", 2, 0);
		NGUI_DeletButton delete = Button<NGUI_DeletButton>(Obj("Delete"), b => b.Clicked);
		NGUI_DeletButton yes = Button<NGUI_DeletButton>(Obj("Yes"), b => b.Clicked);
		NGUI_DeletButton no = Button<NGUI_DeletButton>(Obj("No"), b => b.Clicked);
		// The chained assignment sets one flag on each of the three buttons, and all three share
		// the one DeleteBoard tween.
		delete.isButton = yes.isYes = no.isNo = true;
		delete.delete = yes.delete = no.delete = deleteBoard;
		NGUI_ConfirmButton confirm = Button<NGUI_ConfirmButton>(Obj("Confirm"), b => b.Clicked);
		confirm.nameBoard = nameBoard;
		confirm.startButton = start.gameObject;
		confirm.levelItem = start.LevelItem;
		confirm.newGameButton = newGame.gameObject;
		confirm.DeleteButton = delete.gameObject;
		AniManager ani = Add<AniManager>("AniManager");
		ani.PlayTween = Tween("Play", -0.2f, 0.6f);
		ani.ExitTween = Tween("Exit", -0.5f, -0.9f);
		// Play has no component of its own for a click to call, so its OnClick goes straight to
		// AniManager.ClickPlay.
		ani.PlayTween.gameObject.AddComponent<OnClick>().handler = ani.ClickPlay;
		Button<Quit>(ani.ExitTween.gameObject, b => b.Clicked);
		NGUI_GameTypeButton easy = Mode("Easy", 0.3f), normal = Mode("Normal", 0), hard = Mode("Hard", -0.3f);
		easy.isEasyMode = normal.isNormalMode = hard.isHardMode = true;
		ani.EasyButton = easy.gameObject;
		ani.NormalButton = normal.gameObject;
		ani.HardButton = hard.gameObject;
		Button<MoreGames>(Obj("MoreGames"), b => b.getMoreGames);
		Button<NGUI_GameTypeButton>(Obj("MoreGamesMode"), b => b.LoadGame).isMoreGameButton = true;
		// Through the main camera (320 pixels a unit, centred at 480, 320), the markers at (-1.5,
		// 1) and (1.5, -1) land at (0, 640) and (960, 0): the whole screen.
		UIViewport viewport = Add<Camera>("ViewportCamera").gameObject.AddComponent<UIViewport>();
		viewport.topLeft = Obj("TopLeft").transform;
		viewport.topLeft.position = new Vector3(-1.5f, 1, 0);
		viewport.bottomRight = Obj("BottomRight").transform;
		viewport.bottomRight.position = new Vector3(1.5f, -1, 0);
		Activate();
	}

	static void BuildGame()
	{
		LoadGame game = Add<LoadGame>("LoadGame");
		game.timeLabel = Add<UILabel>("TimeLabel");
		game.overBoard = Tween("OverBoard", 2, 0);
		game.levelLabel = Add<UILabel>("LevelLabel");
		game.levelBar = Add<UIProgressBar>("LevelBar");
		game.overTimerLabel = Add<UILabel>("OverTimerLabel");
		// Built inactive and never activated, it is a prefab for the pool to clone, so Find never
		// sees it.
		SelfDespawn effect = Add<SelfDespawn>("SmashEffect", false);
		effect.LifeTime = 1;
		effect.PoolName = "MemoryPool";
		effect.gameObject.AddComponent<ParticleSystem>();
		game.smashEffect = effect.transform;
		// Continue and Exit are not listed for Activate, so they start hidden.
		NGUI_GameButton next = Button<NGUI_GameButton>(Obj("Continue", false), b => b.Clicked);
		NGUI_GameButton exit = Button<NGUI_GameButton>(Obj("Exit", false), b => b.Clicked);
		next.isContinue = exit.isExit = true;
		game.contineuButton = next.gameObject;
		game.ExitButton = exit.gameObject;
		// The pool name is set before Activate, so the pool's Awake registers it under that name.
		Add<SpawnPool>("MemoryPool").poolName = "MemoryPool";
		Button<ChangeSceneButtonEvent>(Obj("Menu"), b => b.ChangeScene).targetSceneName = "MenuScene";
		Activate();
	}

	// A scene's objects are made inactive, so that their fields are set before Awake, as a scene load does.
	static GameObject Obj(string name, bool active = true)
	{
		GameObject g = new GameObject(name);
		// A new object is active, so it is switched off before any component is added, which holds
		// Awake back until Activate.
		g.SetActive(false);
		if (active) shown.Add(g);
		return g;
	}

	static void Activate()
	{
		// Components wake in the order their objects were built, with every field of the scene
		// already set.
		shown.ForEach(g => g.SetActive(true));
		shown.Clear();
	}

	static T Add<T>(string name, bool active = true) where T : Component { return Obj(name, active).AddComponent<T>(); }

	static T Button<T>(GameObject g, Func<T, Action> handler) where T : Component
	{
		T button = g.AddComponent<T>();
		// handler(button) gives the method bound to this component: b => b.Clicked gives
		// button.Clicked.
		g.AddComponent<OnClick>().handler = handler(button);
		return button;
	}

	// A board or button that slides from (fromX, fromY) to (0, toY).
	static TweenPosition Tween(string name, float fromY, float toY, bool active = true, float fromX = 0)
	{
		TweenPosition tween = Add<TweenPosition>(name, active);
		// The object rests at from until the tween is played.
		tween.from = tween.transform.localPosition = new Vector3(fromX, fromY, 0);
		tween.to = new Vector3(0, toY, 0);
		tween.duration = 0.3f;
		return tween;
	}

	// A difficulty button, hidden until Play shows it.
	static NGUI_GameTypeButton Mode(string name, float y)
	{
		TweenPosition tween = Tween(name, y, y, false, 2);
		return Button<NGUI_GameTypeButton>(tween.gameObject, b => b.LoadGame);
	}

	public static void Command(string line)
	{
		line = line.Trim();
		// The first word names the command and rest is everything after it: "move TopLeft -1 0.5
		// 0" puts "TopLeft" in words[1] and the numbers in words 2 to 4. The split is on single
		// spaces, so a double space leaves an empty word.
		string[] words = line.Split(' ');
		string rest = line.Substring(words[0].Length).Trim();
		try
		{
			switch (words[0])
			{
				// ?. skips the call when no active object has that name. An object without OnClick
				// throws instead, and the catch below reports it.
				case "click": Named(rest)?.GetComponent<OnClick>().handler(); break;
				case "press": Named(rest)?.GetComponent<NGUI_ButtonScaleAni>().buttonPress(); break;
				case "release": Named(rest)?.GetComponent<NGUI_ButtonScaleAni>().buttonRelease(); break;
				case "type":
					SubmitText submit = (SubmitText)GameObject.FindObjectOfType(typeof(SubmitText));
					submit.input.value = rest;
					submit.MySubmitFunction();
					break;
				case "finish":
					LoadGame game = (LoadGame)GameObject.FindObjectOfType(typeof(LoadGame));
					// The time is passed as text. Setting isGameOver hands the end of the round to
					// LoadGame in the frames that follow.
					game.playerTime = rest;
					game.isGameOver = 1;
					break;
				case "smash": Named("LoadGame")?.SendMessage("ShowSmashEffect", Vector(words, 1)); break;
				// There is no ?. here, so a missing object prints its line, then throws and is
				// reported as an error.
				case "move": Named(words[1]).transform.position = Vector(words, 2); break;
				// This returns before the extra frame: wait 0.3 runs round(0.3 / 0.02) = 15
				// frames, and any wait runs at least one.
				case "wait": Host.Run(float.Parse(rest)); return;
				case "show": Show(); break;
				case "": break;
				default: Console.WriteLine("unknown command: " + words[0]); break;
			}
			// Every other command, even an empty or unknown one, is followed by one frame.
			Host.Run(0);
		}
		catch (Exception e)
		{
			// Parse failures, missing words and exceptions from the scripts are printed, and
			// reading goes on.
			Console.WriteLine("error: " + e.Message);
		}
	}

	static GameObject Named(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null) Console.WriteLine("no active object named " + name);
		return g;
	}

	static Vector3 Vector(string[] words, int first)
	{
		return new Vector3(float.Parse(words[first]), float.Parse(words[first + 1]), float.Parse(words[first + 2]));
	}

	static void Show()
	{
		// Lists only live objects, adding text, value, bar and camera fields where the object has
		// them.
		Console.WriteLine("scene " + Host.SceneName);
		foreach (GameObject g in Host.Objects)
		{
			UILabel label = g.GetComponent<UILabel>();
			UIInput input = g.GetComponent<UIInput>();
			UIProgressBar bar = g.GetComponent<UIProgressBar>();
			Camera cam = g.GetComponent<Camera>();
			Console.WriteLine("  " + g.name + " at " + g.transform.position + " scale " + g.transform.localScale
				+ (label != null ? " text \"" + label.text + "\"" : "")
				+ (input != null ? " value \"" + input.value + "\"" : "")
				+ (bar != null ? " bar " + bar.value : "")
				+ (cam != null ? " " + cam.rect + " size " + cam.orthographicSize : ""));
		}
	}
}
