// The start plays Unity's part: it builds the scenes of shared/scene.md in code (no engine scene
// file is written), with the game's own scripts on them, and takes the typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene as a tree of GameObjects that stays outside the engine until Engine.Load. No
/// behaviour gets Awake or OnEnable while its siblings and children are still missing. Command then
/// drives the loaded scene by calling handlers, feeding input and running frames.
/// </summary>
public static class Scenes
{
	/// <summary>Each button and the handler that the scene's button would call.</summary>
	public static readonly Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();

	/// <summary>
	/// The cast holds because the stub GameObject always starts with a RectTransform. An object
	/// built with active false stays off until a script calls SetActive(true) on it.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float width = 0, float height = 0, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.SetParent(parent.transform);
		((RectTransform)g.transform).sizeDelta = new Vector2(width, height);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// The handler is keyed by the object, not its name, so two buttons may share a name; click
	/// takes the first active one of that name.
	/// </summary>
	static GameObject Button(string name, GameObject parent, Action handler, bool active = true)
	{
		GameObject g = Make(name, parent, active: active);
		buttons[g] = handler;
		return g;
	}

	static T With<T>(GameObject g) where T : Component, new() => g.AddComponent<T>();

	/// <summary>
	/// Emptying buttons and the asset table with the scene keeps click and Resources.Load from
	/// reaching objects that Engine.Unload has destroyed.
	/// </summary>
	static void Clear()
	{
		Engine.Unload();
		buttons.Clear();
		Resources.assets.Clear();
	}

