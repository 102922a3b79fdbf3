// The start: builds the scenes of a first play as they would hold their objects, with the
// real scripts of src/ and the host of stubs/, then plays them as a player would: play, level 1,
// the start button, punches until the level is won, then the success dialog's button back to level
// select and on to level 2.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// success holds the success dialog of the level built most recently; the fight loop and the final
/// checks read it.
/// </summary>
static class Program
{
	static GameObject success;

	static int Main()
	{
		Host.NewScene(0);
		// Console output goes through Collapsed, so a line repeated back to back prints once,
		// followed by a count.
		Host.Out = new Collapsed(Console.Out);
		// Build is handed to Host as its builder and is also run here for scene 0, so the main
		// menu exists before the first Run.
		Host.Builder = Build;
		Build(0);
		Host.Run(0.5f);

		Say("main menu: tap play");
		Tap(GameObject.Find("play"), Camera.main);
		Host.Run(0.5f);

		Say("level select (scene " + Application.loadedLevel + "): tap level 1");
		Tap(GameObject.Find("level1"), Camera.main);
		GameObject.Find("levels").SendMessage("button0");
		Host.Run(0.5f);

		Say("level 1 (scene " + Application.loadedLevel + "): tap the start button");
		// The start button sits near the UICamera at y = 100, so that camera, not Camera.main, is
		// used for the tap.
		Camera ui = GameObject.Find("UICamera").GetComponent<Camera>();
		Tap(GameObject.Find("LSB"), ui);

		Say("fight: punch each enemy as it comes");
		int kills = 0;
		// This takes at most 60 one-second steps and ends early once the success dialog is active.
		// Each step sends one punch before running.
		for (int second = 1; second <= 60 && !success.activeSelf; second++)
		{
			GameObject.Find("Fighter").SendMessage("btn_Punch");
			Host.Run(1f);
			// A line is printed only when the kill count has changed since the last report.
			if (TimeController.enemyCounter == kills) continue;
			kills = TimeController.enemyCounter;
			Say("  t=" + second + "s kills " + kills + ", health " + TimeController.playerMinHealt + ", clock " + GameObject.Find("time").GetComponent<TextMesh>().text);
		}

		Say(success.activeSelf ? "the success dialog shows" : "no success dialog");
		Say("saved LevelOpen = " + PlayerPrefs.GetInt("LevelOpen") + "; errors logged: " + Host.Errors.Count);
		// Without the success dialog, the run exits with code 1 before the level 2 steps.
		if (!success.activeSelf) return 1;

		Say("success dialog: tap its button");
		// The dialog's button press is played by sending btn_LevelSelect to the MainCamera, where
		// Level put GameDialogs.
		Camera.main.SendMessage("btn_LevelSelect");
		Host.Run(0.5f);
		// Level buttons are built with Button disabled, so an enabled Button on level2 means level
		// select opened it.
		bool open = GameObject.Find("level2").GetComponent<Button>().enabled;
		Say("level select (scene " + Application.loadedLevel + "): level 2 " + (open ? "open" : "locked") + "; tap it");
		Tap(GameObject.Find("level2"), Camera.main);
		GameObject.Find("levels").SendMessage("button1");
		Host.Run(0.5f);

		Say("level 2 (scene " + Application.loadedLevel + "): tap the start button");
		Tap(GameObject.Find("LSB"), GameObject.Find("UICamera").GetComponent<Camera>());
		Host.Run(3.5f);
		bool running = Camera.main.GetComponent<TimeController>().enabled;
		Say("clock " + GameObject.Find("time").GetComponent<TextMesh>().text + (running ? ", counting down" : ", stopped"));
		// Exit code 0 needs both level 2 unlocked and the TimeController still enabled after 3.5
		// s.
		return open && running ? 0 : 1;
	}

	static void Say(string line) => Host.Out.WriteLine("> " + line);

	static void Tap(GameObject target, Camera cam)
	{
		Host.ClickOn(target, cam);
		Host.Step();
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = null, bool collider = false)
	{
		GameObject g = new GameObject(name);
		// This uses Unity's bool test on parent, so null leaves the object at the root. The
		// position set next is local, so children are placed relative to their parent.
		if (parent) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		if (tag != null) g.tag = tag;
		if (collider) g.AddComponent<BoxCollider>();
		return g;
	}

	static void Build(int scene)
	{
		if (scene == 0) MainMenu();
		if (scene == 1) LevelSelect();
		// Scenes 2 and 3 get the same level layout; any other number builds nothing.
		if (scene == 2 || scene == 3) Level();
	}

	static void MainMenu()
	{
		// The camera is tagged MainCamera so Camera.main finds it. The four menu buttons get
		// colliders at x = -3, -1, 1 and 3 so taps can hit them, and the exit dialog starts
		// hidden.
		Obj("MainCamera", z: -10, tag: "MainCamera").AddComponent<Camera>();
		mainmenu menu = Obj("menu").AddComponent<mainmenu>();
		menu.play = Obj("play", -3, collider: true);
		menu.moreapps = Obj("moreapps", -1, collider: true);
		menu.fb = Obj("feedback", 1, collider: true);
		menu.exit = Obj("exit", 3, collider: true);
		menu.dialogexit = Obj("dialogexit", 0, -3);
		menu.yes = Obj("yes", -1, 0, 0, menu.dialogexit, collider: true);
		menu.no = Obj("no", 1, 0, 0, menu.dialogexit, collider: true);
		menu.dialogexit.SetActive(false);
	}

