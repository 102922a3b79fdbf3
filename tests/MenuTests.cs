/*
 * Drives the menu, level-select, vehicle-select and in-level scripts through the simulated Host.
 * Each helper builds a fresh scene and wires the script's public fields. Host.Step advances one
 * frame and Host.Run a span of seconds, and the asserts read visibility, PlayerPrefs, the loaded
 * level and static flags. Scene.Tap only hits a box the main camera sees, so menus put their
 * camera at y 0 while level buttons sit at y 100 beside the level camera.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ChartboostSDK;

public class MenuTests
{
	/// <summary>
	/// The yes and no buttons are children of the exit dialog, so hiding the dialog hides them too.
	/// The dialog is hidden before the first frame, and the exit test expects it to stay hidden
	/// when Escape is pressed off Android.
	/// </summary>
	static mainmenu Menu()
	{
		Scene.New(0);
		Scene.Camera(0);
		mainmenu menu = Scene.Obj("menu").Add<mainmenu>();
		menu.play = Scene.Obj("play", x: -3).Box();
		menu.moreapps = Scene.Obj("moreButton", x: -1).Box();
		menu.fb = Scene.Obj("feedback", x: 1).Box();
		menu.exit = Scene.Obj("exit", x: 3).Box();
		menu.dialogexit = Scene.Obj("dialogexit", y: -3);
		menu.yes = Scene.Obj("yes", menu.dialogexit, x: -1).Box();
		menu.no = Scene.Obj("no", menu.dialogexit, x: 1).Box();
		menu.dialogexit.SetActive(false);
		Host.Step();
		return menu;
	}

	static LevelSelection1 LevelSelect(int scene = 1)
	{
		Scene.New(scene);
		return LevelSelectObjects();
	}

	/// <summary>
	/// Adds sixteen level buttons at x -8 to 7. Each has a disabled Button, an Image and a lock
	/// child at index 0, which are the two parts Open reads. It is kept apart from LevelSelect so
	/// that Host.Builder can fill a scene the host has just loaded.
	/// </summary>
	static LevelSelection1 LevelSelectObjects()
	{
		Scene.Camera(0);
		GameObject g = Scene.Obj("levels");
		g.Add<AudioSource>();
		LevelSelection1 select = g.Add<LevelSelection1>();
		select.bsound = new AudioClip();
		select.loading = Scene.Obj("loading").Hidden();
		select.levels = new GameObject[16];
		for (int i = 0; i < 16; i++)
		{
			select.levels[i] = Scene.Obj("level" + (i + 1), x: i - 8, y: 2).Box();
			select.levels[i].Add<Button>().enabled = false;
			select.levels[i].Add<Image>();
			Scene.Obj("lock", select.levels[i]);
		}
		return select;
	}

	static bool Open(LevelSelection1 select, int i) => select.levels[i].GetComponent<Button>().enabled && !select.levels[i].transform.GetChild(0).gameObject.activeSelf;

	[Fact]
	public void main_menu_start_caches_and_shows_ads()
	{
		Menu();
		// The ad calls happen during the first frame that Menu() runs and are read back from
		// static fields.
		Assert.Same(CBLocation.Default, Chartboost.cached);
		Assert.Same(CBLocation.Default, Chartboost.shown);
		Assert.Equal(AdNetworkID_Android.appId, GoogleMobileAds.Api.MobileAds.initializedAppId);
		Assert.True(GoogleMobileAdsDemoScript.bannerRequested);
		Assert.Equal(1, GoogleMobileAdsDemoScript.interstitialsLoaded);
	}

	[Fact]
	public void main_menu_taps_open_links_and_play_loads_level_select()
	{
		mainmenu menu = Menu();
		Scene.Tap(Scene.Obj("nothing", x: 20));
		Assert.Empty(Host.OpenedUrls);

		Scene.Tap(menu.moreapps);
		// An object named moreapps that no menu field holds is expected to open the more-apps link
		// as well, giving two entries for the two taps.
		Scene.Tap(Scene.Obj("moreapps", x: 6).Box());
		Scene.Tap(menu.fb);
		Assert.Equal(new[] { AdNetwork.moreAppsUrl, AdNetwork.moreAppsUrl, "mailto:" + AdNetwork.feedbackAddress }, Host.OpenedUrls);
		Assert.Equal(0, Application.loadedLevel);

		Scene.Tap(menu.play);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void exit_dialog_opens_on_back_or_exit_and_closes_or_quits()
	{
		mainmenu menu = Menu();
		// Escape does nothing off Android; on Android it opens the dialog, shows one interstitial
		// and hides the other buttons.
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.False(menu.dialogexit.activeSelf);

		Host.SetPlatform(RuntimePlatform.Android);
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.True(menu.dialogexit.activeSelf);
		Assert.Equal(1, GoogleMobileAdsDemoScript.interstitialsShown);
		Assert.False(menu.fb.activeSelf || menu.play.activeSelf || menu.moreapps.activeSelf);

		Scene.Tap(menu.no);
		Assert.False(menu.dialogexit.activeSelf);
		Assert.True(menu.fb.activeSelf && menu.play.activeSelf && menu.moreapps.activeSelf);
		// The count of two is the load made at start plus one more after closing with no.
		Assert.Equal(2, GoogleMobileAdsDemoScript.interstitialsLoaded);

		Scene.Tap(menu.exit);
		Assert.True(menu.dialogexit.activeSelf);
		Assert.False(menu.fb.activeSelf || menu.play.activeSelf || menu.moreapps.activeSelf);
		Assert.False(Host.Quitted);
		Scene.Tap(menu.yes);
		Assert.True(Host.Quitted);
	}

	[Fact]
	public void level_select_unlocks_the_saved_levels()
	{
		LevelSelection1 select = LevelSelect();
		// With nothing saved, the first frame writes LevelOpen 1. Only the first button opens and,
		// off Android, no Java call is made.
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
		Assert.True(Open(select, 0));
		Assert.False(Open(select, 1));
		Assert.Empty(Host.JavaCalls);

		select = LevelSelect();
		// The value is saved before the first frame of the new scene. A saved 16 reads back as
		// levelOpen 15, so buttons 0 to 14 open and the last stays locked.
		PlayerPrefs.SetInt("LevelOpen", 16);
		Host.SetPlatform(RuntimePlatform.Android);
		Host.Step();
		Assert.Equal(15, select.levelOpen);
		Assert.True(Open(select, 14));
		Assert.False(Open(select, 15));
		Assert.Contains("CreateExitDialog", Host.JavaCalls);
	}

	[Fact]
	public void level_select_loads_the_chosen_scene()
	{
		LevelSelection1 select = LevelSelect();
		Host.Step();
		// The tap plays bsound. The button message then shows loading, disables the pressed Image
		// and loads the scene a frame later.
		Scene.Tap(select.levels[3]);
		Assert.Same(select.bsound, select.GetComponent<AudioSource>().lastPlayed);
		select.SendMessage("button3");
		Assert.True(select.loading.activeSelf);
		Assert.False(select.levels[3].GetComponent<Image>().enabled);
		Host.Step();
		Assert.Equal(5, Application.loadedLevel);

		// Buttons map to scenes as button3 to 5, button15 to 18 and, in the success test, button1
		// to 3. backbuttton leads to 0, and Escape on Android in scene 3 leads to 1.
		LevelSelect().SendMessage("button15");
		Host.Step();
		Assert.Equal(18, Application.loadedLevel);

		LevelSelect().SendMessage("backbuttton");
		Host.Step();
		Assert.Equal(0, Application.loadedLevel);

		LevelSelect(3);
		Host.SetPlatform(RuntimePlatform.Android);
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void vehicle_select_locks_the_second_vehicle_below_200_cash()
	{
		Scene.New(3);
		Scene.Camera(0);
		// 150 is below the 200 price that the second vehicle shows.
		PlayerPrefs.SetInt("myCash", 150);
		excavatorselectionscript s = Scene.Obj("select", x: 4).Box().Add<excavatorselectionscript>();
		s.totalSCore = Scene.Obj("cash").Add<TextMesh>();
		s.prices = Scene.Obj("price").Add<TextMesh>();
		s.textLocked = Scene.Obj("locked");
		s.prizeObj = Scene.Obj("prize");
		s.red = Scene.Obj("red");
		s.yellow = Scene.Obj("yellow");
		s.three = Scene.Obj("three");
		s.four = Scene.Obj("four");
		s.left = Scene.Obj("left", x: -4).Box();
		s.right = Scene.Obj("right", x: -2).Box();
		Host.Step();
		Assert.Equal("150", s.totalSCore.text);
		Assert.True(s.yellow.activeSelf && !s.red.activeSelf && !s.textLocked.activeSelf);

		// Left selects the second vehicle and sets the static bus to 2. With too little cash the
		// lock text and prize show, yet a tap on the selector still loads scene 3.
		Scene.Tap(s.left);
		Host.Step();
		Assert.True(s.red.activeSelf && !s.yellow.activeSelf);
		Assert.True(s.textLocked.activeSelf && s.prizeObj.activeSelf);
		Assert.Equal("200", s.prices.text);
		Assert.Equal(2, excavatorselectionscript.bus);
		Scene.Tap(s.gameObject);
		Host.Step();
		Assert.Equal(3, Application.loadedLevel);

		// Raised cash takes effect on the next frame, and exactly 200 unlocks. Right then selects
		// bus 1, and the final tap loads scene 4 with only the frame that Tap runs itself.
		PlayerPrefs.SetInt("myCash", 200);
		Host.Step();
		Assert.False(s.textLocked.activeSelf);
		Scene.Tap(s.right);
		Host.Step();
		Assert.Equal(1, excavatorselectionscript.bus);
		Scene.Tap(s.gameObject);
		Assert.Equal(4, Application.loadedLevel);
	}

	/// <summary>
	/// LSB sits at y 100 in front of the level camera so that Scene.Tap can hit it.
	/// </summary>
	static LevelStart Starter(Scene.Level l)
	{
		LevelStart start = Scene.Obj("levelStart").Add<LevelStart>();
		start.cam = l.camera.GetComponent<Camera>();
		start.MD = Scene.Obj("MD").Hidden();
		start.LSB = Scene.Obj("LSB", y: 100).Box();
		return start;
	}

	[Fact]
	public void level_start_turns_the_clock_on_three_seconds_after_the_tap()
	{
		Scene.Level l = Scene.MakeLevel(2);
		LevelStart start = Starter(l);
		Host.Step();
		Assert.True(start.MD.activeSelf);
		Assert.False(l.clock.enabled);

		Scene.Tap(start.LSB);
		// The clock and the pause collider, which Scene.LevelObjects disables, turn on between 2.9
		// and 3.1 seconds after the tap.
		Host.Run(2.9f);
		Assert.True(start.MD.activeSelf);
		Host.Run(0.2f);
		Assert.False(start.MD.activeSelf);
		Assert.True(l.pause.GetComponent<BoxCollider>().enabled);
		Assert.True(l.clock.enabled);
	}

	[Fact]
	public void level_clock_counts_down_to_times_up_and_halts_when_paused()
	{
		Scene.Level l = Scene.MakeLevel(0);
		Host.Run(0.5f);
		Assert.Equal("179/180", l.time.text);
		l.clock.timeToCompleteLevel = 0.05f;
		Host.Run(0.1f);
		Assert.True(l.timesUp.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(TimeController.isTimeOver);

		l = Scene.MakeLevel(0);
		Host.Run(0.5f);
		// While paused, timeScale 0 keeps the remaining time fixed over a second. Once resumed,
		// one second removes one second, compared to three decimals.
		Scene.Tap(l.pauseButton);
		Assert.True(l.paused.activeSelf);
		Assert.True(TimeController.isGamePaused);
		Assert.Equal(0f, Time.timeScale);
		float left = l.clock.timeToCompleteLevel;
		Host.Run(1f);
		Assert.Equal(left, l.clock.timeToCompleteLevel);
		l.dialogs.Dia_Paused(false);
		Host.Run(1f);
		Assert.False(l.paused.activeSelf);
		Assert.Equal(left - 1f, l.clock.timeToCompleteLevel, 3);
	}

	[Fact]
	public void kill_targets_win_each_level_and_zero_health_fails_it()
	{
		// Kill target per scene, indexed by scene minus 2, for scenes 2 to 16.
		int[] targets = { 3, 3, 3, 5, 6, 6, 6, 7, 6, 9, 9, 10, 10, 13, 15 };
		for (int scene = 2; scene <= 16; scene++)
		{
			Scene.Level l = Scene.MakeLevel(scene);
			Host.Step();
			// One below the target, 3.2 seconds pass without a win. The next kill updates the
			// kills text on the following frame and brings success between 2.9 and 3.1 seconds
			// later. For scene 2, 2 kills wait and 3 win.
			TimeController.enemyCounter = targets[scene - 2] - 1;
			Host.Run(3.2f);
			Assert.False(l.success.activeSelf);
			TimeController.enemyCounter++;
			Host.Step();
			Assert.Equal(TimeController.enemyCounter.ToString(), l.kills.text);
			Host.Run(2.9f);
			Assert.False(l.success.activeSelf);
			Host.Run(0.2f);
			Assert.True(l.success.activeSelf, "scene " + scene);
			Assert.Equal(0f, Time.timeScale);
		}

		Scene.Level lost = Scene.MakeLevel(2);
		enemyDetector fists = Scene.Fists(lost.fighter);
		lost.clock.bulletSound = new AudioClip();
		Host.Step();
		// A health of 0.4 fills the bar to 0.4. At 0 the fighter is tagged done, plays death1 and
		// loses its fists, btn_Fire then makes no sound or bullet, and failed follows about three
		// seconds later.
		TimeController.playerMinHealt = 0.4f;
		Host.Step();
		Assert.Equal(0.4f, lost.health.fillAmount);
		TimeController.playerMinHealt = 0f;
		Host.Step();
		Assert.Equal("done", lost.fighter.tag);
		Assert.True(lost.fighter.GetComponent<Animation>().IsPlaying("death1"));
		Assert.False(fists.enabled);
		lost.camera.SendMessage("btn_Fire");
		Assert.Null(lost.camera.GetComponent<AudioSource>().lastPlayed);
		Assert.False(fireController.isBulletFired);
		Host.Run(2.9f);
		Assert.False(lost.failed.activeSelf);
		Host.Run(0.2f);
		Assert.True(lost.failed.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void success_saves_progress_and_its_button_leads_to_the_next_level()
	{
		Scene.Level l = Scene.MakeLevel(3);
		l.dialogs.Dia_Failed();
		l.dialogs.Dia_TimesUp();
		l.dialogs.Dia_Paused(true);
		Assert.True(l.failed.activeSelf && l.timesUp.activeSelf && l.paused.activeSelf);
		l.dialogs.Dia_Paused(false);
		Assert.False(l.paused.activeSelf);
		PlayerPrefs.SetInt("LevelOpen", 2);
		// In scene 3 a saved 2 is raised to 3, but a saved 5 is not lowered.
		l.dialogs.Dia_Success();
		Assert.True(l.success.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelOpen"));
		PlayerPrefs.SetInt("LevelOpen", 5);
		l.dialogs.Dia_Success();
		Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));

		// A win in the first level, then the dialog's button: level select with the second button
		// open, which starts the next level.
		l = Scene.MakeLevel(2);
		LevelSelection1 select = null;
		LevelStart start = null;
		// The builder fills each scene the host loads: scene 1 with level select, any other with a
		// level and its starter. The locals keep them for the asserts.
		Host.Builder = i => { if (i == 1) select = LevelSelectObjects(); else start = Starter(Scene.LevelObjects()); };
		Host.Step();
		TimeController.enemyCounter = 3;
		Host.Run(3.1f);
		Assert.True(l.success.activeSelf);
		l.camera.SendMessage("btn_LevelSelect");
		Host.Step();
		Assert.True(Open(select, 1));
		Assert.False(Open(select, 2));
		select.SendMessage("button1");
		Host.Step();
		Assert.Equal(3, Application.loadedLevel);
		Scene.Tap(start.LSB);
		Host.Run(3.1f);
		// Found by tag because l still holds the scene-2 camera.
		Assert.True(GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled);
	}
}
