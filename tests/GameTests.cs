/*
 * Each test here resets the scripts' statics and prefs and loads one of the registered scenes. It
 * then advances time with Host.Frame or Host.Run at 60 frames a second and feeds in keys, clicks,
 * tilt and contacts. Finally it checks objects, prefs, audio clips and the captured console text.
 * Load redirects the console afresh each time, so log assertions see only the current test's
 * output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ChartboostSDK;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

// The scripts keep their state in statics: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A test for each job of shared/JOBS.md, started through the scenes of example/, then the rules that
/// the jobs rest on.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Debug.Log writes to the console, so script messages since the last Load collect here.
	/// </summary>
	static StringWriter log;

	/// <summary>
	/// The scene list only grows, so it is filled once for all tests.
	/// </summary>
	static GameTests () { Scenes.Register (); }

	/// <summary>Drops every object, sets what the scripts keep in statics as at a first start, and loads the scene.</summary>
	static void Load (string scene)
	{
		// Destroy only flags objects; the LoadLevel below then removes them all, because Load
		// keeps a flag once set, even on objects a script kept with DontDestroyOnLoad.
		Host.objects.ForEach (UnityEngine.Object.Destroy);
		PlayerPrefs.DeleteAll ();
		PlayerScript.Died = 0;
		Level.level = 0;
		EventListner.SelectInt = 1;
		EventListner.MusicBool = true;
		Input.acceleration = new Vector3 ();
		Time.timeScale = 1;
		// Redirected before loading, so messages from the new scene's Awake are captured.
		Console.SetOut (log = new StringWriter ());
		// Outside a frame this loads at once and runs every Awake; Start waits for the first
		// frame.
		Application.LoadLevel (scene);
	}

	/// <summary>The menu, with that level finished and the first yin-yangs taken.</summary>
	static void Menu (int level, int yinYangs)
	{
		Load ("zMenu");
		// These prefs are set after Awake has run, so only reads from Start on see them; Run(0.1f)
		// gives six frames.
		PlayerPrefs.SetInt ("Lvl", level);
		for (int i = 1; i <= yinYangs; i++)
			PlayerPrefs.SetInt ("y" + i.ToString ("00"), 1);
		Host.Run (0.1f);
	}

	/// <summary>
	/// Matches inactive objects too, and throws if none has the name.
	/// </summary>
	static GameObject Get (string name) { return Host.objects.First (o => o.name == name); }
	static AudioSource Source (string name) { return Get (name).GetComponent<AudioSource> (); }
	static string Text (string name) { return Get (name).GetComponent<TextMesh> ().text; }
	static void Touch (string name) { Host.Touch (Get ("Player"), Get (name)); }
	/// <summary>
	/// The click is at a fraction of the width, at mid-height, for example 0.73 gives x 934.4 of
	/// 1280; it lasts only the next frame.
	/// </summary>
	static void Click (float x) { Host.Click (Screen.width * x, Screen.height * 0.5f); Host.Frame (); }

	static void Stars ()
	{
		// One frame first, so every Start has run before the contacts.
		Host.Frame ();
		foreach (var star in new [] { "Star1", "Star2", "Star3" })
			Touch (star);
	}

	static void Near (GameObject go, float x, float y)
	{
		Assert.InRange (go.transform.position.x, x - 0.15f, x + 0.15f);
		Assert.InRange (go.transform.position.y, y - 0.15f, y + 0.15f);
	}

	[Fact]
	public void LoadingScreenSignsInMovesTheLogoAndFadesIntoTheMenu ()
	{
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Load ("Loading");
		// Sign-in happens during Awake, before any frame.
		Assert.Contains ("success is True", log.ToString ());
		// 114 frames in; the next Run takes the total to 4.05 seconds.
		Host.Run (1.9f);
		Assert.Equal (0, Get ("Lever").transform.position.y);
		Host.Run (2.15f);
		Near (Get ("LeverLogo"), 6.14f, 2);
		Near (Get ("Lever"), 0, 5);
		// Fading's alpha above a half means the screen has mostly faded to black.
		Assert.True (GUI.color.a > 0.5f);
		Assert.Equal ("Loading", Application.loadedLevelName);
		Host.Run (0.3f);
		Assert.Equal ("zMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuHidesFinishedLevelsAndCountsYinYangs ()
	{
		Menu (1, 2);
		Assert.False (Get ("Level2").activeSelf);
		Assert.True (Get ("Level3").activeSelf);
		Assert.Equal ("X2", Text ("YingText"));
	}

	static void Books (int shown)
	{
		Host.Frame ();
		Assert.Equal ("Book" + shown, Get ("SelectionBG").renderer.material.name);
		for (int i = 1; i <= 3; i++)
			Assert.Equal (i == shown, Get ("BooksBT" + i).activeSelf);
	}

	[Fact]
	public void BookSelectionShowsOneBookAndOpensLocks ()
	{
		Menu (14, 15);
		Books (1);
		// SendMessage reaches the method even if it is private.
		Get ("SelectionMenu").SendMessage ("IntInc");
		Assert.True (Get ("SButtons").activeSelf);
		Books (2);
		Get ("SelectionMenu").SendMessage ("IntInc");
		Books (3);
		Get ("SelectionMenu").SendMessage ("IntDec");
		Books (2);
		Assert.False (Get ("Lock2").activeSelf);
		Assert.False (Get ("Lock3").activeSelf);
	}

	/// <summary>
	/// With 14 levels and 15 yin-yangs both locks open; each row misses that, and 14/14 and 13/15
	/// open only the second book.
	/// </summary>
	[Theory]
	[InlineData (9, 6, true, true)]
	[InlineData (8, 7, true, true)]
	[InlineData (14, 14, false, true)]
	[InlineData (13, 15, false, true)]
	public void BookLocksStayUntilBothConditionsHold (int level, int yinYangs, bool lock2, bool lock3)
	{
		Menu (level, yinYangs);
		Assert.Equal (lock2, Get ("Lock2").activeSelf);
		Assert.Equal (lock3, Get ("Lock3").activeSelf);
	}

	[Fact]
	public void TiltPushesThePlayerAndTheHudShowsTheScores ()
	{
		Load ("Level_01");
		PlayerPrefs.SetInt ("totalScore", 300);
		Input.acceleration = new Vector3 (0.5f, -0.25f, 0);
		Host.Run (1);
		var body = Get ("Player").GetComponent<Rigidbody> ();
		// At tilt (0.5, -0.25) the velocity after one second is (4, -2); the asserts below check
		// that a new tilt in the second second leaves it unchanged.
		Assert.Equal (4, body.velocity.x, 2);
		Assert.Equal (-2, body.velocity.y, 2);
		Input.acceleration = new Vector3 (0.1f, 0.1f, 0);
		Host.Run (1);
		Assert.Equal (4, body.velocity.x, 2);
		Assert.Equal (-2, body.velocity.y, 2);
		Assert.Equal ("X 0 = 0", Text ("EnimyT"));
		Assert.Equal ("Score 504 + 0 = 504", Text ("FinalScore"));
		Assert.Equal ("Total Score = 300", Text ("TScore"));
	}

	[Fact]
	public void EscapePausesEverythingAndEachButtonGoesOn ()
	{
		Load ("Level_01");
		Host.Run (1);
		// A key counts for one frame only, since Frame clears the set at its end.
		Host.Key (KeyCode.Escape);
		Host.Run (1);
		Assert.False (Get ("PauseBT").activeSelf);
		Assert.Equal (0, Time.timeScale);
		// With timeScale 0, deltaTime is 0, so MovingLava stays where one second at 0.12 a second
		// put it, and the score stays 1000, as 1000 over one second.
		Assert.Equal (-0.12f, Get ("MovingLava").transform.position.y, 3);
		Assert.Equal (1000, Score.finalScore);
		Click (0.73f);
		Assert.False (PlayerScript.IsPaused);
		Assert.Equal (1, Time.timeScale);
		Host.Key (KeyCode.Escape);
		Host.Frame ();
		var player = Get ("Player");
		// A new Player object means the scene was reloaded.
		Click (0.5f);
		Assert.NotSame (player, Get ("Player"));
		Assert.Equal (1, Time.timeScale);
		Host.Frame ();
		// Two Escapes in a row pause and unpause.
		Host.Key (KeyCode.Escape);
		Host.Frame ();
		Host.Key (KeyCode.Escape);
		Host.Frame ();
		Assert.False (PlayerScript.IsPaused);
		Host.Key (KeyCode.Escape);
		Host.Frame ();
		EventListner.SelectInt = 3;
		Click (0.27f);
		Assert.Equal ("zMenu", Application.loadedLevelName);
		Assert.Equal (1, EventListner.SelectInt);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void StarsAndTheYinYangPlayTheirSounds ()
	{
		Load ("Level_01");
		Host.Frame ();
		Touch ("Star1");
		Touch ("Star2");
		Assert.Equal ("StarCollect", Source ("Music").clip.name);
		// After two stars the Effects source still has no clip; the third star sets one.
		Assert.Null (Source ("Effects").clip);
		Touch ("Star3");
		Assert.Equal ("OpenPort", Source ("Effects").clip.name);
		Assert.Equal (3, PlayerScript.Coins);
		Touch ("YingYang");
		Assert.True (PlayerScript.Yang);
		Assert.Equal ("YingYang", Source ("Music").clip.name);
		// Destroyed objects leave the list only at the end of a frame, hence this frame.
		Host.Frame ();
		Assert.DoesNotContain (Host.objects, o => o.tag == "Stars");
	}

	[Fact]
	public void TheGateOpensAtThreeStarsAndSavesTheLevel ()
	{
		// The loading scene comes first so the player is signed in before the exit reports the
		// score.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Load ("Loading");
		Application.LoadLevel ("Level_01");
		Host.Run (2);
		Touch ("Star1");
		Touch ("Star2");
		Host.Run (0.5f);
		Assert.False (Get ("Exit").GetComponent<Collider> ().isTrigger);
		Near (Get ("Brick"), 0, 0);
		Touch ("Star3");
		Touch ("YingYang");
		Host.Run (2.5f);
		Near (Get ("Brick"), 0, -2);
		Near (Get ("Portal"), 0, 2.5f);
		Touch ("Exit");
		// Keys are joined in the dictionary's sorted order.
		Assert.Equal ("Lvl=1 S01=200 totalScore=200 y01=1", string.Join (" ", Host.Prefs.Select (p => p.Key + "=" + p.Value)));
		Assert.Equal ("EndMusic", Source ("Background").clip.name);
		// The Play Games platform stores a score only after sign-in, which the loading scene did.
		Assert.Equal (200, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
		Host.Run (1);
		Near (Get ("CompletionGO"), 0, 0);
	}

	/// <summary>
	/// The offsets turn with the gate's z: at 90, brick (0, -2) becomes (0·cos90 + 2·sin90, 0·sin90
	/// − 2·cos90) = (2, 0).
	/// </summary>
	[Theory]
	[InlineData (0, 0, -2, 0, 2.5f)]
	[InlineData (90, 2, 0, -2.5f, 0)]
	[InlineData (180, 0, 2, 0, -2.5f)]
	[InlineData (270, -2, 0, 2.5f, 0)]
	public void TheGateOpensAlongItsRotation (float z, float brickX, float brickY, float portalX, float portalY)
	{
		Load ("Level_01");
		Get ("Exit").transform.eulerAngles = new Vector3 (0, 0, z);
		Stars ();
		Host.Run (3);
		Near (Get ("Brick"), brickX, brickY);
		Near (Get ("Portal"), portalX, portalY);
	}

	[Fact]
	public void AReplayReplacesItsOldScoreAndNeverLowersTheLevel ()
	{
		Menu (5, 0);
		PlayerPrefs.SetInt ("totalScore", 1000);
		PlayerPrefs.SetInt ("S01", 600);
		Application.LoadLevel ("Level_01");
		Host.Frame ();
		Touch ("Star1");
		Touch ("Star2");
		Host.Frame ();
		// With only two stars the exit saves nothing, so S01 stays 600.
		Touch ("Exit");
		Assert.Equal (600, PlayerPrefs.GetInt ("S01"));
		Touch ("Star3");
		Host.Run (3);
		Touch ("Exit");
		int score = Score.finalScore;
		Assert.InRange (score, 1, 599);
		Assert.Equal (score, PlayerPrefs.GetInt ("S01"));
		// The old 600 is taken out of the total and the new score put in, while Lvl stays at 5.
		Assert.Equal (1000 - 600 + score, PlayerPrefs.GetInt ("totalScore"));
		Assert.Equal (5, PlayerPrefs.GetInt ("Lvl"));
		Assert.False (Host.Prefs.ContainsKey ("y01"));
	}

	[Fact]
	public void WithoutANetworkThereIsNoSignInAndTheExitStillSaves ()
	{
		// Social.Active is static, so an earlier test may have left the Play Games platform
		// active.
		Social.Active = new Local ();
		Application.internetReachability = NetworkReachability.NotReachable;
		Load ("Loading");
		Assert.IsType<Local> (Social.Active);
		Application.LoadLevel ("Level_01");
		Stars ();
		Host.Frame ();
		Touch ("Exit");
		// The report fails, but the level is still saved.
		Assert.Contains ("score success is False", log.ToString ());
		Assert.Equal (1, PlayerPrefs.GetInt ("Lvl"));
	}

	[Theory]
	[InlineData ("Spikes", "DieNormal", 0)]
	[InlineData ("Wire", "DieElect", 1)]
	[InlineData ("Lava", "DieFire", 2)]
	public void TheFirstDeadlyContactKillsAndReloads (string hazard, string clip, int state)
	{
		Load ("Level_01");
		Host.Frame ();
		var player = Get ("Player");
		Touch (hazard);
		// The second contact is ignored, so Died stays 1.
		Touch ("Spikes");
		Assert.Equal (1, PlayerScript.Died);
		Assert.Equal (clip, Source ("Music").clip.name);
		Assert.Equal (state == 0, Get ("NinjaDead").activeSelf);
		Assert.Equal (state != 0, Get ("Ninja").activeSelf);
		Assert.Equal (state, (int)player.GetComponent<Animator> ().values.GetValueOrDefault ("State", 0));
		// At 0.9 seconds the old Player remains and the screen is dark; by 1.1 seconds the level
		// has reloaded.
		Host.Run (0.9f);
		Assert.Same (player, Get ("Player"));
		Assert.True (GUI.color.a > 0.5f);
		Host.Run (0.2f);
		Assert.NotSame (player, Get ("Player"));
		Assert.Equal ("Level_01", Application.loadedLevelName);
	}

	[Fact]
	public void FiveDeathsShowAReadyInterstitialOrCacheOne ()
	{
		Load ("Loading");
		Application.LoadLevel ("Level_01");
		// Each pass is a frame, a death and 1.1 seconds for the reload; the fifth death shows the
		// interstitial that the loading scene cached and resets the count.
		for (int i = 0; i < 5; i++) {
			Host.Frame ();
			Touch ("Spikes");
			Host.Run (1.1f);
		}
		Assert.Contains ("interstitial shown", log.ToString ());
		Assert.False (Chartboost.hasInterstitial (CBLocation.Default));
		Assert.Equal (0, PlayerScript.Died);
		// With none ready, the count is still reset and an interstitial is cached.
		PlayerScript.Died = 5;
		Host.Frame ();
		Assert.Equal (0, PlayerScript.Died);
		Assert.True (Chartboost.hasInterstitial (CBLocation.Default));
	}

	[Fact]
	public void HazardsKeepTheirClocksAndThePadSwingsTheTrap ()
	{
		Load ("Level_01");
		Host.Run (1);
		var lava = Get ("Lava");
		// The scene sets Lava's T to 2, so at 1 second it is still on and solid, and by 2.5
		// seconds it is off and a trigger.
		Assert.False (lava.GetComponent<Collider> ().isTrigger);
		Assert.Equal (true, lava.GetComponent<Animator> ().values["IsOn"]);
		Assert.Equal (9, Get ("FireBolt").transform.position.x, 2);
		Host.Run (1.5f);
		Assert.True (lava.GetComponent<Collider> ().isTrigger);
		Assert.Equal (false, lava.GetComponent<Animator> ().values["IsOn"]);
		Host.Run (8);
		Assert.DoesNotContain (Host.objects, o => o.name == "FireBolt");
		Touch ("Pad");
		Assert.Equal ("ButtonClick", Source ("Music").clip.name);
		Assert.Equal ("Wood", Source ("Effects").clip.name);
		Assert.Equal ("Open", Get ("Pad").renderer.material.name);
		Host.Run (1);
		// 90 is the Angle the scene gives the pad.
		Assert.Equal (90, Get ("Trap").transform.eulerAngles.z, 2);
		Host.Part (Get ("Player"), Get ("Pad"));
		Assert.Equal ("Close", Get ("Pad").renderer.material.name);
	}

	[Theory]
	[InlineData (0, 0, -1)]
	[InlineData (1, 0, 1)]
	[InlineData (2, -1, 0)]
	[InlineData (3, 1, 0)]
	public void MovingLavaDriftsByItsType (int type, int x, int y)
	{
		// Type 0 drifts down, 1 up, 2 left and 3 right, 0.12 a second.
		Load ("Level_01");
		Get ("MovingLava").GetComponent<MovingLava> ().type = type;
		Host.Run (1);
		Assert.Equal (x * 0.12f, Get ("MovingLava").transform.position.x, 3);
		Assert.Equal (y * 0.12f, Get ("MovingLava").transform.position.y, 3);
	}

	[Theory]
	[InlineData (0, 90, 0)]
	[InlineData (30, 10, 10)]
	public void ThePadSwingsBackFromAngleAndNotBelowBase (int baseAngle, float trapZ, float expected)
	{
		Load ("Level_01");
		Get ("Pad").GetComponent<LevelButtons> ().BaseAngle = baseAngle;
		Get ("Trap").transform.eulerAngles = new Vector3 (0, 0, trapZ);
		Touch ("Pad");
		Host.Run (1);
		Assert.Equal (expected, Get ("Trap").transform.eulerAngles.z, 2);
	}

	[Fact]
	public void MusicStartsWithTheSceneAndFollowsTheSetting ()
	{
		Load ("zMenu");
		Host.Frame ();
		Assert.Equal ("BGMusic", Source ("Background").clip.name);
		Assert.True (Source ("Background").isPlaying);
		var sources = new [] { "Music", "Effects", "Background" };
		Assert.All (sources, s => Assert.Equal (0.7f, Source (s).volume));
		EventListner.MusicBool = false;
		Host.Frame ();
		Assert.All (sources, s => Assert.Equal (0, Source (s).volume));
	}

	[Fact]
	public void KeysPushThePlayer ()
	{
		Load ("Level_01");
		var body = Get ("Player").GetComponent<Rigidbody> ();
		Host.Key (KeyCode.A);
		Host.Key (KeyCode.W);
		Host.Frame ();
		// AddForce adds force times deltaTime at mass 1, so 100/60 after one frame means a push of
		// 100; S and D then cancel it.
		Assert.Equal (100 / 60f, body.velocity.x, 3);
		Assert.Equal (100 / 60f, body.velocity.y, 3);
		Host.Key (KeyCode.S);
		Host.Key (KeyCode.D);
		Host.Frame ();
		Assert.Equal (0, body.velocity.x, 3);
		Assert.Equal (0, body.velocity.y, 3);
	}

	[Fact]
	public void TimeScoreIsAThousandOverTheSecondsAndStopsAtTheEnd ()
	{
		Load ("Level_01");
		Host.Run (4);
		// 250 is 1000 over 4 seconds; after the death the score holds.
		Assert.Equal (250, Score.finalScore);
		Touch ("Spikes");
		Host.Run (0.5f);
		Assert.Equal (250, Score.finalScore);
	}
}
