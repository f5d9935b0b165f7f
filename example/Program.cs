// The engine's part, on the stand-ins of stubs/: builds the game's two scenes with the objects, tags and
// inspector fields that src/ reads, loads scene 0 and plays it from typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Scenes.Register has to run before LoadLevel, which looks up the builder in Engine.scenes by
	/// index and fails for an index nobody registered.
	/// </summary>
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel(0);
		// This first frame runs the scripts' Start and one Update, so the first status line shows
		// the menu after its scripts have started.
		Engine.Frame();
		Console.WriteLine(Commands.Status());
		string line;
		// Application.quit is checked before each read, so a command that makes the game quit ends
		// the loop without waiting for more input; end of input (null) ends it too.
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Console.WriteLine(Commands.Run(line));
	}
}

public static class Commands
{
	const string Help = "commands: tap, wait SECONDS, click NAME, touch TAG TAG, pause, back";

	/// <summary>Does the command, runs one frame and says what the screen shows; an unknown command, name
	/// or tag gets a one-line answer and changes nothing.</summary>
	public static string Run(string line)
	{
		// Runs of spaces give no empty words; a blank line gives no words at all, so
		// FirstOrDefault is null and the default branch answers.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			// The when guards send a command with the wrong number of words to default, so "tap
			// twice" is unknown and does nothing.
			case "tap" when words.Length == 1:
				// Press only records the tap; Input.NextFrame inside the frame run at the end of
				// Run makes GetMouseButtonDown see it for that one frame.
				Input.Press();
				break;
			case "back" when words.Length == 1:
				Input.Press(KeyCode.Escape);
				break;
			case "pause" when words.Length == 1:
				// Distinct sends the message once per shown object even when it has several
				// scripts, since SendMessage already reaches every script on it; ToList fixes the
				// set before any script reacts.
				foreach (var g in Object.FindObjectsOfType<MonoBehaviour>().Select(s => s.gameObject).Distinct().ToList())
					g.SendMessage("OnApplicationPause", true);
				break;
			// The invariant culture reads "0.5" the same on every machine; NaN fails the >= 0 test
			// and is rejected.
			case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) && seconds >= 0:
				// "wait 1" runs 50 frames of 0.02 s here plus the one after the switch; a quit
				// stops it early.
				for (int i = Mathf.RoundToInt(seconds / Engine.step); i > 0 && !Application.quit; i--)
					Engine.Frame();
				break;
			case "click" when words.Length == 2:
				// Find skips templates and objects not active in the hierarchy, and the first
				// match wins, so of two shown objects named Home the one created first gets the
				// click.
				var widget = GameObject.Find(words[1]);
				if (widget == null)
					return "nothing shown is named " + words[1];
				widget.SendMessage("OnClick");
				break;
			case "touch" when words.Length == 3:
				var a = GameObject.FindGameObjectWithTag(words[1]);
				var b = GameObject.FindGameObjectWithTag(words[2]);
				if (a == null || b == null)
					return "nothing shown is tagged " + (a == null ? words[1] : words[2]);
				// Engine.Touch reads both colliders without checking them, so this test keeps it
				// from failing on objects without one.
				if (a.GetComponent<Collider2D>() == null || b.GetComponent<Collider2D>() == null)
					return "only objects with colliders touch";
				Engine.Touch(a, b);
				break;
			default:
				return "unknown command: " + line.Trim() + " (" + Help + ")";
		}
		// Each accepted command ends with exactly one frame; rejected ones return earlier and
		// leave time where it was.
		Engine.Frame();
		return Status();
	}

	/// <summary>One line of what the screen shows.</summary>
	public static string Status()
	{
		// When none of the three is shown, background is null and prints as empty text.
		var background = new[] { "BackGround1", "BackGround2", "BackGround3" }.FirstOrDefault(n => GameObject.Find(n) != null);
		var panels = new[] { "Tap2Play", "SC", "GO", "uiroot", "uiroot1" }.Where(t => GameObject.FindGameObjectWithTag(t) != null)
			.Concat(Object.FindObjectsOfType<scoreflash>().Select(f => "flash"));
		// Labels with empty text are left out; newlines become " / " so the status stays on one
		// line.
		var labels = Object.FindObjectsOfType<UILabel>().Where(l => l.text != "").Select(l => "\"" + l.text.Replace("\n", " / ") + "\"");
		var player = GameObject.FindGameObjectWithTag("Player");
		var bird = player?.GetComponent<BirdMovement>();
		// dead is tested before start, so a dead bird never reads as flying.
		string state = bird == null ? "" : (bird.dead ? "dead, " : bird.start ? "flying, " : "waiting, ");
		// The menu's bird carries StartBirdscript instead of BirdMovement; with neither, the
		// direction reads as right.
		bool left = bird != null ? bird.MoveLeft : player?.GetComponent<StartBirdscript>()?.MoveLeft ?? false;
		string lives = bird != null && bird.godmode ? ", " + bird.score_godmode + " extra lives" : "";
		return (Application.loadedLevel == 0 ? "menu" : "game") + " | " + background
			+ " | shown: " + string.Join(" ", panels.DefaultIfEmpty("-"))
			+ " | labels: " + string.Join(" ", labels.DefaultIfEmpty("-"))
			+ " | bird: " + (player == null ? "-" : state + (left ? "left" : "right") + lives)
			+ " | sound " + (AudioListener.volume == 0f ? "off" : "on")
			+ " | timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture);
	}
}