	static void LevelSelect()
	{
		Obj("MainCamera", z: -10, tag: "MainCamera").AddComponent<Camera>();
		GameObject levels = Obj("levels");
		levels.AddComponent<AudioSource>();
		LevelSelection1 select = levels.AddComponent<LevelSelection1>();
		select.bsound = new AudioClip { name = "bsound" };
		select.backBtn = Obj("back", -4, 3, collider: true);
		select.loading = Obj("loading", 0, 10);
		select.loading.SetActive(false);
		select.levels = new GameObject[16];
		for (int i = 0; i < 16; i++)
		{
			// The buttons form two rows of eight: i % 8 gives the column and integer i / 8 the
			// row. For example, level10 (i = 9) lands at x = -3.5 + 1 = -2.5, y = 1 - 2 = -1.
			GameObject button = Obj("level" + (i + 1), -3.5f + i % 8, 1 - i / 8 * 2, collider: true);
			button.AddComponent<Button>().enabled = false;
			button.AddComponent<Image>();
			Obj("lock", parent: button);
			select.levels[i] = button;
		}
	}

	static void Level()
	{
		GameObject ui = Obj("UICamera", 0, 100, -10);
		ui.AddComponent<Camera>();
		GameObject main = Obj("MainCamera", 0, 3, -6, tag: "MainCamera");
		main.AddComponent<Camera>();
		main.AddComponent<AudioSource>();
		GameObject pause = Obj("pause", 4, 103, tag: "pause", collider: true);
		pause.GetComponent<BoxCollider>().enabled = false;

		GameObject fighter = Obj("Fighter", tag: "Player");
		fighter.AddComponent<Animation>();
		fighter.AddComponent<AudioSource>();
		enemyDetector fists = fighter.AddComponent<enemyDetector>();
		fists.player = fighter;
		// There are fifteen slots, and Enemy writes each enemy at slot - 1. Slots 2, 3 and 1
		// therefore fill indexes 1, 2 and 0, and the rest stay null.
		fists.Enemies = new GameObject[15];
		fists.newMaterial = new Material { name = "bruised" };
		fists.punchSound = new AudioClip { name = "punch" };
		Obj("detector", parent: fighter).AddComponent<DetectEnemyNum>();

		TimeController clock = main.AddComponent<TimeController>();
		clock.cam = ui.GetComponent<Camera>();
		clock.fighter = fighter;
		clock.pause = clock.buttonPaused = pause;
		clock.timeTM = Obj("time", -4, 103).AddComponent<TextMesh>();
		clock.target = Obj("kills", -2, 103).AddComponent<Text>();
		clock.playerHealthbar = Obj("health", 0, 103).AddComponent<Image>();
		GameDialogs dialogs = main.AddComponent<GameDialogs>();
		// success is reassigned on every level build, so after level 2 loads it points at level
		// 2's dialog.
		dialogs.successDialog = success = Obj("success", 0, 100);
		dialogs.failedDialog = Obj("failed", 0, 100);
		dialogs.timesUpDialog = Obj("timesUp", 0, 100);
		dialogs.pausedDialog = Obj("paused", 0, 100);
		foreach (GameObject d in new[] { dialogs.successDialog, dialogs.failedDialog, dialogs.timesUpDialog, dialogs.pausedDialog }) d.SetActive(false);
		dialogs.fighter = fighter;
		main.AddComponent<JoystickEvent>();
		main.AddComponent<CameraController>().target1 = fighter.transform;

		LevelStart start = Obj("levelStart").AddComponent<LevelStart>();
		start.cam = ui.GetComponent<Camera>();
		start.MD = Obj("MD", 0, 101);
		start.LSB = Obj("LSB", 0, 99, collider: true);

		// The first waits in front of the fighter; the others patrol towards it and come later.
		Enemy(fists, 2, 4f, 4f);
		Enemy(fists, 3, 14f, 4f);
		Enemy(fists, 1, 24f, 4f);
	}

	static void Enemy(enemyDetector fists, int slot, float z, float patrolTo)
	{
		GameObject e = Obj("enemy" + slot, 0, 0, z, tag: "Enemy", collider: true);
		e.AddComponent<Animation>();
		e.AddComponent<PlayerDetector>().tag = slot;
		charterscript2 patrol = e.AddComponent<charterscript2>();
		patrol.tag = slot;
		patrol.speed = 1f;
		// There are two waypoints: the patrol point, then the enemy's own start z, so the enemy
		// goes back and forth between them. With patrolTo equal to z, both are the same spot.
		patrol.waypoints = new[] { Obj("waypoint", 0, 0, patrolTo).transform, Obj("waypoint", 0, 0, z).transform };
		e.AddComponent<distanceMeter>().player = fists.player;
		LookAtTarget look = e.AddComponent<LookAtTarget>();
		look.target = fists.player.transform;
		look.enabled = false;
		GameObject body = Obj("body", parent: e);
		Obj("head", parent: body).AddComponent<MeshRenderer>();
		Obj("chest", parent: body).AddComponent<MeshRenderer>();
		fists.Enemies[slot - 1] = e;
	}

	/// <summary>The console, with a run of the same line folded into one, as Unity's Collapse does.</summary>
	sealed class Collapsed : TextWriter
	{
		readonly TextWriter to;
		string last;
		int repeats;
		public Collapsed(TextWriter to) { this.to = to; }
		public override System.Text.Encoding Encoding => to.Encoding;
		public override void WriteLine(string value)
		{
			// A line equal to the previous one is only counted, not written.
			if (value == last) { repeats++; return; }
			// On a new line, the count of swallowed repeats is reported first; then the count
			// restarts at zero.
			if (repeats > 0) to.WriteLine("    (the line above " + repeats + " more times)");
			to.WriteLine(value);
			last = value;
			repeats = 0;
		}
		/// <summary>
		/// Object writes take the same path, so they are collapsed too.
		/// </summary>
		public override void WriteLine(object value) => WriteLine(value?.ToString());
	}
}
