// Stand-in for Unity's player, for the example and the tests: it holds the scene, steps frames
// (Awake, OnEnable, Start, Update, coroutines, destroys, scene loads), takes the player's input and
// keeps what the scripts logged and asked of the device. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	internal sealed class Routine
	{
		public string name;
		public IEnumerator body;
		public double wake;
		public int frame;
		public bool stopped;
	}

	internal static readonly object NoValue = new object();
	static readonly List<GameObject> scene = new List<GameObject>();
	static readonly List<(UnityEngine.Object target, double due)> doomed = new List<(UnityEngine.Object, double)>();
	static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
	static double time;
	static int frame;
	static bool awake;
	static bool pendingMouse;
	static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
	static readonly Dictionary<string, float> pendingAxes = new Dictionary<string, float>();

	internal static Vector3 mouse;
	internal static bool mouseDown;
	internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
	internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
	internal static RuntimePlatform platform;
	internal static int level;
	internal static int pendingLevel = -1;

	/// <summary>Where Debug.Log and print write; the console unless the host sets another.</summary>
	public static TextWriter Out = Console.Out;
	/// <summary>The errors logged: messages with no receiver and exceptions thrown by scripts.</summary>
	public static readonly List<string> Errors = new List<string>();
	public static readonly List<string> OpenedUrls = new List<string>();
	public static readonly List<string> JavaCalls = new List<string>();
	public static bool Quitted;
	/// <summary>Fills the scene that Application.LoadLevel loads, given its index.</summary>
	public static Action<int> Builder;

	/// <summary>An empty scene with the given index, time, input, saved prefs and device as at the start.</summary>
	public static void NewScene(int index = 0)
	{
		foreach (GameObject g in scene) g.destroyed = true;
		scene.Clear();
		doomed.Clear();
		time = 0;
		frame = 0;
		awake = false;
		Time.timeScale = 1f;
		Time.deltaTime = 0f;
		mouse = Vector3.zero;
		pendingMouse = mouseDown = false;
		pendingKeys.Clear(); keys.Clear(); pendingAxes.Clear(); axes.Clear();
		PlayerPrefs.ints.Clear();
		platform = RuntimePlatform.LinuxPlayer;
		Screen.width = 800;
		Screen.height = 480;
		Errors.Clear(); OpenedUrls.Clear(); JavaCalls.Clear();
		Quitted = false;
		level = index;
		pendingLevel = -1;
		Builder = null;
		UnityEngine.Random.rng = new System.Random(1);
		ChartboostSDK.Chartboost.Reset();
		GoogleMobileAdsDemoScript.Reset();
	}

	public static void SetPlatform(RuntimePlatform value) => platform = value;
	public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

	/// <summary>Takes the object out of the scene as a prefab: no messages, not found; Instantiate copies it in.</summary>
	public static GameObject Prefab(GameObject g)
	{
		foreach (GameObject o in Tree(g)) { o.inScene = false; scene.Remove(o); }
		return g;
	}

	/// <summary>A mouse press at the pixel, for the next frame.</summary>
	public static void Click(float x, float y) { mouse = new Vector3(x, y, 0); pendingMouse = true; }
	/// <summary>A mouse press, for the next frame, at the pixel where the camera sees the object.</summary>
	public static void ClickOn(GameObject target, Camera cam)
	{
		float unit = 2f * cam.orthographicSize / Screen.height;
		Vector3 d = Quaternion.Inverse(cam.transform.rotation) * (target.transform.position - cam.transform.position);
		Click(Screen.width / 2f + d.x / unit, Screen.height / 2f + d.y / unit);
	}

	public static void PressKey(KeyCode key) => pendingKeys.Add(key);
	public static void SetAxis(string axisName, float value) => pendingAxes[axisName] = value;

	public static void Run(float seconds, float dt = 1f / 60f)
	{
		for (int i = (int)Math.Round(seconds / dt); i > 0; i--) Step(dt);
	}

	/// <summary>
	/// Each frame here runs only Start, Update, coroutines and pending destroys. Unity also calls
	/// FixedUpdate, LateUpdate and OnGUI, which this loop never calls.
	/// </summary>
	public static void Step(float dt = 1f / 60f)
	{
		frame++;
		mouseDown = pendingMouse; pendingMouse = false;
		keys.Clear(); keys.UnionWith(pendingKeys); pendingKeys.Clear();
		axes.Clear(); foreach (var a in pendingAxes) axes[a.Key] = a.Value; pendingAxes.Clear();
		// A load asked for between frames (a UI button's handler) comes before this frame's scripts.
		if (pendingLevel >= 0) Load();
		Time.deltaTime = dt * Time.timeScale;
		time += Time.deltaTime;
		if (!awake)
		{
			awake = true;
			// Objects built before the first Step get Awake and OnEnable here, on the first frame.
			// In Unity these run when the object is loaded or created.
			foreach (GameObject g in Objects()) if (g.activeInHierarchy) foreach (Component c in g.components.ToList()) Wake(c);
		}
		List<MonoBehaviour> scripts = Scripts();
		foreach (MonoBehaviour mb in scripts)
			if (Running(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
		foreach (MonoBehaviour mb in scripts)
			if (Running(mb) && mb.started) Call(mb, "Update");
		foreach (MonoBehaviour mb in scripts)
			foreach (Routine r in mb.routines.ToList())
				if (!r.stopped && frame > r.frame && time >= r.wake - 1e-5) Advance(mb, r);
		foreach (MonoBehaviour mb in scripts) mb.routines.RemoveAll(r => r.stopped);
		foreach (var d in doomed.ToList())
			if (d.due <= time + 1e-5) { doomed.Remove(d); DestroyNow(d.target); }
		mouseDown = false;
		keys.Clear();
		axes.Clear();
		if (pendingLevel >= 0) Load();
	}

	static void Load()
	{
		foreach (GameObject g in Objects()) DestroyNow(g);
		doomed.Clear();
		level = pendingLevel;
		pendingLevel = -1;
		awake = false;
		Builder?.Invoke(level);
	}

	static bool Running(MonoBehaviour mb) => !mb.destroyed && mb.gameObject.live && mb.gameObject.activeInHierarchy && mb.enabled;

	internal static List<GameObject> Objects() => scene.Where(g => !g.destroyed).ToList();
	static List<MonoBehaviour> Scripts() => Objects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
	internal static GameObject Find(Func<GameObject, bool> match) => Objects().FirstOrDefault(g => g.activeInHierarchy && match(g));

	static IEnumerable<GameObject> Tree(GameObject g)
	{
		yield return g;
		foreach (Transform child in g.transform.children.ToList())
			foreach (GameObject o in Tree(child.gameObject)) yield return o;
	}

	internal static List<GameObject> ActiveTree(GameObject g) => Tree(g).Where(o => o.live && o.activeInHierarchy).ToList();

	internal static void Enter(GameObject g)
	{
		foreach (GameObject o in Tree(g)) { o.inScene = true; scene.Add(o); }
		foreach (GameObject o in ActiveTree(g)) foreach (Component c in o.components.ToList()) Wake(c);
	}

	internal static void Wake(Component c)
	{
		if (!awake || !(c is MonoBehaviour mb)) return;
		if (!mb.awake) { mb.awake = true; Call(mb, "Awake"); }
		if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
	}

	internal static void Activation(List<GameObject> before, List<GameObject> after)
	{
		foreach (GameObject o in before.Except(after))
			foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToList())
			{
				if (awake && mb.awake && mb.enabled) Call(mb, "OnDisable");
				mb.StopAllCoroutines();
			}
		foreach (GameObject o in after.Except(before))
			foreach (Component c in o.components.ToList()) Wake(c);
	}

	static MethodInfo[] Methods(Type type, string name)
	{
		if (methods.TryGetValue((type, name), out MethodInfo[] found)) return found;
		var list = new List<MethodInfo>();
		for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(k => k.GetBaseDefinition() == m.GetBaseDefinition())));
		return methods[(type, name)] = list.ToArray();
	}

	// The overload that takes the value: one parameter for a value, none without.
	static MethodInfo Pick(MonoBehaviour mb, string name, object value) => Methods(mb.GetType(), name).FirstOrDefault(m =>
		value == NoValue ? m.GetParameters().Length == 0
		: m.GetParameters().Length == 1 && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
		?? (value == NoValue ? null : Methods(mb.GetType(), name).FirstOrDefault(m => m.GetParameters().Length == 0));

	static object Invoke(MonoBehaviour mb, MethodInfo m, object value)
	{
		try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value }); }
		catch (TargetInvocationException e) { Error(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + mb.GetType().Name + "." + m.Name + ")\n" + e.InnerException.StackTrace); return null; }
	}

	internal static void Call(MonoBehaviour mb, string message)
	{
		MethodInfo m = Pick(mb, message, NoValue);
		if (m != null) Invoke(mb, m, null);
	}

	internal static bool Deliver(GameObject g, string message, object value)
	{
		bool received = false;
		foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
		{
			MethodInfo m = Pick(mb, message, value);
			if (m == null || mb.destroyed) continue;
			received = true;
			Invoke(mb, m, value);
		}
		return received;
	}

	internal static Coroutine Start(MonoBehaviour mb, string name, object value)
	{
		MethodInfo m = Pick(mb, name, value);
		if (m == null || !mb.gameObject.activeInHierarchy)
		{
			Error("Coroutine '" + name + "' couldn't be started on " + mb.name);
			return null;
		}
		if (!(Invoke(mb, m, value) is IEnumerator body)) return null;
		Routine r = new Routine { name = name, body = body };
		mb.routines.Add(r);
		Advance(mb, r);
		return new Coroutine();
	}

	static void Advance(MonoBehaviour mb, Routine r)
	{
		try
		{
			if (!r.body.MoveNext()) { r.stopped = true; return; }
		}
		catch (Exception e)
		{
			Error(e.GetType().Name + ": " + e.Message + " (coroutine " + mb.GetType().Name + "." + r.name + ")\n" + e.StackTrace);
			r.stopped = true;
			return;
		}
		r.frame = frame;
		r.wake = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
	}

	internal static void Destroy(UnityEngine.Object target, float t)
	{
		if (!(target is null)) doomed.Add((target, time + t));
	}

	static void DestroyNow(UnityEngine.Object target)
	{
		if (target.destroyed) return;
		if (target is Component c)
		{
			// A destroyed script gets only OnDestroy here. Unity first sends OnDisable to a script
			// that is enabled.
			if (c is MonoBehaviour mb && mb.awake) Call(mb, "OnDestroy");
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			return;
		}
		GameObject g = (GameObject)target;
		foreach (GameObject o in Tree(g).ToList())
		{
			foreach (Component part in o.components.ToList())
			{
				if (part is MonoBehaviour mb && mb.awake)
				{
					if (mb.enabled && o.activeInHierarchy) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
					mb.StopAllCoroutines();
				}
				part.destroyed = true;
			}
			o.destroyed = true;
			scene.Remove(o);
		}
		g.transform.parentTransform?.children.Remove(g.transform);
	}

	internal static void Error(string message)
	{
		Errors.Add(message);
		Out.WriteLine("Error: " + message);
	}
}
