// Stand-in for the Unity engine's scripting API: objects, components, messages and coroutines,
// only the members that the game's scripts call, as Unity behaves where the scripts rely on it.
// It is no engine: no rendering and no physics simulation; Host plays Unity's player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		static bool Dead(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		public override bool Equals(object o) => o is Object u ? this == u : o is null && Dead(this);
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = source.Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Enter(copy);
			return original is Component oc ? copy.components[source.components.IndexOf(oc)] : copy;
		}

		public static void Destroy(Object obj) => Host.Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) => Host.Destroy(obj, t);
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			Host.Enter(this);
		}
		GameObject(bool unregistered) { }

		public Transform transform { get; private set; }
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		internal bool live => inScene && !destroyed;

		public void SetActive(bool value)
		{
			if (active == value) return;
			List<GameObject> before = Host.ActiveTree(this);
			active = value;
			Host.Activation(before, Host.ActiveTree(this));
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			components.Add(c);
			if (live && activeInHierarchy) Host.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			if (!activeInHierarchy) return null;
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = transform; !(t is null); t = t.parent)
			{
				T found = t.gameObject.activeInHierarchy ? t.gameObject.GetComponent<T>() : null;
				if (found != null) return found;
			}
			return null;
		}

		public void SendMessage(string methodName) => SendMessage(methodName, Host.NoValue, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!live || !activeInHierarchy) return;
			if (!Host.Deliver(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Host.Error("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName) => SendMessageUpwards(methodName, Host.NoValue);
		public void SendMessageUpwards(string methodName, object value)
		{
			if (!live || !activeInHierarchy) return;
			bool received = false;
			for (Transform t = transform; !(t is null); t = t.parent)
				received |= Host.Deliver(t.gameObject, methodName, value);
			if (!received) Host.Error("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Matches the whole name only. Unity's Find also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => Host.Find(g => g.name == name);
		/// <summary>
		/// An undefined tag gives null in this stub, whereas Unity throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Host.Find(g => g.tag == tag);

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(true) { name = name + (parent is null ? "(Clone)" : ""), tag = tag, active = active };
			copy.transform = new Transform { go = copy, localPosition = transform.localPosition, localRotation = transform.localRotation };
			copy.components.Add(copy.transform);
			if (!(parent is null)) { copy.transform.parentTransform = parent; parent.children.Add(copy.transform); }
			foreach (Component c in components)
				if (!(c is Transform)) copy.components.Add(c.CopyFor(copy));
			foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public T GetComponent<T>() where T : class => go.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : class => go.GetComponentInChildren<T>();
		public T GetComponentInParent<T>() where T : class => go.GetComponentInParent<T>();
		public void SendMessage(string methodName) => go.SendMessage(methodName);

		internal virtual Component CopyFor(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.go = owner;
			return c;
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Transform GetChild(int index) => children[index];
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (go.live && go.activeInHierarchy && this is MonoBehaviour mb && mb.awake) Host.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Coroutine { }

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		internal List<Host.Routine> routines = new List<Host.Routine>();

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(string methodName) => Host.Start(this, methodName, Host.NoValue);
		public Coroutine StartCoroutine(string methodName, object value) => Host.Start(this, methodName, value);
		public void StopCoroutine(string methodName) { foreach (Host.Routine r in routines) if (r.name == methodName) r.stopped = true; }
		public void StopAllCoroutines() { foreach (Host.Routine r in routines) r.stopped = true; }

		internal override Component CopyFor(GameObject owner)
		{
			MonoBehaviour c = (MonoBehaviour)base.CopyFor(owner);
			c.awake = c.started = false;
			c.routines = new List<Host.Routine>();
			return c;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Collision
	{
		public Collision(Collider collider) { this.collider = collider; }
		public Collider collider { get; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public class ControllerColliderHit
	{
		public ControllerColliderHit(Collider collider) { this.collider = collider; }
		public Collider collider { get; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public Transform transform => collider?.transform;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

		// The nearest enabled box of an active object along the ray; a box the ray starts in is
		// not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return false;
			float best = maxDistance;
			foreach (GameObject g in Host.Objects())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components)
				{
					if (!(c is BoxCollider box) || !box.enabled || box.destroyed) continue;
					// Boxes are treated as aligned to the world axes, so the transform's rotation
					// and scale are ignored. Unity applies both.
					Vector3 mid = box.transform.position + box.center;
					float near = float.NegativeInfinity, far = float.PositiveInfinity;
					bool miss = false;
					for (int axis = 0; axis < 3 && !miss; axis++)
					{
						float o = axis == 0 ? origin.x - mid.x : axis == 1 ? origin.y - mid.y : origin.z - mid.z;
						float v = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
						float half = (axis == 0 ? box.size.x : axis == 1 ? box.size.y : box.size.z) / 2f;
						if (Math.Abs(v) < 1e-9f) { miss = Math.Abs(o) > half; continue; }
						float t1 = (-half - o) / v, t2 = (half - o) / v;
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
					}
					if (miss || near > far || near < 0f || near > best) continue;
					best = near;
					hitInfo = new RaycastHit { collider = box, point = origin + d * near };
				}
			}
			return !(hitInfo.collider is null);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		// Unit mass and inertia: a torque adds straight to the spin.
		public void AddTorque(Vector3 torque) => angularVelocity += torque;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public AnimationClip clip { get; internal set; }
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip };
		/// <summary>
		/// Always returns true and records the name. Unity returns false when no clip has that
		/// name.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		/// <summary>
		/// Switches at once with no fade and no check that the clip exists. Unity blends over 0.3
		/// seconds by default.
		/// </summary>
		public void CrossFade(string animation) => playing = animation;
		public void Stop(string name) { if (playing == name) playing = null; }
		public bool IsPlaying(string name) => playing == name;

		internal override Component CopyFor(GameObject owner)
		{
			Animation a = (Animation)base.CopyFor(owner);
			a.states = new Dictionary<string, AnimationState>(states);
			return a;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		// What it was last asked to play, for the host to read; nothing is heard.
		public AudioClip lastPlayed { get; private set; }
		public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
	}

	public class Material : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Color color = Color.white; }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Host.Objects())
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		// Orthographic: the pixel's offset from the screen's middle, scaled to world units.
		public Ray ScreenPointToRay(Vector3 position)
		{
			// Every camera is treated as orthographic here. Unity casts a perspective ray from a
			// perspective camera.
			float unit = 2f * orthographicSize / Screen.height;
			Quaternion r = transform.rotation;
			Vector3 origin = transform.position + r * Vector3.right * ((position.x - Screen.width / 2f) * unit) + r * Vector3.up * ((position.y - Screen.height / 2f) * unit);
			return new Ray(origin, transform.forward);
		}
	}

	public class HideInInspector : Attribute { }

	public enum KeyCode { None, Escape }

	public enum RuntimePlatform { LinuxPlayer, Android, WP8Player }

	public static class Input
	{
		public static Vector3 mousePosition => Host.mouse;
		/// <summary>
		/// Only button 0 can ever read as pressed here. Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && Host.mouseDown;
		public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
		/// <summary>
		/// True in the frame the key is pressed, the same as GetKeyDown. Unity gives true in the
		/// frame the key is released.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) => Host.keys.Contains(key);
		/// <summary>
		/// Returns the value set for this frame without smoothing, and 0 otherwise. Unity smooths
		/// key-driven axes such as Horizontal and Vertical.
		/// </summary>
		public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out float v) ? v : 0f;
	}

	public static class Application
	{
		public static RuntimePlatform platform => Host.platform;
		public static int loadedLevel => Host.level;
		public static void LoadLevel(int index) => Host.pendingLevel = index;
		/// <summary>
		/// Only records the call. Unity closes the player.
		/// </summary>
		public static void Quit() => Host.Quitted = true;
		/// <summary>
		/// Only records the link. Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Host.OpenedUrls.Add(url);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Holds ints only and keeps them in memory. Unity saves prefs on the device, so they last
		/// between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Out.WriteLine(message);
		/// <summary>
		/// Draws nothing. Unity shows the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	// The device's part does nothing here.
	public static class Handheld
	{
		public static void Vibrate() { }
	}

	public class AndroidJavaObject
	{
		/// <summary>
		/// Records the method name and drops the arguments; nothing reaches Java as it would on
		/// Android.
		/// </summary>
		public void Call(string methodName, params object[] args) => Host.JavaCalls.Add(methodName);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) => Host.JavaCalls.Add(className);
		public T CallStatic<T>(string methodName)
		{
			Host.JavaCalls.Add(methodName);
			// Returns an empty object for AndroidJavaObject and default for any other type. Unity
			// returns the Java method's result.
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// Empty here. Unity's SceneManager has static methods such as LoadScene.
	/// </summary>
	public class SceneManager { }
}
