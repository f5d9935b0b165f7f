/*
 * xUnit tests for a bird game that catches eggs. Each test loads a scene with chosen PlayerPrefs
 * and drives it with text commands (tap, wait, touch, click, pause, back) through Commands.Run. It
 * then checks scene objects, saved prefs, Time.timeScale and what the game printed to the console.
 * Load resets the shared static state in a fixed order before every scene, and all console output
 * collects in one StringWriter that Said reads and empties. The helpers find objects by tag or
 * name, read non-public fields by reflection, and force egg spawns without waiting for the timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The stand-ins hold static state: the tests run one at a time, each from a scene load with its prefs set.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Console.SetOut in Load points the console here, so it holds everything printed since Said
	/// last cleared it.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Defaults describe a returning player: background 1, no high score, gamecount 1, totalG 0 and
	/// mute 1, which the sound test shows means sound on.
	/// </summary>
	void Load(int scene, int bg = 1, int highscore = 0, int gamecount = 1, int totalG = 0, int mute = 1)
	{
		Console.SetOut(output);
		// The last test's scene saves its high score as it goes, so it goes before the prefs are set.
		Engine.scenes[-1] = () => { };
		Application.LoadLevel(-1);
		PlayerPrefs.SetInt("BG", bg);
		PlayerPrefs.SetInt("highscore", highscore);
		PlayerPrefs.SetInt("gamecount", gamecount);
		PlayerPrefs.SetInt("totalG", totalG);
		PlayerPrefs.SetInt("mute", mute);
		// Pause sets the time scale to 0 and back sets the quit flag, so both are reset here or
		// one test's state would leak into the next.
		Time.timeScale = 1f;
		Application.quit = false;
		// A fresh launch: nobody is signed in to Google Play Games yet.
		typeof(GooglePlayGames.PlayGamesPlatform).GetField("platform", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new GooglePlayGames.PlayGamesPlatform());
		// Scenes are registered after the prefs are set and before the load, so the new scene
		// reads this test's prefs.
		Scenes.Register();
		Application.LoadLevel(scene);
		// One frame is run so the scene has gone through a frame before the test inspects it.
		Engine.Frame();
	}

	/// <summary>What the game printed since the last call.</summary>
	string Said()
	{
		// Returning the text and then clearing the buffer means each call sees only output since
		// the previous call, and a bare Said() call throws away earlier noise.
		var text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	/// <summary>
	/// Commands run in order, and only the last one's status is returned; with no commands the
	/// result is null.
	/// </summary>
	static string Run(params string[] commands)
	{
		string status = null;
		foreach (var command in commands)
			status = Commands.Run(command);
		return status;
	}

	static GameObject Tagged(string tag) { return GameObject.FindGameObjectWithTag(tag); }
	static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
	static BirdMovement Bird { get { return Tagged("Player").GetComponent<BirdMovement>(); } }
	/// <summary>
	/// Single throws unless the scene holds exactly one GameManager.
	/// </summary>
	static GameManager Manager { get { return Object.FindObjectsOfType<GameManager>().Single(); } }
	static string Result { get { return GameObject.Find("ResultLabel").GetComponent<UILabel>().text; } }

	/// <summary>
	/// Reads public or non-public instance fields. A missing name makes GetField return null and
	/// the call throw, and a wrong T throws on the cast.
	/// </summary>
	static T Field<T>(object script, string name)
	{
		return (T)script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(script);
	}

	/// <summary>
	/// Sends the manager's spawn message directly, so a test can spawn eggs at once instead of
	/// waiting for the timer.
	/// </summary>
	static void Spawn() { Manager.gameObject.SendMessage("Spawneggs"); }

	/// <summary>
	/// Deactivating the eggs takes them out of the tag searches, which find only active objects,
	/// and leaves them free for the next spawn.
	/// </summary>
	static void ReturnEggsToPool()
	{
		foreach (var egg in GameObject.FindGameObjectsWithTag("LeftBirdEgg").Concat(GameObject.FindGameObjectsWithTag("RightBirdEgg")))
			egg.SetActive(false);
	}

	[Fact]
	public void MenuShowsTheBackgroundOfBGAndPlayLoadsTheGame()
	{
		Load(0, bg: 2);
		Assert.NotNull(GameObject.Find("BackGround3"));
		Assert.Null(GameObject.Find("BackGround1"));
		Assert.Equal(2, PlayerPrefs.GetInt("BG", -1));
		Run("click Play");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Manager);
	}

	[Fact]
	public void GameStartAdvancesBGPoolsEggsAndHidesThePanels()
	{
		// BG advances on game start and wraps: 0 and 3 both become 1, 1 becomes 2, 2 becomes 3;
		// exactly one matching background is shown.
		foreach (var (before, after) in new[] { (0, 1), (1, 2), (2, 3), (3, 1) })
		{
			Load(1, bg: before);
			Assert.Equal(after, PlayerPrefs.GetInt("BG", -1));
			Assert.NotNull(GameObject.Find("BackGround" + after));
			Assert.Single(new[] { 1, 2, 3 }, n => GameObject.Find("BackGround" + n) != null);
		}
		// Only the last loaded scene is left at this point, so the pool checks apply to it.
		var left = Field<List<GameObject>>(Manager, "leftpool");
		var right = Field<List<GameObject>>(Manager, "rightpool");
		Assert.Equal(5, left.Count);
		Assert.Equal(5, right.Count);
		// All ten pooled eggs and pobj start inactive until the timer or a test turns them on.
		Assert.All(left.Concat(right).Append(Field<GameObject>(Manager, "pobj")), egg => Assert.False(egg.activeSelf));
		Assert.All(new[] { "GO", "SC", "uiroot", "uiroot1" }, tag => Assert.Null(Tagged(tag)));
		Assert.NotNull(Tagged("Tap2Play"));
	}

	[Fact]
	public void FirstTapStartsTheRunAndFlapsLiftTheBird()
	{
		Load(1);
		Run("tap");
		Assert.True(Bird.start);
		Assert.NotNull(Tagged("SC"));
		Assert.Null(Tagged("Tap2Play"));
		Assert.Contains("sound: fly", Said());
		Engine.Frame();
		// One frame after the tap, the flap has given the bird upward speed.
		Assert.True(Bird.rigidbody2D.velocity.y > 0);
		Run("wait 0.2");
		Assert.Equal(1.5f, Bird.rigidbody2D.gravityScale);
		Run("wait 1");
		Assert.True(Bird.rigidbody2D.velocity.y < 0);
		Assert.InRange(Bird.transform.rotation.eulerAngles.z, -25f, -1f);
	}

	[Fact]
	public void AWallTurnsTheBirdRoundInTheGameAndTheMenu()
	{
		Load(1);
		// Engine.Touch and the "touch Player wall" command both deliver a contact; the first wall
		// turns the bird and faces it left with a 180 degree y rotation.
		Engine.Touch(Tagged("Player"), Tagged("wall"));
		Assert.True(Bird.MoveLeft);
		Assert.Equal(180f, Bird.transform.rotation.eulerAngles.y);
		Engine.Frame();
		Assert.True(Bird.GetComponent<Animator>().GetBool("Trans"));
		Run("touch Player wall");
		// A second wall contact turns the bird back and clears the animator's Trans flag.
		Assert.False(Bird.MoveLeft);
		Assert.False(Bird.GetComponent<Animator>().GetBool("Trans"));

		Load(0);
		var menuBird = Tagged("Player").GetComponent<StartBirdscript>();
		Engine.Touch(Tagged("Player"), Tagged("wall"));
		Assert.True(menuBird.MoveLeft);
		Assert.Equal(180f, menuBird.transform.rotation.eulerAngles.y);
	}

	[Fact]
	public void EggsSpawnOnTheTimerAfterTheFirstTapApartFromEachOther()
	{
		Load(1);
		// No eggs appear before the first tap, even after three seconds.
		Run("wait 3");
		Assert.Equal(0, Count("LeftBirdEgg") + Count("RightBirdEgg"));
		// The first pair arrives between 2 and 2.2 s after the tap, and the second between 5.2 and
		// 5.4 s.
		Run("tap", "wait 2");
		Assert.Equal(0, Count("LeftBirdEgg") + Count("RightBirdEgg"));
		Run("wait 0.2");
		Assert.Equal((1, 1), (Count("LeftBirdEgg"), Count("RightBirdEgg")));
		Run("wait 3");
		Assert.Equal((1, 1), (Count("LeftBirdEgg"), Count("RightBirdEgg")));
		Run("wait 0.2");
		Assert.Equal((2, 2), (Count("LeftBirdEgg"), Count("RightBirdEgg")));

		// Four eggs across the left eggs' row leave no spot 0.8 away from all of them.
		ReturnEggsToPool();
		var pool = Field<List<GameObject>>(Manager, "leftpool");
		// Zip pairs only four of the five pooled eggs with these x values, 1.2 apart, so the fifth
		// stays inactive. The spawn then adds a right egg but no left one.
		foreach (var (egg, x) in pool.Zip(new[] { -1.8f, -0.6f, 0.6f, 1.8f }))
		{
			egg.transform.position = new Vector3(x, 5.5f, 0f);
			egg.SetActive(true);
		}
		Spawn();
		Assert.Equal((4, 1), (Count("LeftBirdEgg"), Count("RightBirdEgg")));
	}

	[Fact]
	public void TheSpecialEggComesAfterTwentyRightEggs()
	{
		Load(1);
		Run("tap");
		// Returning the eggs before each forced spawn keeps the pools from running dry; nineteen
		// spawns bring no special egg and the twentieth does.
		for (int i = 0; i < 19; i++)
		{
			ReturnEggsToPool();
			Spawn();
		}
		Assert.Null(Tagged("specialegg"));
		ReturnEggsToPool();
		Spawn();
		Assert.NotNull(Tagged("specialegg"));
	}

	[Fact]
	public void CatchingScoresOnTheRightSideAndKillsOnTheWrongOne()
	{
		Load(1);
		// By 8.4 s after the tap, three left eggs have spawned.
		Run("tap", "wait 8.4");
		Assert.Equal(3, Count("LeftBirdEgg"));
		Said();
		// Before any wall turn, a left egg scores and leaves a chick.
		Run("touch Player LeftBirdEgg");
		Assert.Equal(1, Score.score);
		Assert.Equal("Chick", Tagged("baby").name);
		Assert.Contains("sound: chick", Said());
		// After one turn, right eggs score instead.
		Run("touch Player wall", "touch Player RightBirdEgg");
		Assert.Equal(2, Score.score);
		Assert.Equal(1, Count("babyr"));
		// A right egg reaching the egglooper resets the score to 0, and that egg stays active.
		Run("touch RightBirdEgg egglooper");
		Assert.Equal(0, Score.score);
		Assert.Equal(1, Count("RightBirdEgg"));
		// A left egg caught while turned kills the bird; after death, catches no longer score.
		Run("touch Player LeftBirdEgg");
		Assert.True(Bird.dead);
		Run("touch Player wall", "touch Player LeftBirdEgg");
		Assert.Equal(0, Score.score);
		Assert.Equal(1, Count("baby"));
	}

	[Fact]
	public void TheSpecialEggGivesTwoExtraLives()
	{
		Load(1);
		Run("tap", "wait 5.2");
		// pobj is activated directly instead of waiting for twenty spawns.
		Field<GameObject>(Manager, "pobj").SetActive(true);
		Run("touch Player specialegg");
		Assert.True(Bird.godmode);
		Assert.Equal("0\nExtra Life :2", GameObject.Find("ScoreLabel").GetComponent<UILabel>().text);
		// In godmode a wrong-side egg costs one extra life instead of the run and still scores.
		// Two such catches go from 2 lives to 0 and end godmode.
		Run("touch Player RightBirdEgg");
		Assert.False(Bird.dead);
		Assert.Equal((1, 1), (Bird.score_godmode, Score.score));
		Assert.Equal("SpecialChick", Tagged("babyr").name);
		Run("touch Player RightBirdEgg");
		Assert.Equal((0, 2), (Bird.score_godmode, Score.score));
		Assert.False(Bird.godmode);
		Assert.False(Bird.dead);
	}

	[Fact]
	public void DeathOnTheFloorShowsTheGameOverMenuAndCountsGames()
	{
		// With gamecount 0 the death raises it to 1; totalG counts every game.
		Load(1, highscore: 5, gamecount: 0, totalG: 0);
		Run("tap");
		Said();
		Run("touch Player floor", "wait 2.9");
		Assert.True(Bird.dead);
		Assert.Null(Tagged("GO"));
		// The game-over menu appears between 2.9 and 3.1 s after death.
		Run("wait 0.2");
		Assert.NotNull(Tagged("GO"));
		Assert.NotNull(Tagged("uiroot"));
		Assert.Equal("Score : 0\nHigh Score : 5", Result);
		Assert.Null(GameObject.Find("Rate"));
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("gamecount", -1), PlayerPrefs.GetInt("totalG", -1)));
		Run("wait 1");
		// The die sound plays once even a second after the menu.
		Assert.Single(Regex.Matches(Said(), "sound: die"));

		// Gamecount 13 wraps to 0 rather than reaching 14, that game shows Rate, and totalG still
		// rises to 14.
		Load(1, highscore: 0, gamecount: 13, totalG: 13);
		Run("tap", "wait 2", "touch Player LeftBirdEgg", "touch Player floor", "wait 3.1");
		Assert.Equal("New HighScore : 1", Result);
		Assert.NotNull(GameObject.Find("Rate"));
		Assert.Equal((0, 14), (PlayerPrefs.GetInt("gamecount", -1), PlayerPrefs.GetInt("totalG", -1)));
		// The new high score reaches the prefs when the player leaves through Home.
		Run("click Home");
		Assert.Equal(1, PlayerPrefs.GetInt("highscore", -1));
	}

	[Fact]
	public void BrokenEggsFlashChicksDriftAndTheSkyScrolls()
	{
		Load(1);
		Run("tap", "wait 2", "touch LeftBirdEgg floor");
		// A broken egg's score flash rises and is gone within a second.
		var flash = GameObject.Find("ScoreFlash");
		float y = flash.transform.position.y;
		Run("wait 0.5");
		Assert.True(flash.transform.position.y > y);
		Run("wait 0.5");
		Assert.Null(GameObject.Find("ScoreFlash"));

		Run("touch Player LeftBirdEgg");
		var chick = Tagged("baby").transform;
		var start = chick.position;
		Run("wait 0.5");
		// A caught chick drifts up and right until it meets Bwall.
		Assert.True(chick.position.x > start.x && chick.position.y > start.y);
		Run("touch baby Bwall");
		Assert.Null(Tagged("baby"));

		var sky = Tagged("sky");
		float x = sky.transform.position.x;
		Run("wait 0.5");
		Assert.True(sky.transform.position.x > x);
		Engine.Touch(sky, Tagged("Bwall"));
		// The sky scrolls right and jumps back to this x when it meets Bwall.
		Assert.Equal(-7.73062f, sky.transform.position.x);

		// Once the bird is dead, a breaking egg makes no flash.
		Run("touch Player floor", "touch RightBirdEgg floor");
		Assert.Null(GameObject.Find("ScoreFlash"));
	}

	[Fact]
	public void PauseStopsTimeUntilResumeButNotAfterGameOver()
	{
		Load(1);
		Run("tap", "pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Tagged("uiroot1"));
		var position = Bird.transform.position;
		Run("wait 1");
		Assert.Equal(position, Bird.transform.position);
		Run("click Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Tagged("uiroot1"));

		// After game over, pause changes nothing.
		Run("touch Player floor", "wait 3.1", "pause");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Tagged("uiroot1"));
	}

	[Fact]
	public void HomeAndRestartLoadTheirScenesWithTimeRunning()
	{
		Load(1);
		// Home from the pause menu restores the time scale along with loading the menu.
		Run("tap", "pause", "click Home");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(GameObject.Find("Play"));

		Run("click Play", "tap", "touch Player floor", "wait 3.1", "click Restart");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Tagged("Tap2Play"));
	}

	[Fact]
	public void TheBackKeyQuitsAndSavesTheHighScoreInTheGame()
	{
		Load(0);
		Run("back");
		Assert.True(Application.quit);
		Assert.Contains("the game quits", Said());

		Load(1, highscore: 0);
		Run("tap", "wait 2", "touch Player LeftBirdEgg", "touch Player floor", "wait 3.1");
		Assert.Equal(0, PlayerPrefs.GetInt("highscore", -1));
		Assert.False(Application.quit);
		Run("back");
		Assert.Equal(1, PlayerPrefs.GetInt("highscore", -1));
		Assert.True(Application.quit);
		// A fresh launch that leaves the game before the first tap keeps the stored high score.
		Load(1, highscore: 7);
		// Clearing Score's static high score makes this run look like a fresh launch; leaving
		// through Home still keeps the stored 7.
		typeof(Score).GetField("highscore", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		Run("pause", "click Home");
		Assert.Equal(7, PlayerPrefs.GetInt("highscore", -1));
	}

	[Fact]
	public void TheSoundToggleFlipsMuteAndTheVolume()
	{
		// mute 1 shows the toggle off with volume 100; each click flips the pref and the volume.
		Load(0, mute: 1);
		var toggle = GameObject.Find("Sound").GetComponent<UIToggle>();
		Assert.False(toggle.value);
		Assert.Equal(100f, AudioListener.volume);
		Run("click Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("mute", -1));
		Assert.Equal(0f, AudioListener.volume);

		Load(0, mute: 0);
		Assert.True(GameObject.Find("Sound").GetComponent<UIToggle>().value);
		Assert.Equal(0f, AudioListener.volume);
		Run("click Sound");
		Assert.Equal(1, PlayerPrefs.GetInt("mute", -1));
		Assert.Equal(100f, AudioListener.volume);
	}

	[Fact]
	public void AchievementsReachedByTheHighScoreAreReportedAndShown()
	{
		// Each click comes before the scene's sign-in has answered.
		Load(0, highscore: 0);
		Run("click Achievements");
		Assert.Contains("achievements unlocked: none", Said());

		// A high score of 160 unlocks up to ID_5 but not ID_6.
		Load(0, highscore: 160);
		Run("click Achievements");
		var shown = Said();
		Assert.Contains("YOUR_ACHIEVEMENT_ID_5", shown);
		Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_6", shown);
	}

	[Fact]
	public void TheLeaderboardGetsTheSavedHighScore()
	{
		Load(0, highscore: 42);
		// The click comes before the scene's sign-in has answered.
		Run("click Leaderboard");
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: best 42", Said());
	}

	[Fact]
	public void RateOpensTheStorePage()
	{
		Load(0);
		Run("click Rate");
		Assert.Contains("open https://play.google.com/store/apps/details?id=", Said());
	}

	[Fact]
	public void TheBannerFollowsGamecountAndTheInterstitialBG()
	{
		// The first load and Said discard earlier output. After 0.1 s, gamecount 0 shows the
		// banner and gamecount 1 hides it.
		Load(0, gamecount: 1);
		Said();
		Load(0, gamecount: 0);
		Run("wait 0.1");
		Assert.Contains("ad: banner YOUR_ADMOB_BANNER_ID shown", Said());
		Load(0, gamecount: 1);
		Run("wait 0.1");
		Assert.Contains("ad: banner hidden", Said());

		// Stored bg 3 becomes 1 at game start, and that death shows one interstitial. Stored 1
		// becomes 2 and shows none.
		Load(1, bg: 3);
		Run("tap", "touch Player floor", "wait 1");
		Assert.Single(Regex.Matches(Said(), "ad: interstitial YOUR_ADMOB_INTERSTITIAL_ID shows"));
		Load(1, bg: 1);
		Run("tap", "touch Player floor", "wait 1");
		Assert.DoesNotContain("interstitial", Said());
	}

	[Fact]
	public void TheCameraGetsBarsOnTheLongerSides()
	{
		(Screen.width, Screen.height) = (540, 1080);
		Load(0);
		AssertCameraRect(0f, 0.1f, 1f, 0.8f);
		(Screen.width, Screen.height) = (1080, 864);
		Load(0);
		AssertCameraRect(0.25f, 0f, 0.5f, 1f);
		(Screen.width, Screen.height) = (540, 864);
	}

	static void AssertCameraRect(params float[] expected)
	{
		var rect = Object.FindObjectsOfType<Camera>().Single().rect;
		// Rect values are compared within 1e-4, because the ratios are computed in floats.
		Assert.Equal(expected, new[] { rect.x, rect.y, rect.width, rect.height }, (a, b) => Math.Abs(a - b) < 1e-4);
	}
}
