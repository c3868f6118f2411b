// Stand-in for the Unity engine (namespace UnityEngine), which cannot run here: the members that
// the scripts call, plain but doing what they rely on, and, in the class Engine (not Unity's API),
// the frame loop, input and level loading that the host example drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record struct Vector2(float x, float y)
	{
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

		public override string ToString() => FormattableString.Invariant($"({x}, {y})");
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static readonly Vector3 right = new Vector3(1, 0, 0);

		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);

		public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
	}

	public struct Quaternion
	{
		/// <summary>
		/// Unity's identity is the rotation (0, 0, 0, 1); this stub's holds no values, and
		/// Instantiate here ignores rotations anyway.
		/// </summary>
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);

		public static int FloorToInt(float f) => (int)Math.Floor(f);
	}

	public class Object
	{
		public string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity copies any Object and applies the rotation; this stub casts to GameObject, so
			// a component or other Object throws InvalidCastException, and the rotation is
			// dropped.
			var copy = ((GameObject)original).Copy(original.name + "(Clone)", null);
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Unity destroys at the end of the current frame and also destroys components; here a
		/// GameObject leaves the scene at once and anything else is ignored.
		/// </summary>
		public static void Destroy(Object obj) => (obj as GameObject)?.Remove();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public Transform transform => (Transform)components[0];

		public GameObject gameObject => this;

		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Unity's SetActive also calls OnEnable or OnDisable on the object's scripts; this stub
		/// only sets the flag.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		/// <summary>Adds a component; a Transform subclass (RectTransform) takes the place of the Transform.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			if (component is Transform && components.Count > 0)
				components[0] = component;
			else
				components.Add(component);
			return component;
		}

		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

		internal GameObject Copy(string name, Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.components.Clear();
			foreach (var component in components)
			{
				var clone = (Component)component.Clone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.started = false;
				copy.components.Add(clone);
			}
			copy.transform.children = new List<Transform>();
			copy.transform.parentTransform = null;
			copy.transform.parent = parent;
			foreach (var child in transform.children)
				child.gameObject.Copy(child.gameObject.name, copy.transform);
			return copy;
		}

		internal void Remove()
		{
			Engine.Objects.Remove(this);
			foreach (var child in transform.children.ToList())
				child.gameObject.Remove();
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal object Clone() => MemberwiseClone();
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

		/// <summary>
		/// Unity composes the rotation as a quaternion in local space; this stub adds each angle to
		/// its own axis and wraps it into 0 to 360, so 350 plus 20 gives 10.
		/// </summary>
		public void Rotate(Vector3 eulers) => eulerAngles = new Vector3(Wrap(eulerAngles.x + eulers.x), Wrap(eulerAngles.y + eulers.y), Wrap(eulerAngles.z + eulers.z));

		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

		static float Wrap(float angle) => (angle % 360 + 360) % 360;
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) => Console.WriteLine(message);

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		/// <summary>
		/// Plays nothing here; Unity plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
		public static float timeSinceLevelLoad;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly List<Touch> touches = new List<Touch>();

		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		/// <summary>
		/// True for any key pressed this frame, as GetKeyDown is; in Unity GetKeyUp is true on the
		/// frame a key is released.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) => keys.Contains(key);

		public static int touchCount => touches.Count;

		public static Touch GetTouch(int index) => touches[index];
	}

	public static class PlayerPrefs
	{
		/// <summary>Stand-in only: the saved ints, in memory.</summary>
		public static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var value) ? value : defaultValue;

		public static void SetInt(string key, int value) => ints[key] = value;

		public static void DeleteAll() => ints.Clear();
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;

		public static int GetQualityLevel() => level;
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class GUI
	{
		/// <summary>Stand-in only: the text of the last label drawn.</summary>
		public static string labelText;

		public static void Label(Rect position, string text) => labelText = text;
	}

	public class AsyncOperation
	{
		public bool isDone;
		public float progress;
		internal string level;
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.loads.Add(new AsyncOperation { level = name, isDone = true });

		public static AsyncOperation LoadLevelAsync(string name)
		{
			var operation = new AsyncOperation { level = name };
			Engine.loads.Add(operation);
			return operation;
		}
	}

	public static class Network
	{
		public static void Disconnect() => Console.WriteLine("network: Disconnect");

		public static void Destroy(GameObject gameObject) => Object.Destroy(gameObject);
	}

	/// <summary>
	/// Stand-in only, not Unity's API: the loaded scene's objects and the frame loop. Start runs once
	/// before a behaviour's first Update; then Update, LateUpdate and OnGUI of the behaviours on active
	/// objects; then the due Invokes. A level asked for is loaded after the frame, an async one once
	/// its progress has risen to isDone.
	/// </summary>
	public static class Engine
	{
		public const float Step = 0.1f;

		public static readonly List<GameObject> Objects = new List<GameObject>();

		/// <summary>The scenes the host can build, by level name.</summary>
		public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();

		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

		public static void LoadLevel(string name)
		{
			if (!Levels.TryGetValue(name, out var build))
			{
				Console.WriteLine("level " + name + " is not in the project; the scene stays");
				return;
			}
			Objects.Clear();
			invokes.Clear();
			loads.Clear();
			Time.timeSinceLevelLoad = 0;
			Console.WriteLine("level " + name + " loaded");
			build();
		}

		public static void Press(KeyCode key) => Input.keys.Add(key);

		public static void Drag(float dx, float dy) => Input.touches.Add(new Touch { position = new Vector2(Screen.width / 2, Screen.height / 2), deltaPosition = new Vector2(dx, dy), phase = TouchPhase.Moved });

		/// <summary>Calls a message method (public or not, as Unity does) on a component.</summary>
		public static void Send(Component target, string method, params object[] args) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);

		static List<MonoBehaviour> Live() => Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();

		public static void Frame()
		{
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (var behaviour in Live().Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (var method in new[] { "Update", "LateUpdate", "OnGUI" })
				foreach (var behaviour in Live().Where(b => b.started))
					Send(behaviour, method);
			foreach (var invoke in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(invoke);
				Send(invoke.target, invoke.method);
			}
			Input.keys.Clear();
			Input.touches.Clear();
			foreach (var operation in loads.ToList())
			{
				if (operation.isDone)
				{
					loads.Remove(operation);
					LoadLevel(operation.level);
				}
				else if ((operation.progress += 0.25f) >= 1)
					operation.isDone = true;
			}
		}
	}
}