/// <summary>The two scenes and their prefabs. Missing art is left out: objects carry no pictures.</summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.scenes[0] = Menu;
		Engine.scenes[1] = Game;
	}

	static void Menu()
	{
		MainCamera();
		// AddComponent calls OnEnable at once, but Start waits for the next frame, so the fields
		// set below are in place before Start reads them.
		var manager = new GameObject("GameManager").AddComponent<GameManagerlevel0>();
		// The bird is a template: its scripts are not registered, and the game sees it only after
		// a script instantiates it.
		var bird = Prefab("Bird", "Player");
		bird.AddComponent<StartBirdscript>().horizontal_speed = 4f;
		Body(bird);
		manager.player = bird;
		(manager.BackGround1, manager.BackGround2, manager.BackGround3, manager.Grass, manager.sky) = Scenery();
		var menu = Prefab("MainMenu");
		Child<PlayButtonController>("Play", menu);
		var sound = Child<UIToggle>("Sound", menu);
		// sprite points into the template; Instantiate remaps it to the copy's own UISprite.
		sound.AddComponent<AudioScript>().sprite = sound.AddComponent<UISprite>();
		Child<LeaderBoardScript>("Leaderboard", menu);
		Child<Acheivments>("Achievements", menu);
		Child<RateScript>("Rate", menu);
		manager.MainMenu = menu;
		Walls();
		new GameObject("AppPause").AddComponent<apppausescript>();
	}

	static void Game()
	{
		MainCamera();
		var manager = new GameObject("GameManager").AddComponent<GameManager>();
		var bird = Prefab("Bird", "Player");
		var movement = bird.AddComponent<BirdMovement>();
		movement.audiofly = new AudioClip("fly");
		movement.audiodie = new AudioClip("die");
		movement.horizontal_speed = 4f;
		movement.vertical_speed = 250f;
		Body(bird);
		bird.AddComponent<AudioSource>();
		manager.player = bird;

		manager.LeftBirdEgg = Trigger(Prefab("LeftBirdEgg", "LeftBirdEgg"));
		var left = manager.LeftBirdEgg.AddComponent<LeftBirdeggcode>();
		// Chicks live outside the egg's hierarchy, so a copied egg keeps pointing at these chick
		// templates.
		left.babybirdleft = Chick("Chick", "baby");
		left.babybirdleftspec = Chick("SpecialChick", "baby");
		manager.RightBirdEgg = Trigger(Prefab("RightBirdEgg", "RightBirdEgg"));
		var right = manager.RightBirdEgg.AddComponent<RightBirdeggcode>();
		right.babybirdright = Chick("Chick", "babyr");
		right.babybirdrightspec = Chick("SpecialChick", "babyr");
		manager.Special_egg = Trigger(Prefab("SpecialEgg", "specialegg"));
		manager.Special_egg.AddComponent<Specialeggcode>();

		manager.score = Prefab("Score", "SC");
		var score = manager.score.AddComponent<Score>();
		score.nguilabel1 = Child<UILabel>("ScoreLabel", manager.score).GetComponent<UILabel>();
		score.nguilabel2 = Child<UILabel>("ResultLabel", manager.score).GetComponent<UILabel>();
		manager.uir = Prefab("GameOverMenu", "uiroot");
		Child<HomeButtonController>("Home", manager.uir);
		Child<RestartButtonController>("Restart", manager.uir);
		manager.uir1 = Prefab("PauseMenu", "uiroot1");
		Child<ResumeButtonController>("Resume", manager.uir1);
		Child<HomeButtonController>("Home", manager.uir1);
		manager.GameOver = Prefab("GameOver", "GO");
		// ratebutton is the Rate child object; a copy of GameOver gets its own Rate child in its
		// place.
		manager.GameOver.AddComponent<GameOverScript>().ratebutton = Child<RateScript>("Rate", manager.GameOver);
		(manager.BackGround1, manager.BackGround2, manager.BackGround3, manager.Grass, manager.sky) = Scenery();

		var flash = Prefab("ScoreFlash");
		flash.AddComponent<scoreflash>();
		// The floor is a scene object, not a template, so it is findable and touchable at once.
		var floor = Trigger(new GameObject("Floor") { tag = "floor" });
		floor.transform.position = new Vector3(0f, -4f, 0f);
		floor.AddComponent<FloorScript>().scoreflash = flash;
		Walls();
		// A bare tagged object with no scripts; Status reports it as shown until something
		// destroys it.
		new GameObject("Tap2Play") { tag = "Tap2Play" };
		// It starts inactive, so tag lookups and touches cannot find it until it is set active.
		manager.egglooper = Trigger(new GameObject("EggLooper") { tag = "egglooper" });
		manager.egglooper.transform.position = new Vector3(0f, -6f, 0f);
		manager.egglooper.SetActive(false);
	}

	static void MainCamera()
	{
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<ManageCamerascript>();
		camera.AddComponent<AdMobPlugin>();
		camera.AddComponent<Advertisement>();
	}

	static (GameObject, GameObject, GameObject, GameObject, GameObject) Scenery()
	{
		var sky = Trigger(Prefab("Sky", "sky"));
		sky.AddComponent<Skycode>();
		return (Prefab("BackGround1"), Prefab("BackGround2"), Prefab("BackGround3"), Prefab("Grass"), sky);
	}

	static void Walls()
	{
		// Solid walls stand at x = ±2.8; trigger walls three times farther out, at ±8.4.
		foreach (var x in new[] { -2.8f, 2.8f })
		{
			new GameObject("Wall") { tag = "wall" }.AddComponent<Collider2D>().transform.position = new Vector3(x, 0f, 0f);
			Trigger(new GameObject("Bwall") { tag = "Bwall" }).transform.position = new Vector3(x * 3f, 0f, 0f);
		}
	}

	static GameObject Prefab(string name, string tag = "Untagged")
	{
		// The third argument makes a template, and every child made under it is a template too.
		return new GameObject(name, null, true) { tag = tag };
	}

	/// <summary>
	/// Returns the child object, not the component; the new() constraint is what AddComponent
	/// requires.
	/// </summary>
	static GameObject Child<T>(string name, GameObject parent) where T : Component, new()
	{
		var child = new GameObject(name, parent);
		child.AddComponent<T>();
		return child;
	}

	static GameObject Trigger(GameObject g)
	{
		g.AddComponent<Collider2D>().isTrigger = true;
		return g;
	}

	/// <summary>
	/// The bird's collider is solid, so touching a trigger sends trigger messages and touching a
	/// wall sends collisions; the Rigidbody2D makes it fall each frame once a copy is in the scene.
	/// </summary>
	static void Body(GameObject bird)
	{
		bird.AddComponent<Collider2D>();
		bird.AddComponent<Animator>();
		bird.AddComponent<Rigidbody2D>();
	}

	static GameObject Chick(string name, string tag)
	{
		var chick = Trigger(Prefab(name, tag));
		chick.AddComponent<Babyscript>().collidebird = new AudioClip("chick");
		chick.AddComponent<AudioSource>();
		return chick;
	}
}
