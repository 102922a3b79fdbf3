using System.IO;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the objects a scene would hold, with the real classes of src/, for the tests.
/// </summary>
static class Scene
{
	/// <summary>A new empty scene with the given index; the scripts' console output is dropped.</summary>
	public static void New(int level = 0)
	{
		Host.NewScene(level);
		Host.Out = TextWriter.Null;
	}

	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
	{
		GameObject g = new GameObject(name);
		if (parent) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		if (tag != null) g.tag = tag;
		return g;
	}

	public static T Add<T>(this GameObject g) where T : Component => g.AddComponent<T>();

	public static GameObject Box(this GameObject g, float size = 1f)
	{
		g.AddComponent<BoxCollider>().size = new Vector3(size, size, size);
		return g;
	}

	public static GameObject Hidden(this GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	/// <summary>A tap on the pixel where the main camera sees the object, then one frame.</summary>
	public static void Tap(GameObject target)
	{
		Host.ClickOn(target, UnityEngine.Camera.main);
		Host.Step();
	}

	/// <summary>A physics callback as the engine gives it to the object.</summary>
	public static void Touch(this GameObject g, string message, GameObject other)
	{
		Collider c = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
		object arg = message.Contains("Collision") ? new Collision(c) : message.Contains("Controller") ? new ControllerColliderHit(c) : c;
		g.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		Host.Step();
	}

	public static GameObject Prefab(string name, string tag = null) => Host.Prefab(Obj(name, tag: tag));

	public static GameObject Camera(float y = 100f)
	{
		GameObject cam = Obj("MainCamera", y: y, z: -10, tag: "MainCamera");
		cam.Add<UnityEngine.Camera>();
		cam.Add<AudioSource>();
		return cam;
	}

	public static GameObject Fighter()
	{
		GameObject fighter = Obj("Fighter", tag: "Player");
		fighter.Add<Animation>();
		fighter.Add<AudioSource>();
		Obj("aim", fighter).Add<LineRenderer>().gameObject.Add<TargetDefiner>();
		return fighter;
	}

	/// <summary>The MainCamera of a level with its clock, dialogs and pause button, and the fighter.</summary>
	public sealed class Level
	{
		public GameObject camera, fighter, success, failed, timesUp, paused, pauseButton, pause;
		public TimeController clock;
		public GameDialogs dialogs;
		public TextMesh time;
		public Image health;
		public Text kills;
	}

	public static Level MakeLevel(int index = 0)
	{
		New(index);
		return LevelObjects();
	}

	/// <summary>The level's objects in the scene now loaded, as a builder fills it.</summary>
	public static Level LevelObjects()
	{
		Level l = new Level { camera = Camera() };
		l.fighter = Fighter();
		l.clock = l.camera.Add<TimeController>();
		l.dialogs = l.camera.Add<GameDialogs>();
		l.clock.cam = l.camera.GetComponent<UnityEngine.Camera>();
		l.clock.fighter = l.fighter;
		l.clock.timeTM = l.time = Obj("time").Add<TextMesh>();
		l.clock.playerHealthbar = l.health = Obj("health").Add<Image>();
		l.clock.target = l.kills = Obj("kills").Add<Text>();
		l.clock.buttonPaused = l.pauseButton = Obj("buttonPaused", y: 100, x: 3).Box();
		l.clock.pause = l.pause = Obj("pause", x: -3, y: 100, tag: "pause").Box();
		l.pause.GetComponent<BoxCollider>().enabled = false;
		l.dialogs.successDialog = l.success = Obj("success").Hidden();
		l.dialogs.failedDialog = l.failed = Obj("failed").Hidden();
		l.dialogs.timesUpDialog = l.timesUp = Obj("timesUp").Hidden();
		l.dialogs.pausedDialog = l.paused = Obj("paused").Hidden();
		return l;
	}

	/// <summary>The fighter's close-combat parts: enemyDetector and its DetectEnemyNum child.</summary>
	public static enemyDetector Fists(GameObject fighter)
	{
		enemyDetector d = fighter.Add<enemyDetector>();
		d.player = fighter;
		d.Enemies = new GameObject[15];
		d.newMaterial = new Material();
		d.punchSound = new AudioClip();
		d.deathSound = new AudioClip();
		Obj("detector", fighter).Add<DetectEnemyNum>();
		return d;
	}

	/// <summary>An enemy for the fists: slot tag, body parts 0/0 and 0/1, patrol, distance meter.</summary>
	public static GameObject Enemy(GameObject fighter, int slot, float x, float z)
	{
		GameObject e = Obj("enemy" + slot, x: x, z: z, tag: "Enemy").Box();
		e.Add<Animation>();
		e.Add<PlayerDetector>().tag = slot;
		e.Add<charterscript2>().tag = slot;
		e.Add<distanceMeter>().player = fighter;
		e.Add<LookAtTarget>().target = fighter.transform;
		e.GetComponent<LookAtTarget>().enabled = false;
		GameObject body = Obj("body", e);
		Obj("part0", body).Add<MeshRenderer>();
		Obj("part1", body).Add<MeshRenderer>();
		fighter.GetComponent<enemyDetector>().Enemies[slot - 1] = e;
		return e;
	}
}
