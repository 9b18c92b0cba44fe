// Stand-in for the Unity engine: the run time that the player program drives. It loads scenes, runs frames of
// 0.02 s, calls the scripts' messages, steps their coroutines and 2D triggers, and hands on the queued input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.02f;

		/// <summary>The texts that OnGUI drew in the last frame.</summary>
		public static readonly List<string> gui = new List<string>();
		public static bool quit;

		internal static string next;
		internal static readonly HashSet<string> keys = new HashSet<string>();
		internal static Touch? touch;
		internal static Vector2? tap;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Collider2D, Collider2D)> contacts = new List<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loading;
		static long frame;
		static double time;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public long frame;
			public double time;
		}

		public static void AddScene(string name, Action build) => scenes[name] = build;

		/// <summary>The active objects of the scene.</summary>
		public static List<GameObject> Objects() => objects.Where(o => o.active).ToList();

		/// <summary>A GameObject kept out of the scene, to be cloned by Instantiate.</summary>
		public static GameObject Prefab(string name, string tag)
		{
			GameObject prefab = new GameObject(name) { tag = tag };
			objects.Remove(prefab);
			return prefab;
		}

		public static void Key(string name) => keys.Add(name);

		public static void Drag(float dx, float dy) => touch = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, dy) };

		public static void Tap(float x, float y) => tap = new Vector2(x, y);

		/// <summary>Replaces the scene with the one registered under name; what DontDestroyOnLoad kept stays.</summary>
		public static void Load(string name)
		{
			foreach (GameObject o in objects.Where(o => !o.persistent).ToList()) { Destroy(o); }
			Application.loadedLevelName = name;
			loading = true;
			scenes[name]();
			loading = false;
			foreach (GameObject o in Objects()) { Wake(o); }
		}

		public static void Frame()
		{
			frame++;
			time += frameTime * Time.timeScale;
			StepTriggers();
			foreach (MonoBehaviour b in Behaviours().Where(started.Add)) { Send(b, "Start"); }
			foreach (MonoBehaviour b in Behaviours()) { Send(b, "Update"); }
			foreach (Routine r in routines.ToList().Where(Ready)) { Step(r); }
			gui.Clear();
			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));
			foreach (MonoBehaviour b in Behaviours()) { Send(b, "OnGUI"); }
			keys.Clear();
			touch = null;
			tap = null;
			if (next != null)
			{
				string name = next;
				next = null;
				Load(name);
			}
		}

		internal static void Add(GameObject o) => objects.Add(o);

		internal static GameObject Find(Func<GameObject, bool> match) => objects.FirstOrDefault(o => o.active && match(o));

		/// <summary>A behaviour added to an active scene object wakes at once, but not while a scene is being built.</summary>
		internal static void Added(Component component)
		{
			if (!loading && component is MonoBehaviour && component.gameObject.active && objects.Contains(component.gameObject)) { Wake(component.gameObject); }
		}

		internal static void Wake(GameObject o)
		{
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList().Where(awoken.Add)) { Send(b, "Awake"); }
		}

		internal static GameObject Clone(GameObject original, Vector3 position)
		{
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, active = false };
			copy.transform.position = position;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Skip(1)) { copy.Attach(c.Copy()); }
			copy.SetActive(true);
			return copy;
		}

		internal static void Destroy(Object target)
		{
			target.destroyed = true;
			if (target is GameObject o)
			{
				o.components.ForEach(c => c.destroyed = true);
				objects.Remove(o);
				routines.RemoveAll(r => r.owner.destroyed);
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		/// <summary>A null resumes the next frame, a WaitForSeconds once scaled time has moved on that far.</summary>
		static bool Ready(Routine r) => !r.owner.destroyed && frame > r.frame && (!(r.steps.Current is WaitForSeconds wait) || time + 1e-6 >= r.time + wait.seconds);

		static void Step(Routine r)
		{
			bool more = false;
			try { more = r.steps.MoveNext(); }
			catch (Exception e) { Console.WriteLine(e); }
			if (!more) { routines.Remove(r); }
			r.frame = frame;
			r.time = time;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			}
			return method;
		}

		/// <summary>Calls a message if the behaviour has it; an exception is printed and the frame goes on, as in Unity.</summary>
		static void Send(MonoBehaviour b, string message)
		{
			MethodInfo method = Method(b.GetType(), message);
			if (method == null || b.destroyed || !b.gameObject.active) { return; }
			try { method.Invoke(b, null); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
		}

		static List<MonoBehaviour> Behaviours() => Objects().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		internal static List<Collider2D> Colliders() => Objects().SelectMany(o => o.components.OfType<Collider2D>()).ToList();

		internal static float Radius(Collider2D c) => c.radius * Math.Abs(c.transform.localScale.x);

		static bool Overlap(Collider2D a, Collider2D b)
		{
			float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y;
			return MathF.Sqrt(dx * dx + dy * dy) < Radius(a) + Radius(b);
		}

		/// <summary>Exits first, so that a move from one trigger to another ends inside the second.</summary>
		static void StepTriggers()
		{
			List<Collider2D> colliders = Colliders();
			foreach ((Collider2D a, Collider2D b) in contacts.ToList().Where(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2) || !Overlap(p.Item1, p.Item2)))
			{
				contacts.Remove((a, b));
				SendAll(a, "OnTriggerExit2D");
				SendAll(b, "OnTriggerExit2D");
			}
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					(Collider2D a, Collider2D b) = (colliders[i], colliders[j]);
					if ((a.isTrigger || b.isTrigger) && !contacts.Contains((a, b)) && Overlap(a, b))
					{
						contacts.Add((a, b));
						SendAll(a, "OnTriggerEnter2D");
						SendAll(b, "OnTriggerEnter2D");
					}
				}
			}
		}

		static void SendAll(Collider2D c, string message) => c.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, message));
	}
}
