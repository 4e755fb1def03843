/*
 * Builds each scene's objects in code and wires them into that scene's controller script, then
 * drives the game by setting Input fields and stepping fixed frames through Engine.Step. Start
 * registers Build as Engine.Build, so every later Application.LoadLevel is rebuilt through the
 * same switch when Step loads it at the end of a frame. The static plane fields are shared:
 * Plane() fills them, and each scene builder reads them only after calling it. Objects passed to
 * Engine.Prefab leave the frame loop and serve only as templates for Instantiate.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part: builds each scene's objects in code, as the engine would load them from the
/// scene files, and plays taps, keys and waits on them. No art: every sprite is a blank.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The length of one frame in seconds; Wait turns a duration into a count of frames of this
	/// length.
	/// </summary>
	public const float Dt = 0.02f;

	// The plane's parts, made anew by Plane() for each scene.
	static GameObject plane, armOpen, armClosed, crate;
	static Transform holder, reload;

	/// <summary>
	/// Build must be set before Load, because Load calls it at once; the one Step afterwards runs
	/// every script's Start and first Update.
	/// </summary>
	public static void Start(string scene) {
		Engine.Build = Build;
		Engine.Load(scene);
		Engine.Step(Dt);
	}

	// A press for one frame, then one more frame, in which a scene it loads starts.
	public static void Tap(float x, float y) {
		// Step clears mouseDown, key and touchCount at the end of every frame, so only the first
		// of the two frames sees the press.
		Input.mousePosition = new Vector3(x, y);
		Input.mouseDown = true;
		Input.touchCount = 1;
		Wait(2 * Dt);
	}

	public static void Tap(string name) {
		// With the camera at (0, 15), size 10 and a 1280 x 800 screen, the play button at (-12,
		// 18) maps to (160, 520). A named tap therefore takes the same ray path as a coordinate
		// tap. Prefab objects are not in the scene, so Find cannot reach them.
		Vector3 p = Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position);
		Tap(p.x, p.y);
	}

	public static void Key(KeyCode key) {
		Input.key = key;
		Wait(2 * Dt);
	}

	public static void Wait(float seconds) {
		// Wait(1) steps 50 frames, and a duration under half a frame steps none. The frame count
		// ignores Time.timeScale: with timeScale 0, frames still run but with zero deltaTime.
		for (int i = 0; i < Math.Round(seconds / Dt); i++) Engine.Step(Dt);
	}

	// OptionsScene has nothing in it.
	static void Build(string scene) {
		// Any name not matched here builds nothing and raises no error.
		if (scene == "MenuScene") Menu();
		if (scene == "TutorialScene") Tutorial();
		if (scene == "GameScene") Game();
	}

	static void Menu() {
		MenuGUI gui = MainCamera().AddComponent<MenuGUI>();
		Sea();
		Obj("analytics", 0, 0).AddComponent<GoogleAnalytics>();
		// Plane() must run before the arm, crate, holder and reload assignments below, because it
		// sets the static fields they copy.
		Plane();
		gui.score = Text("score");
		gui.streak = Text("streak");
		gui.playButton = Button("play", -12, 18);
		gui.tutorialButton = Button("tutorial", -12, 14);
		gui.mode25 = Button("mode25", 4, 18);
		gui.mode50 = Button("mode50", 7, 18);
		gui.mode100 = Button("mode100", 10, 18);
		gui.modeInfinite = Button("mode_infinite", 13, 18);
		gui.googlePlayGamesIcon = Button("sign_in", 10, 23);
		// Buttons made with shown false cannot be tapped and are not printed: Raycast skips
		// disabled colliders, and Print lists only enabled sprites.
		gui.achievementsIcon = Button("achievements", 4, 23, false);
		gui.leaderboardsIcon = Button("leaderboards", 7, 23, false);
		gui.gameCircleIcon = Button("game_circle", -4, 23, false);
		gui.gameCenterIcon = Button("game_center", -7, 23, false);
		// sound_on and sound_off share one spot, so a tap there hits whichever of the two has its
		// collider enabled.
		gui.soundOnButton = Button("sound_on", 13, 23);
		gui.soundOffButton = Button("sound_off", 13, 23, false);
		gui.arm_open = armOpen;
		gui.arm_closed = armClosed;
		gui.package = crate;
		gui.mPlane = plane;
		gui.packageReloadStart = reload;
		gui.packageHolder = holder;
		gui.splashSound = Clip("splash");
	}

	static void Tutorial() {
		GameSceneGUITutorial gui = MainCamera().AddComponent<GameSceneGUITutorial>();
		Sea();
		Plane();
		gui.scoreText = Text("score");
		gui.dropsLeftText = Text("drops_left");
		gui.streakText = Text("streak");
		gui.missesLeftText = Text("misses_left");
		gui.boatsLeftText = Text("boats_left");
		gui.firstMessage = Text("first_message");
		gui.secondMessage = Text("second_message");
		gui.thirdMessage = Text("third_message");
		gui.playButton = Button("play", 0, 17, false);
		gui.arm_open = armOpen;
		gui.arm_closed = armClosed;
		gui.package = crate;
		gui.mPlane = plane;
		gui.packageReloadStart = reload;
		gui.packageHolder = holder;
		// The same object hosts the spawner script and serves as its spawn point.
		GameObject spawner = Obj("boat_spawner", -20, 11, null, "BoatSpawner");
		BoatSpawnerTutorial boats = spawner.AddComponent<BoatSpawnerTutorial>();
		boats.boatSpawn = spawner.transform;
		boats.boat = Boat();
		Box("drop_trigger", -10.3f, 11, 1, 4, null, "Untagged", true).AddComponent<LastBoatCheckerTutorial>();
		Box("boat_counter", 18, 11, 1, 4, null, "Untagged", true).AddComponent<BoatCounterTutorial>();
	}

	static void Game() {
		GameSceneGUI gui = MainCamera().AddComponent<GameSceneGUI>();
		Sea();
		Plane();
		// Only the game scene's plane gets PlaneMovement; in the menu and tutorial the plane stays
		// at (0, 22).
		plane.AddComponent<PlaneMovement>().pointB = new Vector3(2, 22);
		gui.scoreText = Text("score");
		gui.streakText = Text("streak");
		gui.missesLeftText = Text("misses_left");
		gui.boatsLeftText = Text("boats_left");
		gui.gameOverText = Text("game_over");
		gui.arm_open = armOpen;
		gui.arm_closed = armClosed;
		gui.package = crate;
		gui.mPlane = plane;
		gui.packageReloadStart = reload;
		gui.boat = Boat();
		gui.boatSpawner = Obj("boat_spawner", -20, 11, null, "BoatSpawner").transform;
		gui.splashSound = Clip("splash");
		gui.thudSound = Clip("thud");
		gui.crateSmashedSound = Clip("crate_smashed");
		// The boat prefab has no Rigidbody, so these boxes need the kinematic body. Without it,
		// Simulate would never test a boat against them.
		Box("boat_counter", 18, 11, 1, 4, null, "Untagged", true).AddComponent<BoatCounter>();
		Box("last_boat_checker", 19, 11, 1, 4, null, "Untagged", true).AddComponent<LastBoatChecker>();
	}

	// The camera sees x from -16 to 16 and y from 5 to 25 on a 1280 x 800 screen.
	static GameObject MainCamera() {
		// The MainCamera tag is how Camera.main and FindWithTag("MainCamera") find this object and
		// the controller script added to it.
		GameObject o = Obj("MainCamera", 0, 15, null, "MainCamera");
		o.AddComponent<Camera>().orthographicSize = 10;
		return o;
	}

	// Water, waves and the holders every scene has.
	static void Sea() {
		// With boxes touching when the gap between their centres is under half their summed sizes,
		// a 1 x 1 crate falling in x range meets the splash box once below y 8, and the water only
		// once below y 6.5.
		Box("water", 0, 5, 60, 2).AddComponent<PackageEater>();
		Box("splash", 0, 7, 60, 1, null, "SplashSoundTrigger");
		GameObject waves = Obj("waves", 0, 0, null, "WaveHolder");
		Obj("wave", 0, 11, waves, "Wave").AddComponent<WaveAnimation>();
		Obj("wave_bounce", 0, 10, waves).AddComponent<WaveBounce>().pointB = new Vector2(1, 10);
		BackgroundWave(-18);
		Box("wave_eater", -21, 14, 2, 1, null, "Untagged", true).AddComponent<WaveEater>();
		WaveSpawn spawn = Obj("wave_spawner", 0, 0, null, "WaveSpawner").AddComponent<WaveSpawn>();
		// The wave made at x 0 is taken out of the scene by Prefab and appears only as copies made
		// at wave_background_spawn.
		spawn.wave_background = Engine.Prefab(BackgroundWave(0));
		spawn.wave_background_spawn = Obj("wave_background_spawn", 18, 14).transform;
		Obj("clouds", 0, 0, null, "CloudHolder");
	}

	static GameObject BackgroundWave(float x) {
		GameObject o = Box("wave_background", x, 14, 2, 1, null, "WaveBackground");
		o.AddComponent<WaveBackgroundAnimation>();
		return o;
	}

	// The plane with its arms, holder and reload point, and the crate prefab it drops.
	static void Plane() {
		// Children get local positions, so holder sits at world (0, 21) and reload at (0, 23).
		plane = Obj("plane", 0, 22);
		holder = Box("holder", 0, -1, 1, 1, plane, "PackageHolder").transform;
		reload = Obj("reload", 0, 1, plane).transform;
		armOpen = Sprite("arm_open", 0, -1, plane);
		armClosed = Sprite("arm_closed", 0, -1, plane, false);
		// The crate is made at the origin with no parent and, together with its two sprite
		// children, becomes a prefab that ReloadPackage clones at the reload point.
		crate = Box("crate", 0, 0, 1, 1, null, "Package");
		crate.AddComponent<Rigidbody>();
		crate.AddComponent<Package>();
		Sprite("package", 0, 0, crate);
		Sprite("package_exploded", 0, 0, crate, false);
		Engine.Prefab(crate);
	}

	// A boat prefab: its catcher lies between two edges that smash a crate.
	static GameObject Boat() {
		GameObject boat = Box("boat", 0, 0, 6, 1, null, "Boat");
		// The tutorial and the game scene both build their boats from this prefab with this
		// movement script.
		boat.AddComponent<BoatHorizontalMovementTutorial>();
		// The catcher spans x -1.8 to 1.8; each 0.8-wide edge at ±2.2 spans 1.8 to 2.6, so the
		// edges begin exactly where the catcher ends.
		Box("catcher", 0, 0.75f, 3.6f, 0.5f, boat, "PackageCatcher").AddComponent<PackageCatcher>();
		Box("edge_left", -2.2f, 1, 0.8f, 1.5f, boat, "PackageExploder");
		Box("edge_right", 2.2f, 1, 0.8f, 1.5f, boat, "PackageExploder");
		// Prefab also removes every child, so none of the boat's colliders is tested until a clone
		// exists.
		return Engine.Prefab(boat);
	}

	static GameObject Obj(string name, float x, float y, GameObject parent = null, string tag = "Untagged") {
		GameObject o = new GameObject(name) { tag = tag };
		// localPosition is set after the parent, so x and y are relative to the parent; z is
		// always 0.
		o.transform.parent = parent ? parent.transform : null;
		o.transform.localPosition = new Vector3(x, y);
		return o;
	}

	// A box collider; body adds a kinematic Rigidbody, so that it meets boats and waves too.
	static GameObject Box(string name, float x, float y, float w, float h, GameObject parent = null, string tag = "Untagged", bool body = false) {
		GameObject o = Obj(name, x, y, parent, tag);
		// Every object sits at z 0, so the depth never blocks an overlap, and only x and y decide.
		o.AddComponent<BoxCollider>().size = new Vector3(w, h, 10);
		if (body) o.AddComponent<Rigidbody>().isKinematic = true;
		return o;
	}

	static GameObject Sprite(string name, float x, float y, GameObject parent = null, bool shown = true) {
		GameObject o = Obj(name, x, y, parent);
		o.AddComponent<SpriteRenderer>().enabled = shown;
		return o;
	}

	static GameObject Button(string name, float x, float y, bool shown = true) {
		GameObject o = Box(name, x, y, 2, 2);
		// A disabled collider is what keeps a hidden button out of Raycast.
		o.GetComponent<BoxCollider>().enabled = shown;
		o.AddComponent<SpriteRenderer>().enabled = shown;
		return o;
	}

	static GUIText Text(string name) {
		// The text object has no position or parent; Print shows it only while it is enabled and
		// its text is not empty.
		return new GameObject(name).AddComponent<GUIText>();
	}

	static AudioClip Clip(string name) {
		// A clip is a plain Object outside the scene list; only its name is used, when a played
		// sound is logged.
		return new AudioClip { name = name };
	}
}
