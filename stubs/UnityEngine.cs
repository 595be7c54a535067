// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only the members that the game's scripts,
// the example host and the tests call, with a small player loop in place of the engine's. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Copies a GameObject with its components (fields copied, Start not yet run) and makes it active.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			// The clone here starts active even when the original is inactive, as the host's
			// templates are, whereas Unity gives the clone the original's active state.
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.components.Clear();
			foreach (var component in source.components)
			{
				// MemberwiseClone is shallow, so an array or list field is shared by clone and
				// original, where Unity gives the clone its own copy of serialized arrays and
				// lists.
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is Behaviour behaviour) behaviour.started = false;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object o)
		{
			// Only a GameObject is accepted: a component passed here fails the cast and throws,
			// where Unity destroys just that component.
			PlayerLoop.destroying.Add((GameObject)o);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform => (Transform)components[0];

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			PlayerLoop.objects.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// A Transform subtype (RectTransform) takes the place of the plain Transform.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			if (component is Transform) components[0] = component;
			else components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				received |= PlayerLoop.Call(behaviour, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		/// <summary>
		/// Any tag string is accepted here, and one that no object carries gives null; Unity throws
		/// for a tag not defined in its tag manager.
		/// </summary>
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => PlayerLoop.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			PlayerLoop.Schedule(this, time, () => PlayerLoop.Call(this, methodName, null));
		}

		/// <summary>
		/// Runs to the first yield at once; a WaitForSeconds resumes it once that much scaled time has passed.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			var wait = routine.Current as WaitForSeconds;
			// A yield of anything but WaitForSeconds, null included, is scheduled with no delay,
			// so a coroutine started in Start or Update resumes in the same frame once time moves
			// on, not in the next frame as in Unity.
			PlayerLoop.Schedule(this, wait == null ? 0 : wait.seconds, () => StartCoroutine(routine));
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 pivot;

		/// <summary>
		/// Corners relative to the pivot: bottom left, top left, top right, bottom right.
		/// </summary>
		public void GetLocalCorners(Vector3[] corners)
		{
			float left = -pivot.x * sizeDelta.x, bottom = -pivot.y * sizeDelta.y;
			float right = left + sizeDelta.x, top = bottom + sizeDelta.y;
			corners[0] = new Vector3(left, bottom, 0);
			corners[1] = new Vector3(left, top, 0);
			corners[2] = new Vector3(right, top, 0);
			corners[3] = new Vector3(right, bottom, 0);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static float Distance(Vector3 a, Vector3 b) =>
			(float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta) return target;
			float k = maxDistanceDelta / distance;
			return new Vector3(current.x + (target.x - current.x) * k, current.y + (target.y - current.y) * k, current.z + (target.z - current.z) * k);
		}
	}

	/// <summary>
	/// Holds its Euler angles; enough for the yaw that the scripts read.
	/// </summary>
	public struct Quaternion
	{
		Vector3 angles;
		public static Quaternion identity => default;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { angles = new Vector3(x, y, z) };
		public Vector3 eulerAngles => new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z));
		static float Wrap(float angle) => (angle % 360 + 360) % 360;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public class Material : Object { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => key == PlayerLoop.keyDown;
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel => PlayerLoop.loadedLevel;
		public static void LoadLevel(int index) => PlayerLoop.requestedLevel = index;
		public static void LoadLevel(string name) => PlayerLoop.requestedLevel = PlayerLoop.scenes.FindIndex(s => s.name == name);
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		public static void Quit()
		{
			Console.WriteLine("Application quit");
			PlayerLoop.quit = true;
		}
	}

	/// <summary>
	/// The stand-in's own small player loop: scenes registered by name in build order, one frame at a time.
	/// </summary>
	public static class PlayerLoop
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, float due, Action run)> timers = new List<(MonoBehaviour owner, float due, Action run)>();
		public static int loadedLevel;
		internal static int? requestedLevel;
		public static KeyCode keyDown;
		public static bool quit;

		public static string sceneName => scenes[loadedLevel].name;

		public static void Register(string name, Action build) => scenes.Add((name, build));

		public static void Load(int index)
		{
			objects.Clear();
			timers.Clear();
			destroying.Clear();
			requestedLevel = null;
			loadedLevel = index;
			scenes[index].build();
		}

		/// <summary>
		/// Start, Update, time moves on by the frame's scaled seconds, due Invokes and coroutine waits,
		/// then destroyed objects leave and a requested scene replaces this one.
		/// </summary>
		public static void Frame(float seconds)
		{
			foreach (var behaviour in ActiveBehaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start", null);
			}
			foreach (var behaviour in ActiveBehaviours().Where(b => b.started))
				Call(behaviour, "Update", null);
			// Time moves on only after Update, so Update reads the previous frame's deltaTime, 0
			// in the very first frame, where Unity sets deltaTime before Update.
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var timer in timers.Where(t => t.due <= Time.time).ToList())
			{
				timers.Remove(timer);
				if (timer.owner) Run(timer.run);
			}
			foreach (var gameObject in destroying)
			{
				objects.Remove(gameObject);
				gameObject.destroyed = true;
				gameObject.components.ForEach(c => c.destroyed = true);
			}
			destroying.Clear();
			keyDown = KeyCode.None;
			if (requestedLevel is int level) Load(level);
		}

		internal static void Schedule(MonoBehaviour owner, float delay, Action run) => timers.Add((owner, Time.time + delay, run));

		static List<MonoBehaviour> ActiveBehaviours() =>
			objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

		/// <summary>
		/// Calls the named method, private ones too; false when the behaviour has none.
		/// </summary>
		internal static bool Call(MonoBehaviour behaviour, string methodName, object value)
		{
			var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			Run(() => method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value }));
			return true;
		}

		/// <summary>
		/// An exception in a script is logged with its stack, and the loop goes on.
		/// </summary>
		static void Run(Action action)
		{
			try { action(); }
			catch (Exception e) { Debug.LogError((e as TargetInvocationException)?.InnerException ?? e); }
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour { }
}