	/// <summary>Scene 1: the game.</summary>
	public static void Game(int width = 960, int height = 640)
	{
		Clear();
		GameObject camera = Make("Main Camera", null);
		// Camera.main looks for this tag on an active object.
		camera.tag = "MainCamera";
		Camera cam = With<Camera>(camera);
		// These sizes set the screen-to-world shift: with 960 by 640, a tap at (480, 320) lands on
		// world (0, 0).
		cam.pixelWidth = width;
		cam.pixelHeight = height;
		With<WorkingDemo>(camera);

		GameObject canvas = Make("Canvas", null, width, height);
		AudioSource music = With<AudioSource>(canvas);
		// Loading wakes the canvas's own behaviours before its children's, so Main and
		// AdMobController get Awake before MainMenu, a child, gets OnEnable.
		With<Main>(canvas);
		With<AdMobController>(canvas);
		GameObject backdrop = Make("backdrop", canvas);
		With<Renderer>(backdrop);
		With<ScrollScript>(backdrop).speed = 0.1f;

		GameObject m = Make("MainMenu", canvas, width, height);
		MainMenu menu = With<MainMenu>(m);
		Make("BackGround", m, width, height);
		Make("Ray", m);
		Make("Logo", m);
		Button("Btn-NewGame", m, menu.NewGameButton);
		Button("Btn-Continue", m, menu.ContinueGameButton);
		Button("Btn-Help", m, menu.HelpButtonClick);
		Button("Btn-RateUs", m, menu.RateUsButtonClick);
		Button("Btn-More", m, menu.MoreAppsButtonCLick);
		With<Image>(Button("Btn-Sound", m, menu.SoundButtonClick)).sprite = new Sprite { name = "Buttons/Sound-on-button" };
		Make("Btn-Fb", m);
		Make("Btn-Tw", m);
		Make("Btn-Mail", m);
		Make("Audio Button", canvas);

		GameObject reset = Make("Reset-Dialog", canvas, active: false);
		With<Image>(reset);
		GameObject dialog = Make("Dialog_Back", reset);
		Button("Btn-Yes", dialog, menu.YesButtonClick);
		Button("Btn-No", dialog, menu.NoButtonClick);
		GameObject noInternet = Make("No-InternetDialog", canvas, active: false);
		With<Image>(noInternet);
		With<Image>(Make("Image", noInternet));

		GameObject help = Make("Help", canvas, active: false);
		With<Image>(help);
		GameObject helpBoard = Make("HelpBoard", help, 400, 500);
		SetHelpBoard board = With<SetHelpBoard>(helpBoard);
		Make("hand", helpBoard).tag = "Hand";
		With<Text>(Make("txt-help", Make("scroll-help", help)));
		Button("btn-helpTextNext", help, board.NextTextClick);
		Button("btn-helpTextPre", help, board.PrevTextClick);
		Button("Btn-HelpBack", help, menu.HelpBackClick);

		// Screens built inactive get Awake and OnEnable only when a script first activates them,
		// not at Engine.Load.
		GameObject gp = Make("GamePlay", canvas, width, height, false);
		GamePlay game = With<GamePlay>(gp);
		// Physics2D.Raycast looks only at active CircleCollider2D components, so this collider is
		// what lets a tap hit the pause button, within 28 units of its centre.
		With<CircleCollider2D>(Button("Btn-Pause", gp, game.PauseGame)).radius = 28;
		With<Text>(Make("Goal-Text", Make("Goal", gp)));
		Make("Board", gp, width, height);
		GameObject level = Make("Level", gp, active: false);
		With<Text>(Make("Text_Objective", level));
		foreach (string digit in new[] { "Level_Num", "Level_Num1", "Level_Num2" })
			With<Image>(Make(digit, level));
		// Starts off, so click cannot reach it until a script shows it.
		Button("Btn-Back", level, game.BackToMain, false);
		Button("Btn-Play", level, game.ContinueGame);
		GameObject pause = Make("Pause", gp, active: false);
		Button("Btn-Resume", pause, game.ResumeGame);
		Button("Btn-Replay", pause, game.ReplayGame);
		Button("Btn-Quit", pause, game.QuitGameClickPause);
		Button("Btn-PauseHelp", pause, game.PauseHelpClick);
		GameObject completed = Make("Level-Completed", gp, active: false);
		Button("Btn-NextLevel", completed, game.NextLevelClick);
		Button("Btn-Menu_Completed", completed, game.MenuFromLevelCompleted);
		GameObject failed = Make("Level-Failed", gp, active: false);
		With<AudioSource>(failed);
		Button("Btn-Menu_Failed", failed, game.MenuFromLevelFailed);
		Button("Btn-Replay-Failed", failed, game.ReplayGameLevelFailed);
		With<Text>(Make("Text_LevelFailed", failed));
		GameObject rateUs = Make("RateUs", Make("RateUsDialog", gp, active: false));
		Button("btn-back", rateUs, game.RateUsCloseClick);
		Button("Btn-Rate", rateUs, game.DialogRateUsButtonClick);

		GameObject bug = Bug("Bug", false);
		((RectTransform)bug.transform).sizeDelta = new Vector2(36, 36);
		// Half of the 36-unit size, so the collider matches the drawn bug.
		bug.GetComponent<CircleCollider2D>().radius = 18;
		With<BugExplosion>(bug);
		With<ParticleSystem>(Make("Particles", Bug("Bug-Big", true)));
		foreach (string intro in new[] { "Bug_Red", "Bug_Yellow", "Bug_Purple", "Bug_Black" })
			With<Image>(Prefab(intro, true));

		// Each root joins Engine.roots and its active objects get Awake and OnEnable, camera
		// first; the frame after runs every Start before the first command.
		Engine.Load(camera);
		Engine.Load(canvas);
		music.Play();
		Engine.Frame();
	}

	/// <summary>An asset for Resources.Load, outside the scene.</summary>
	static GameObject Prefab(string name, bool active)
	{
		// Never loaded, so the prefab is outside Engine.All: it gets no frames, messages or
		// collisions, and Find misses it. Instantiate copies activeSelf, so active decides whether
		// each clone starts on.
		GameObject g = Make(name, null, active: active);
		Resources.assets[name] = g;
		return g;
	}

	static GameObject Bug(string name, bool active)
	{
		GameObject g = Prefab(name, active);
		// BugExplosion compares these tags, so each bug's tag equals its prefab name.
		g.tag = name;
		With<Image>(g);
		With<AudioSource>(g);
		With<CircleCollider2D>(g);
		return g;
	}

