/*
 * Plays the example's scenes through Scenes and Engine as end-to-end tests, then checks results
 * through GameObject lookups, PlayerPrefs and text written to Console. Each test relies on the
 * constructor's reset: empty prefs, normal time scale, a cleared quit flag and fresh console
 * capture. The lookup helpers search the running scene, so they only work after Scenes.Start.
 * Tests run one at a time because they all share this global state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes with taps, keys and waits, with fresh saved prefs each test, and reads
/// what a player would see: texts, sprites, the scene, saved prefs and the log of clips played.
/// </summary>
public class GameTests {

	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for every test method, so this reset runs before each test.
	/// </summary>
	public GameTests() {
		// Gives each test a first-launch state: no GameMode, FirstTime or score keys. Tests that
		// need a key set it after this.
		PlayerPrefs.DeleteAll();
		// Sets time back to normal speed so the seconds passed to Scenes.Wait match game time.
		Time.timeScale = 1;
		// Clears the flag so only an escape during this test can make the quit assertion pass.
		Engine.Quit = false;
		// Sends Console output into this instance's log, so Contains and DoesNotContain checks see
		// only this test's output.
		Console.SetOut(log);
	}

	/// <summary>
	/// GameObject.Find returns null for an unknown name, so a wrong name fails the test with a null
	/// reference rather than an assertion message.
	/// </summary>
	static GUIText Label(string name) { return GameObject.Find(name).GetComponent<GUIText>(); }
	static SpriteRenderer Sprite(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>(); }
	/// <summary>
	/// Reads the component again on each use, so its fields show the state after the latest wait.
	/// </summary>
	static GameSceneGUI Game { get { return GameObject.FindWithTag("MainCamera").GetComponent<GameSceneGUI>(); } }

	// A tap on the menu's sky, where there is no button.
	static void TapSky() { Scenes.Tap(100, 700); }

	// In the game a tap anywhere drops; this one lands in the first boat's catcher.
	static void CatchFirstBoat() {
		Scenes.Wait(0.76f);
		Scenes.Tap(0, 0);
	}

	[Fact]
	public void MenuModeChoiceIsSavedShownAndRestored() {
		Scenes.Start("MenuScene");
		Assert.Equal("High Score: 0", Label("score").text);
		Scenes.Tap("mode50");
		// The chosen mode is saved as the boat count 50, and the label and sprites below are
		// rebuilt from it on the next start.
		Assert.Equal(50, PlayerPrefs.GetInt("GameMode"));
		Scenes.Start("MenuScene");
		Assert.Equal("High Score: 0 / 50", Label("score").text);
		// The chosen mode's button is fully opaque while the other is dimmed to half alpha.
		Assert.Equal(1, Sprite("mode50").color.a);
		Assert.Equal(0.5f, Sprite("mode_infinite").color.a);
	}

	[Fact]
	public void MenuSoundButtonTurnsTheSplashOffAndOn() {
		Scenes.Start("MenuScene");
		Scenes.Wait(1);
		Scenes.Tap("sound_on");
		// A value of 1 means sound is now off: the off sprite shows, and the next demo drop logs
		// no splash.
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(Sprite("sound_off").enabled);
		TapSky();
		// Three seconds is enough for the demo crate to hit the water, so a splash would appear
		// here if sound were on.
		Scenes.Wait(3);
		Assert.DoesNotContain("Sound: splash", log.ToString());
		Scenes.Tap("sound_off");
		TapSky();
		Scenes.Wait(3);
		Assert.Contains("Sound: splash", log.ToString());
	}

	[Fact]
	public void MenuPlayGoesThroughTheTutorialOnceAndEscapeQuits() {
		Scenes.Start("MenuScene");
		Scenes.Tap("play");
		Assert.Equal("TutorialScene", Engine.Scene);
		Scenes.Key(KeyCode.Escape);
		// After the tutorial has been seen once, play goes straight to GameScene. The tutorial
		// button still opens it.
		Scenes.Tap("play");
		Assert.Equal("GameScene", Engine.Scene);
		Scenes.Key(KeyCode.Escape);
		Scenes.Tap("tutorial");
		Assert.Equal("TutorialScene", Engine.Scene);
		Scenes.Start("MenuScene");
		Scenes.Key(KeyCode.Escape);
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void MenuSignsInOnFirstLaunchAndOpensTheScreens() {
		Scenes.Start("MenuScene");
		// With no FirstTime key, start-up signs in, so the sign-in icon stays hidden and both
		// screen buttons respond.
		Assert.False(Sprite("sign_in").enabled);
		Scenes.Tap("achievements");
		Scenes.Tap("leaderboards");
		Assert.Contains("Play Games: achievements screen", log.ToString());
		Assert.Contains("Play Games: leaderboards screen", log.ToString());
	}

	[Fact]
	public void MenuSignInIconSignsInWhereStartUpDidNot() {
		// With FirstTime already set, start-up skips sign-in, so achievements stay hidden until
		// the icon is tapped.
		PlayerPrefs.SetInt("FirstTime", 1);
		Scenes.Start("MenuScene");
		Assert.False(Sprite("achievements").enabled);
		Scenes.Tap("sign_in");
		Assert.True(Sprite("achievements").enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("UserInitiatedLogin"));
	}

	[Fact]
	public void MenuDemoCrateSinksWithoutScoringAndTheNextIsHeld() {
		Scenes.Start("MenuScene");
		Scenes.Wait(1);
		Assert.True(Sprite("arm_closed").enabled);
		TapSky();
		Assert.True(Sprite("arm_open").enabled);
		Assert.NotNull(GameObject.FindWithTag("MenuPackage"));
		Scenes.Wait(3);
		Assert.Null(GameObject.FindWithTag("MenuPackage"));
		// Menu drops leave the lifetime counters alone. The arm closes again once the crate is
		// gone, so a new one can be dropped.
		Assert.Equal(0, PlayerPrefs.GetInt("LifetimeSplashed"));
		Assert.True(Sprite("arm_closed").enabled);
		TapSky();
		Assert.NotNull(GameObject.FindWithTag("MenuPackage"));
	}

	[Fact]
	public void MenuStartUpLogsCachesAdsAndShowsTheHighestStreak() {
		PlayerPrefs.SetInt("MaxStreak", 7);
		Scenes.Start("MenuScene");
		Assert.Contains("Analytics: screen Main Menu", log.ToString());
		Assert.Contains("AdBuddiz: ads cached", log.ToString());
		Assert.Equal("Highest Streak: 7", Label("streak").text);
		Assert.Equal(50, Label("score").fontSize);
		// Font size is fixed when the scene starts: 50 at the default width and 30 at width 800.
		// The width is put back right after the start, before the check.
		Screen.width = 800;
		Scenes.Start("MenuScene");
		Screen.width = 1280;
		Assert.Equal(30, Label("score").fontSize);
	}

	[Fact]
	public void TutorialDropsOntoThreeBoatsThenResetsTheStreakAndShowsPlay() {
		Scenes.Start("TutorialScene");
		Assert.True(Label("first_message").enabled);
		Scenes.Wait(9);
		Assert.True(Label("second_message").enabled);
		Assert.False(Sprite("play").enabled);
		// By nine seconds, three scripted catches have raised both the score and the streak to 3.
		Assert.Equal("Packages Caught: 3", Label("score").text);
		Assert.Equal("Streak: 3", Label("streak").text);
		Scenes.Wait(9);
		Assert.True(Label("third_message").enabled);
		// The tutorial's second phase ends with the streak at 0, 2 drops and 0 boats left. Only
		// then is play tapped.
		Assert.Equal("Streak: 0", Label("streak").text);
		Assert.Equal("Drops Left: 2", Label("drops_left").text);
		Assert.Equal("Boats Left: 0", Label("boats_left").text);
		Scenes.Tap("play");
		Assert.Equal("GameScene", Engine.Scene);
	}

	[Fact]
	public void GameCatchScoresAndRaisesTheHighestStreak() {
		Scenes.Start("GameScene");
		CatchFirstBoat();
		Scenes.Wait(2);
		Assert.Equal("Packages Caught: 1", Label("score").text);
		Assert.Equal("Streak: 1", Label("streak").text);
		// MaxStreak is saved as soon as the streak rises, not at game over.
		Assert.Equal(1, PlayerPrefs.GetInt("MaxStreak"));
		Assert.Contains("Sound: thud", log.ToString());
		Scenes.Key(KeyCode.Escape);
		Assert.Equal("MenuScene", Engine.Scene);
	}

	[Fact]
	public void GameSmashAndSplashEachCostAMissAndTheStreak() {
		Scenes.Start("GameScene");
		CatchFirstBoat();
		// A second tap at this time makes a crate smash. The one after it falls into the water.
		Scenes.Wait(2.65f);
		Scenes.Tap(0, 0);
		Scenes.Wait(1.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("LifetimeExploded"));
		Assert.Equal(0, Game.streak);
		Assert.Equal(2, Game.missesLeft);
		Assert.Contains("Sound: crate_smashed", log.ToString());
		Scenes.Tap(0, 0);
		Scenes.Wait(2);
		// A smash and a splash each take one miss, 3 to 2 to 1, and each raises its own lifetime
		// counter.
		Assert.Equal(1, PlayerPrefs.GetInt("LifetimeSplashed"));
		Assert.Equal(1, Game.missesLeft);
		Assert.Contains("Sound: splash", log.ToString());
		// The first boat is skipped; the crate bounced off the second's edge falls on through that
		// boat: one more smash and one more miss, and no catch.
		Scenes.Start("GameScene");
		Scenes.Wait(3.3f);
		Scenes.Tap(0, 0);
		Scenes.Wait(3);
		// The count reaches 2 because prefs persist across a restart within one test. Only the
		// game's own counters, like missesLeft, start over.
		Assert.Equal(2, PlayerPrefs.GetInt("LifetimeExploded"));
		Assert.Equal(1, Game.missesLeft);
		Assert.Equal("Packages Caught: 0", Label("score").text);
	}

	[Fact]
	public void GameInfiniteEndsAfterThreeMissesAndKeepsTheHigherScore() {
		Scenes.Start("GameScene");
		CatchFirstBoat();
		// With no more taps, the passing boats use up misses and reset the streak without ending
		// the game yet.
		Scenes.Wait(6.5f);
		Assert.Equal("Misses Left: 2", Label("misses_left").text);
		Assert.Equal("Streak: 0", Label("streak").text);
		Assert.False(Label("game_over").enabled);
		Scenes.Wait(6);
		Assert.Equal("Game Over", Label("game_over").text);
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
		// Infinite mode saves its best score under HighScore. Numbered modes use keys with their
		// count appended.
		Assert.False(PlayerPrefs.HasKey("HighScore25"));
		Scenes.Tap(0, 0);
		Assert.Equal("High Score: 1", Label("score").text);
		Scenes.Start("GameScene");
		Scenes.Wait(10);
		Assert.True(Label("game_over").enabled);
		// A later game that catches nothing ends with 0, which does not replace the saved 1.
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void GameNumberedEndsWhenItsLastBoatPasses() {
		PlayerPrefs.SetInt("GameMode", 25);
		Scenes.Start("GameScene");
		// Numbered modes end by boat count, so the misses label is hidden.
		Assert.False(Label("misses_left").enabled);
		CatchFirstBoat();
		Scenes.Wait(74.5f);
		Assert.Equal("Boats Left: 0", Label("boats_left").text);
		Assert.False(Label("game_over").enabled);
		// The game ends about a second after the last boat is counted, not at the moment the count
		// reaches 0.
		Scenes.Wait(1);
		Assert.True(Label("game_over").enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore25"));
		Assert.False(PlayerPrefs.HasKey("HighScore"));
	}

	[Fact]
	public void SceneryBobsScrollsAndIsReplaced() {
		PlayerPrefs.SetInt("GameMode", 25);
		Scenes.Start("GameScene");
		Transform wave = GameObject.Find("wave").transform, bounce = GameObject.Find("wave_bounce").transform, plane = GameObject.Find("plane").transform;
		float[] heights = new float[150];
		// Samples every 0.1 seconds for 15 seconds. The checks at steps 9, 19, 29 and 59 fall at
		// 1, 2, 3 and 6 seconds.
		for (int i = 0; i < heights.Length; i++) {
			Scenes.Wait(0.1f);
			heights[i] = wave.position.y;
			if (i == 9) Assert.InRange(bounce.localPosition.x, 0.9f, 1);
			if (i == 19) Assert.InRange(bounce.localPosition.x, 0, 0.1f);
			if (i == 29) Assert.InRange(plane.position.x, 1.9f, 2);
			if (i == 59) Assert.InRange(plane.position.x, 0, 0.1f);
		}
		Assert.InRange(heights.Min(), 10.75f, 10.81f);
		Assert.InRange(heights.Max(), 11.49f, 11.55f);
		// Background pieces that scrolled away are replaced. The remaining one must sit within
		// this x range.
		Assert.InRange(GameObject.FindWithTag("WaveBackground").transform.position.x, 10, 18);
	}

	[Fact]
	public void PlaneControlDropsOnATouchAndTheReloaderReArmsIt() {
		Scenes.Start("OptionsScene");
		GameObject crate = Engine.Prefab(new GameObject("crate") { tag = "Package" });
		crate.AddComponent<BoxCollider>();
		crate.AddComponent<Rigidbody>();
		PlaneControl control = new GameObject("plane").AddComponent<PlaneControl>();
		control.package = crate;
		control.packageSpawner = new GameObject("spawner").transform;
		GameObject reloader = new GameObject("reloader");
		// A new GameObject sits at the origin, so the spawner's crates fall onto this reloader
		// three units below.
		reloader.transform.position = new Vector3(0, -3);
		reloader.AddComponent<BoxCollider>();
		reloader.AddComponent<PackageReloader>().planeControl = control;
		Scenes.Tap(0, 0);
		Scenes.Tap(0, 0);
		// The second tap comes while packageReady is false, so it spawns no second crate.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<Rigidbody>());
		Assert.False(control.packageReady);
		Scenes.Wait(1);
		// One second lets the dropped crate reach the reloader, which re-arms the plane.
		Assert.True(control.packageReady);
	}

	[Fact]
	public void PlayAndOptionsButtonsLoadTheirScenesOnAnyClick() {
		Scenes.Start("OptionsScene");
		// These buttons are added after the scene starts. A click at any point loads their scene.
		new GameObject("play").AddComponent<PlayButton>();
		Scenes.Tap(0, 0);
		Assert.Equal("GameScene", Engine.Scene);
		new GameObject("options").AddComponent<OptionsButton>();
		Scenes.Tap(0, 0);
		Assert.Equal("OptionsScene", Engine.Scene);
	}
}
