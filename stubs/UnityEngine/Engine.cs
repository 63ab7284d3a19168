// Stand-in for the Unity engine: the frame loop, coroutines, triggers, Destroy and level loads, with the
// small host API (Engine) that the example and the tests drive it by; also Time, Application,
// SceneManager, PlayerPrefs (in memory) and Debug (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static double now;
		internal static int frame;
		static int pendingLevel = -1;

		/// <summary>The level list in build order.</summary>
		public static string[] Levels = new string[0];
		/// <summary>Builds a level's scene once it is loaded.</summary>
		public static Action<string> LevelBuilder;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		/// <summary>Starts afresh: no objects, empty PlayerPrefs, time 0, timeScale 1, a new activity.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			doomed.Clear();
			touching.Clear();
			PlayerPrefs.DeleteAll();
			now = 0;
			frame = 0;
			pendingLevel = -1;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Levels = new string[0];
			LevelBuilder = null;
			Application.loadedLevel = 0;
			GameActivity.current = new GameActivity();
		}

		/// <summary>An object outside the scene (no Awake, Start or Update, not found by Find) for Instantiate to clone.</summary>
		public static GameObject Prefab(string name) => new GameObject(name, false);

		/// <summary>Loads a level at once, as the end of a frame does after Application.LoadLevel.</summary>
		public static void Load(int index)
		{
			foreach (GameObject go in Live().ToList())
				Kill(go);
			Application.loadedLevel = index;
			LevelBuilder?.Invoke(Levels[index]);
		}

		/// <summary>Runs one frame of the given length (in unscaled seconds).</summary>
		public static void Frame(float deltaTime = 0.02f)
		{
			frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			now += Time.deltaTime;
			List<MonoBehaviour> running = behaviours.Where(b => b && b.gameObject.activeInHierarchy).ToList();
			foreach (MonoBehaviour b in running.Where(b => b.enabled && !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in running)
				if (b && b.enabled && b.started && b.gameObject.activeInHierarchy)
					Call(b, "Update");
			foreach (Routine routine in routines.ToList())
			{
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
					routines.Remove(routine);
				else if (routine.frame < frame && now >= routine.resumeAt && !Step(routine))
					routines.Remove(routine);
			}
			// Triggers are checked after Update and the coroutines, whereas Unity sends
			// OnTriggerEnter from its physics step, before Update.
			Triggers();
			foreach (KeyValuePair<Object, double> d in doomed.ToList())
				if (now >= d.Value)
				{
					doomed.Remove(d);
					Kill(d.Key);
				}
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		/// <summary>Runs frames of the given length for about the given time of unscaled seconds.</summary>
		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (float t = 0; t < seconds - deltaTime / 2; t += deltaTime)
				Frame(deltaTime);
		}

		internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed);

		internal static void LoadLevel(int index)
		{
			if (index >= 0 && index < Levels.Length)
				pendingLevel = index;
			else
				Debug.Log("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj)
				doomed.Add(new KeyValuePair<Object, double>(obj, now + t));
		}

		static void Kill(Object obj)
		{
			if (obj is GameObject go)
			{
				if (go.destroyed)
					return;
				foreach (Transform child in go.transform.children.ToList())
					Kill(child.gameObject);
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.awoken))
					Call(b, "OnDestroy");
				go.destroyed = true;
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component c && !c.destroyed)
			{
				if (c is MonoBehaviour b && b.awoken)
					Call(b, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if (Step(routine))
				routines.Add(routine);
		}

		// Runs a routine to its next yield; false once it has ended.
		static bool Step(Routine routine)
		{
			if (!routine.body.MoveNext())
				return false;
			routine.frame = frame;
			// Only WaitForSeconds delays a routine: any other yielded value, a Coroutine included,
			// resumes it the next frame, whereas Unity holds a routine that yields a Coroutine
			// until that one ends.
			routine.resumeAt = routine.body.Current is WaitForSeconds wait ? now + wait.seconds : 0;
			return true;
		}

		// After Update: colliders that first meet, one of them a trigger, get OnTriggerEnter on both objects.
		static void Triggers()
		{
			// Only the first Collider on each object takes part, while Unity tests every collider
			// on an object.
			List<Collider> colliders = Live().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider>())
				.Where(c => c != null && c.enabled).ToList();
			HashSet<(Collider, Collider)> meeting = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Contact is a sphere test on the two radii, and no Rigidbody is needed,
					// though Unity sends no trigger message unless one of the pair has a
					// Rigidbody.
					if (!(a.isTrigger || b.isTrigger) || Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius)
						continue;
					meeting.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
						Call(m, "OnTriggerEnter", b, out _);
					foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
						Call(m, "OnTriggerEnter", a, out _);
				}
			// OnTriggerStay and OnTriggerExit are never sent; this set only keeps a pair that is
			// still touching from getting OnTriggerEnter again.
			touching = meeting;
		}

		internal static void Call(MonoBehaviour target, string name) => Call(target, name, null, out _);

		// Calls a method found by name, public or private, as Unity calls its messages; false if there is none.
		internal static bool Call(MonoBehaviour target, string name, object value, out object result)
		{
			result = null;
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[(type, name)] = method;
			}
			if (method == null)
				return false;
			object[] args = method.GetParameters().Length == 1 ? new[] { value } : null;
			result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float time => (float)Engine.now;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) => Engine.LoadLevel(index);
		public static void LoadLevel(string name) => Engine.LoadLevel(Array.IndexOf(Engine.Levels, name));
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene { name = Application.loadedLevel < Engine.Levels.Length ? Engine.Levels[Application.loadedLevel] : "" };
	}
}