	/// <summary>Scene 2: the screen stack.</summary>
	public static void Stack(int width = 960, int height = 640)
	{
		Clear();
		GameObject root = Make("Stack", null, width, height);
		Mainstack stack = With<Mainstack>(root);
		GameObject m = Make("main_menu", root, width, height);
		MainMenu2 menu = With<MainMenu2>(m);
		Make("sun_ray", m);
		Button("btn_More", m, menu.btnMoreClick);
		Make("btn_Help", m);
		Button("btn_New", m, stack.clickNewButton);
		GameObject game = Make("game_play", root, active: false);
		Button("btn_Pause", game, stack.clickPause);
		Button("btn_LevelCompleted", game, stack.clickLevelCompleted);
		Make("pause", root, active: false);
		Make("level_complete", root, active: false);
		Engine.Load(root);
		Engine.Frame();
	}

	/// <summary>Runs one typed command; false ends the program.</summary>
	public static bool Command(string line)
	{
		// At most two words, the command and the rest: "tap 480 320" gives "tap" and "480 320"; a
		// blank line gives none and falls to the empty case.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words.Length > 0 ? words[0] : "")
		{
			case "":
				break;
			case "click":
				// The handler runs at once with no frame, so Start of anything it activates waits
				// for a later command that runs frames.
				GameObject button = buttons.Keys.FirstOrDefault(b => b.name == arg && b.activeInHierarchy);
				if (button == null)
					Console.WriteLine("No active button " + arg);
				else
					buttons[button]();
				break;
			case "escape":
				// Input holds a key only until the end of the next frame, so that frame must
				// follow the press.
				Input.PressKey(KeyCode.Escape);
				Engine.Frame();
				break;
			case "tap":
				float[] xy = arg.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				Input.Touch(xy[0], xy[1]);
				Engine.Frame();
				break;
			case "wait":
				// Whole frames at 64 a second, rounded up: "wait 0.5" runs 32 frames and "wait
				// 0.51" runs 33.
				Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				break;
			case "background":
				// Each pass lists the active objects before sending, since a handler may change
				// what is active; one frame runs between the two messages.
				foreach (GameObject g in Engine.All().Where(g => g.activeInHierarchy).ToList())
					g.SendMessage("OnApplicationPause", true);
				Engine.Frame();
				foreach (GameObject g in Engine.All().Where(g => g.activeInHierarchy).ToList())
					g.SendMessage("OnApplicationPause", false);
				break;
			case "select":
				GameObject.Find(arg)?.SendMessage("OnDrawGizmosSelected");
				break;
			case "show":
				foreach (GameObject root in Engine.roots)
					Show(root, "");
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("Unknown command: " + line);
				break;
		}
		return true;
	}

	/// <summary>The active objects as a tree, with what a player would see of each.</summary>
	static void Show(GameObject g, string indent)
	{
		if (!g.activeInHierarchy)
			return;
		RectTransform t = (RectTransform)g.transform;
		// The position is the local one, from the parent's centre.
		string line = string.Format(CultureInfo.InvariantCulture, "{0}{1} at {2} size {3:0.#}x{4:0.#}", indent, g.name, t.anchoredPosition3D, t.sizeDelta.x, t.sizeDelta.y);
		if (t.localScale.x != 1 || t.localScale.y != 1)
			line += " scale " + t.localScale;
		// Brings any angle into 0 up to 360: -90 gives 270, and 720 gives 0, so a whole turn
		// prints nothing.
		float turn = (t.eulerAngles.z % 360 + 360) % 360;
		if (turn != 0)
			line += string.Format(CultureInfo.InvariantCulture, " turned {0:0.#}", turn);
		Vector2 offset = g.GetComponent<Renderer>()?.material.mainTextureOffset ?? new Vector2();
		if (offset.x != 0 || offset.y != 0)
			line += string.Format(CultureInfo.InvariantCulture, " texture offset ({0:0.##}, {1:0.##})", offset.x, offset.y);
		if (g.GetComponent<Text>() != null)
			line += " text \"" + g.GetComponent<Text>().text + "\"";
		if (g.GetComponent<Image>()?.sprite != null)
			line += " sprite " + g.GetComponent<Image>().sprite.name;
		AudioSource sound = g.GetComponent<AudioSource>();
		// A muted sound still counts as playing and is shown as muted.
		if (sound != null && sound.isPlaying)
			line += sound.mute ? " sound muted" : " sound playing";
		Console.WriteLine(line);
		foreach (Transform child in g.transform)
			Show(child.gameObject, indent + "  ");
	}
}
