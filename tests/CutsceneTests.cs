/*
 * Runs the game's cutscene and small behaviour scripts through Scene and Host for set spans of
 * time, then checks which children are on, which clips play, how many effect copies exist and
 * where objects and the camera stand. Spawned counts copies in a static table, so blocks clear it
 * before counting. BackKeyProbe samples the back key inside Update, so each reading belongs to one
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Counts the copies made of each prefab it sits on.</summary>
public class Spawned : MonoBehaviour
{
	/// <summary>
	/// Keyed by object name. Because it is static, its counts outlive a scene until it is cleared.
	/// </summary>
	public static readonly Dictionary<string, int> copies = new Dictionary<string, int>();
	/// <summary>
	/// Awake runs once per new object, so each copy adds one under its own name, starting at 1.
	/// </summary>
	void Awake() => copies[name] = copies.TryGetValue(name, out int n) ? n + 1 : 1;
	/// <summary>
	/// Reads the entry under the name Unity gives an instantiated copy, prefab name plus "(Clone)".
	/// For example, Of("shot10") reads "shot10(Clone)" and leaves out anything under the plain
	/// prefab name; a prefab never copied gives 0.
	/// </summary>
	public static int Of(string prefab) => copies.TryGetValue(prefab + "(Clone)", out int n) ? n : 0;
}

/// <summary>Reads the back key as the game's scripts would, during a frame.</summary>
public class BackKeyProbe : MonoBehaviour
{
	public bool pressed;
	/// <summary>
	/// A fresh Utilsss is asked during each Update, so pressed holds only the latest frame's
	/// answer.
	/// </summary>
	void Update() => pressed = new Utilsss().isBackKeyPressed();
}

public class CutsceneTests
{
	/// <summary>
	/// Children are named name_0, name_1 and so on, each passed through Hidden(), so On(actor, i)
	/// shows whether a script switched child i on.
	/// </summary>
	static GameObject Actor(string name, int children)
	{
		GameObject a = Scene.Obj(name);
		a.Add<Animation>();
		for (int i = 0; i < children; i++) Scene.Obj(name + "_" + i, a).Hidden();
		return a;
	}

	static GameObject Effect(string name)
	{
		GameObject e = Scene.Prefab(name);
		e.Add<Spawned>();
		return e;
	}

	static bool On(GameObject actor, int child) => actor.transform.GetChild(child).gameObject.activeSelf;
	static bool Playing(GameObject actor, string clip) => actor.GetComponent<Animation>().IsPlaying(clip);

	[Fact]
	public void each_cutscene_plays_to_its_end()
	{
		Scene.New(12);
		// Without this clear, copies counted in earlier runs would add to the three expected
		// below.
		Spawned.copies.Clear();
		videolevel10 v10 = Scene.Obj("video10").Add<videolevel10>();
		v10.fake1 = Actor("shooter", 14);
		v10.fake2 = Actor("target", 16);
		v10.effect2 = Effect("shot10");
		v10.bulletPos = Scene.Obj("muzzle", x: 2);
		// Running 3.95 s and then 0.1 s more brackets the switch: child 15 must still be off at
		// 3.95 s, and on with death1 playing by 4.05 s.
		Host.Run(3.95f);
		Assert.False(On(v10.fake2, 15));
		Host.Run(0.1f);
		Assert.True(On(v10.fake2, 15) && Playing(v10.fake2, "death1"));
		Assert.False(On(v10.fake1, 13) || On(v10.fake2, 14));
		Assert.Equal(3, Spawned.Of("shot10"));
		Assert.Equal(v10.bulletPos.transform.position, v10.chunks2.transform.position);

		Scene.New(13);
		levl11video v11 = Scene.Obj("video11").Add<levl11video>();
		v11.fake1 = Actor("puncher", 13);
		v11.fake2 = Actor("victim", 5);
		v11.fake3 = Actor("kicker", 13);
		Host.Run(4.2f);
		Assert.True(On(v11.fake2, 4) && Playing(v11.fake2, "death"));
		Assert.False(On(v11.fake2, 3) || On(v11.fake1, 12) || On(v11.fake3, 12));
		Assert.True(Playing(v11.fake1, "punch2") && Playing(v11.fake3, "punch4"));

		Scene.New(14);
		videolvl12 v12 = Scene.Obj("video12").Add<videolvl12>();
		v12.fake1 = Actor("walker", 15);
		v12.fake1.Add<CharterScript>();
		v12.fake2 = Actor("enemy", 0);
		v12.fake2.Add<charterscript2>();
		// Brackets the walker's death between 8.3 s and 8.5 s, by which time both movement scripts
		// must be disabled.
		Host.Run(8.3f);
		Assert.False(On(v12.fake1, 14));
		Host.Run(0.2f);
		Assert.True(On(v12.fake1, 14) && Playing(v12.fake1, "death1"));
		Assert.False(v12.fake1.GetComponent<CharterScript>().enabled || v12.fake2.GetComponent<charterscript2>().enabled);

		Scene.New(15);
		Spawned.copies.Clear();
		lvl13video v13 = Scene.Obj("video13").Add<lvl13video>();
		v13.fake1 = Actor("gunner1", 14);
		v13.fake2 = Actor("gunner2", 16);
		v13.fake3 = Actor("gunner3", 14);
		v13.effect2 = Effect("shotA");
		v13.effect22 = Effect("shotB");
		v13.effect23 = Effect("shotC");
		// One muzzle object serves all three bullet positions, so only the copy counts (3, 4 and
		// 1) tell the three shots apart.
		v13.bulletPos = v13.bulletPos2 = v13.bulletPos3 = Scene.Obj("muzzle");
		Host.Run(3.7f);
		Assert.True(On(v13.fake2, 15) && Playing(v13.fake2, "death1"));
		Assert.True(Playing(v13.fake1, "idle2") && Playing(v13.fake3, "idle1"));
		Assert.False(On(v13.fake1, 13) || On(v13.fake3, 13) || On(v13.fake2, 13) || On(v13.fake2, 14));
		Assert.Equal(new[] { 3, 4, 1 }, new[] { Spawned.Of("shotA"), Spawned.Of("shotB"), Spawned.Of("shotC") });

		Scene.Level l = Scene.MakeLevel(16);
		Spawned.copies.Clear();
		CameraController follow = l.camera.Add<CameraController>();
		follow.target3 = Scene.Obj("third", x: 30).transform;
		follow.target4 = Scene.Obj("fourth", x: -30).transform;
		lvl14video v14 = Scene.Obj("video14").Add<lvl14video>();
		v14.maincamera = l.camera;
		v14.effect1 = Effect("blast1");
		v14.effect2 = Effect("blast2");
		v14.effect3 = Effect("blast3");
		v14.bulletPos1 = Actor("barrel", 1);
		v14.bulletPos2 = v14.bulletPos3 = Scene.Obj("muzzle");
		// At 2.1 s the camera sits at target3 plus the controller's offset, with the barrel's
		// child on. By 3.4 s it sits at target4, the child is off and each blast has been copied
		// once.
		Host.Run(2.1f);
		Assert.True(On(v14.bulletPos1, 0));
		Assert.Equal(follow.target3.position + follow.offset, l.camera.transform.position);
		Host.Run(1.3f);
		Assert.False(On(v14.bulletPos1, 0));
		Assert.Equal(follow.target4.position + follow.offset, l.camera.transform.position);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Spawned.Of("blast1"), Spawned.Of("blast2"), Spawned.Of("blast3") });

		Scene.New(17);
		Spawned.copies.Clear();
		lvl15video v15 = Scene.Obj("video15").Add<lvl15video>();
		v15.fake1 = Actor("gunner1", 6);
		v15.fake2 = Actor("gunner2", 14);
		v15.fake3 = Actor("gunner3", 7);
		v15.effect2 = Effect("shotA");
		v15.effect22 = Effect("shotB");
		v15.bulletPos = v15.bulletPos2 = Scene.Obj("muzzle");
		Host.Run(3.6f);
		Assert.True(On(v15.fake3, 6) && On(v15.fake3, 1));
		Assert.False(On(v15.fake1, 5) || On(v15.fake2, 13));
		Assert.True(Playing(v15.fake1, "idle1") && Playing(v15.fake2, "idle1"));
		Assert.Equal(new[] { 11, 11 }, new[] { Spawned.Of("shotA"), Spawned.Of("shotB") });

		Scene.New(12);
		pizzaboy1 pizza = Scene.Obj("pizzaboy").Add<pizzaboy1>();
		pizza.pizzaboyBox = Scene.Obj("box");
		pizza.pizza = Scene.Obj("pizza").Hidden();
		pizza.animationBaba = Actor("baba", 0);
		// The pizza appears between 10.6 s and 10.8 s, as the box goes and baba idles. Unity's
		// object truth test turns false once an object is destroyed, so the last two checks expect
		// the object gone between 21.3 s and 21.5 s.
		Host.Run(10.6f);
		Assert.False(pizza.pizza.activeSelf);
		Host.Run(0.2f);
		Assert.True(pizza.pizza.activeSelf && !pizza.pizzaboyBox.activeSelf && Playing(pizza.animationBaba, "idlebaba"));
		Host.Run(10.5f);
		Assert.True(pizza);
		Host.Run(0.2f);
		Assert.False(pizza.gameObject);
	}

	[Fact]
	public void small_behaviours_move_turn_and_follow()
	{
		Scene.Level l = Scene.MakeLevel();
		GameObject riser = Scene.Obj("riser", y: 1);
		riser.Add<DelItSelf>();
		GameObject overlay = Scene.Obj("overlay").Hidden();
		Scene.Obj("screen").Add<bloodScreen>().blodScreen = overlay;
		GameObject walker = Scene.Obj("walker");
		walker.Add<enem>().Target = Scene.Obj("goal", x: 10).transform;
		GameObject pod = Scene.Obj("pod");
		pod.Add<TargetPod>().des = Scene.Obj("des", x: 3, z: 3);
		GameObject wheel = Scene.Obj("wheel");
		wheel.Add<tyrerotate>().speed = 90f;
		GameObject patrol = Scene.Obj("patrol");
		charterscript2 route = patrol.Add<charterscript2>();
		route.speed = 4f;
		route.waypoints = new[] { Scene.Obj("a", x: 2.05f).transform, Scene.Obj("b", x: 2.05f, z: 2).transform };
		GameObject stander = Scene.Obj("stander", x: 5);
		stander.Add<CharterScript>();
		CameraController follow = l.camera.Add<CameraController>();
		follow.target1 = l.fighter.transform;
		follow.target2 = patrol.transform;
		follow.target3 = walker.transform;
		follow.target4 = pod.transform;

		// In 0.5 s the riser climbs from y 1 to 4 and the walker covers 0.5 toward x 10. The pod
		// turns to 45°, the yaw toward (3, 0, 3), and the wheel at 90°/s turns 45°. The patrol at
		// 4 units/s covers 2 of the 2.05 to point a, facing +x (yaw 90).
		Host.Run(0.5f);
		Assert.Equal(4f, riser.transform.localPosition.y, 3);
		Assert.False(overlay.activeSelf);
		Assert.Equal(new Vector3(0.5f, 0, 0), walker.transform.position);
		Assert.Equal(45f, pod.transform.eulerAngles.y, 2);
		Assert.Equal(45f, wheel.transform.localEulerAngles.x, 2);
		Assert.InRange(patrol.transform.position.x, 1.9f, 2.05f);
		Assert.Equal(90f, patrol.transform.eulerAngles.y, 2);
		Assert.Equal(new Vector3(5, 0, 0), stander.transform.position);
		Assert.Equal(l.fighter.transform.position + follow.offset, l.camera.transform.position);
		Assert.True(Vector3.Distance(l.camera.transform.forward, follow.offset.normalized * -1f) < 1e-3f);

		// At 4 units/s each 0.5 s covers 2 units, the whole a-to-b leg. So the patrol first nears
		// b facing +z (yaw 0), then heads back toward a at yaw 180.
		Host.Run(0.5f);
		Assert.InRange(patrol.transform.position.z, 1.8f, 2f);
		Assert.Equal(0f, patrol.transform.eulerAngles.y, 2);
		Host.Run(0.5f);
		Assert.InRange(patrol.transform.position.z, 0.01f, 0.3f);
		Assert.Equal(180f, patrol.transform.eulerAngles.y, 2);

		GameObject chunks = Scene.Obj("chunks", tag: "chunks");
		// The overlay is expected on the frame after a chunks-tagged object appears, and off
		// within two frames of its destruction.
		Host.Step();
		Assert.True(overlay.activeSelf);
		Object.Destroy(chunks);
		Host.Step();
		Host.Step();
		Assert.False(overlay.activeSelf);

		// Route and walker are stopped so each target holds still while messages[i] moves the
		// camera onto targets[i].
		route.enabled = false;
		walker.GetComponent<enem>().enabled = false;
		string[] messages = { "SetTar2", "SetTar3", "SetTar4", "SetTar" };
		GameObject[] targets = { patrol, walker, pod, l.fighter };
		for (int i = 0; i < 4; i++)
		{
			l.camera.SendMessage(messages[i]);
			Host.Step();
			Assert.Equal(targets[i].transform.position + follow.offset, l.camera.transform.position);
		}
	}

	[Fact]
	public void layout_scales_to_the_screen_and_the_back_key_is_read_on_its_frame()
	{
		Scene.New();
		Host.SetScreen(1280, 720);
		// 400 → 640 is a factor of 1.6 (1280/800) and 240 → 360 is 1.5 (720/480), so all four
		// helpers are expected to scale from an 800 by 480 layout.
		Assert.Equal(640f, Utilsss.getX(400), 3);
		Assert.Equal(640f, Utilsss.percX(400), 3);
		Assert.Equal(360f, Utilsss.getY(240), 3);
		Assert.Equal(360f, Utilsss.percY(240), 3);

		BackKeyProbe probe = Scene.Obj("probe").Add<BackKeyProbe>();
		// pressed must be true only for the frame after the Escape press, and false again on the
		// next.
		Host.Step();
		Assert.False(probe.pressed);
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.True(probe.pressed);
		Host.Step();
		Assert.False(probe.pressed);
	}
}
