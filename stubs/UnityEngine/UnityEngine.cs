// Plain stand-in for the Unity engine, which is not on this machine: only the members that src/, the other
// stubs and the start (example/) call. Nothing is drawn or played: what a device would show prints one line.
// Host is the engine's own side: the start registers the scenes through it and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Dead { get { return destroyed; } }

		// A destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool deadA = a is null || a.Dead, deadB = b is null || b.Dead;
			return deadA || deadB ? deadA && deadB : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return this == other as Object; }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Marks the object at once, so it and its children compare equal to null straight away;
		/// Unity destroys it only after the current frame's updates.
		/// </summary>
		public static void Destroy(Object obj) { obj.destroyed = true; }

		public static void DontDestroyOnLoad(Object target) { ((target as GameObject) ?? ((Component)target).gameObject).keep = true; }

		public static Object FindObjectOfType(Type type) { return Host.Components().FirstOrDefault(type.IsInstanceOfType); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original, copy = new GameObject(source.name + "(Clone)");
			copy.active = false;
			copy.tag = source.tag;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			foreach (Component c in source.comps.Skip(1)) copy.comps.Add(c.CopyTo(copy));
			copy.SetActive(source.active);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> comps = new List<Component>();
		internal bool active = true, keep;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			comps.Add(transform);
			all.Add(this);
		}

		internal override bool Dead { get { return destroyed || transform.up is not null && transform.up.gameObject.Dead; } }

		internal bool Live { get { return active && !destroyed && (transform.up is null || transform.up.gameObject.Live); } }

		// Only active objects are found.
		public static GameObject Find(string name) { return Host.Objects.FirstOrDefault(g => g.name == name); }

		public void SetActive(bool value)
		{
			active = value;
			if (Live) foreach (Component c in comps.ToArray()) c.Wake();
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T));
			c.gameObject = this;
			comps.Add(c);
			if (Live) c.Wake();
			return c;
		}

		public T GetComponent<T>() { return comps.OfType<T>().FirstOrDefault(); }

		public void SendMessage(string methodName, object value) { foreach (Component c in comps.ToArray()) c.Send(methodName, value); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake, started;

		internal override bool Dead { get { return destroyed || gameObject.Dead; } }

		internal bool On { get { return !destroyed && gameObject.Live; } }

		public Transform transform { get { return gameObject.transform; } }

		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal Component CopyTo(GameObject target)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = target;
			c.awake = c.started = false;
			return c;
		}

		internal void Wake()
		{
			if (!awake) { awake = true; Send("Awake"); }
		}

		// Messages are methods found by name, private ones included.
		internal void Send(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) { Host.Later(this, time, () => Send(methodName)); }

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Host.Later(this, routine.Current is WaitForSeconds wait ? wait.seconds : 0, () => StartCoroutine(routine));
		}
	}

	public class Transform : Component
	{
		internal Transform up;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return up is null ? localPosition : up.position + localPosition; }
			set { localPosition = up is null ? value : value - up.position; }
		}

		// Keeps the world position, as Unity does.
		public Transform parent
		{
			get { return up; }
			set { Vector3 p = position; up = value; position = p; }
		}
	}

	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main { get { return Host.Objects.Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		// Orthographic: orthographicSize is half the screen's height in world units.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			// Always treats the camera as orthographic, ignoring its rotation and its own rect,
			// where Unity projects by the camera's settings.
			Vector3 d = position - transform.position;
			float pixels = Screen.height / (2 * orthographicSize);
			return new Vector3(Screen.width / 2f + d.x * pixels, Screen.height / 2f + d.y * pixels, d.z);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play() { Console.WriteLine("sound played: " + clip.name); }
	}

	public class ParticleSystem : Component
	{
		public void Play() { Console.WriteLine("particles played: " + gameObject.name); }
	}

	public class Sprite : Object { }

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>
		/// Set by Host to the fixed step of each frame, 0.02 s by default, where Unity measures the
		/// real time between frames.
		/// </summary>
		public static float deltaTime;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 × 640, where Unity reports the actual screen size.
		/// </summary>
		public static int width = 960, height = 640;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// The old scene is dropped and the new one built within this call, where Unity completes a
		/// load only in the next frame.
		/// </summary>
		public static void LoadLevel(string name) { Host.Load(Host.scenes.IndexOf(name)); }

		public static void LoadLevel(int index) { Host.Load(index); }

		public static void OpenURL(string url) { Console.WriteLine("url opened: " + url); }

		// Marks the application as quitting and saves PlayerPrefs, as a normal quit does; the host stops.
		public static void Quit()
		{
			Console.WriteLine("quitting");
			foreach (Component c in Host.Components()) c.Send("OnApplicationQuit");
			PlayerPrefs.Save();
			Host.quitting = true;
		}
	}

	// Kept in memory; Save writes the file named by PLAYERPREFS_FILE (default PlayerPrefs.txt), read back at the next start.
	public static class PlayerPrefs
	{
		static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, object> values = !File.Exists(path) ? new Dictionary<string, object>()
			: File.ReadAllLines(path).Select(l => l.Split('\t', 3)).ToDictionary(p => p[0], p => p[1] == "i" ? (object)int.Parse(p[2]) : p[2]);

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

		public static void SetInt(string key, int value) { values[key] = value; }

		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

		public static void SetString(string key, string value) { values[key] = value; }

		public static void DeleteAll() { values.Clear(); }

		public static void Save() { File.WriteAllLines(path, values.Select(p => p.Key + (p.Value is int ? "\ti\t" : "\ts\t") + p.Value)); }
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public record struct Quaternion(float x, float y, float z, float w)
	{
		public static Quaternion identity = new Quaternion(0, 0, 0, 1);
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color white = new Color(1, 1, 1, 1);
	}

	public record struct Rect(float x, float y, float width, float height);

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	// The engine's side: scenes by name in build order, frames at a fixed step, Invoke and coroutine timers.
	public static class Host
	{
		internal static List<string> scenes = new List<string>();
		static List<Action> builders = new List<Action>();
		static List<(Component owner, float due, Action call)> timers = new List<(Component, float, Action)>();
		static float now;
		public static bool quitting;

		public static string SceneName { get { return scenes[Application.loadedLevel]; } }

		public static IEnumerable<GameObject> Objects { get { return GameObject.all.Where(g => g.Live).ToList(); } }

		internal static IEnumerable<Component> Components() { return Objects.SelectMany(g => g.comps).Where(c => !c.destroyed).ToList(); }

		public static void AddScene(string name, Action build)
		{
			scenes.Add(name);
			builders.Add(build);
		}

		// Drops every object, scene and timer, as a new start of the engine.
		public static void Reset()
		{
			GameObject.all.ForEach(g => g.destroyed = true);
			GameObject.all.Clear();
			scenes.Clear();
			builders.Clear();
			timers.Clear();
			quitting = false;
		}

		internal static void Load(int index)
		{
			GameObject.all.ForEach(g => g.destroyed |= g.transform.up is null && !g.keep);
			GameObject.all.RemoveAll(g => g.Dead);
			Application.loadedLevel = index;
			Console.WriteLine("scene loaded: " + scenes[index]);
			builders[index]();
		}

		internal static void Later(Component owner, float delay, Action call) { timers.Add((owner, now + delay, call)); }

		public static void Run(float seconds, float step = 0.02f)
		{
			for (int i = Math.Max(1, (int)Math.Round(seconds / step)); i > 0 && !quitting; i--) Frame(step);
		}

		static void Frame(float step)
		{
			Time.deltaTime = step;
			now += step;
			foreach (var timer in timers.ToArray())
			{
				if (timer.due > now + 0.001f) continue;
				timers.Remove(timer);
				if (!timer.owner.Dead) timer.call();
			}
			foreach (Component c in Components())
			{
				if (!c.On || c.started) continue;
				c.Wake();
				c.started = true;
				c.Send("Start");
			}
			foreach (Component c in Components()) if (c.On && c.started) c.Send("Update");
			foreach (Component c in Components()) if (c.On && c.started) c.Send("LateUpdate");
		}
	}
}
