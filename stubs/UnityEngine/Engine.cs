// The host's part of the Unity stand-in (not Unity API): scenes in build order, frames of 0.02 s,
// event functions found by name, Invoke and coroutines on scaled time, key presses and screen clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int pendingLevel = -1;
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static Vector2? click;
		static List<Component> building;
		static readonly List<GameObject> dying = new List<GameObject>();
		static readonly List<(float due, MonoBehaviour owner, Action act)> timers = new List<(float, MonoBehaviour, Action)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wake;
			public int frame;
		}

		/// <summary>Adds a scene at the end of the build order; build makes its objects.</summary>
		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		/// <summary>Loads a scene now, as the first scene of a run is loaded.</summary>
		public static void LoadScene(string name)
		{
			Application.LoadLevel(name);
			LoadPending();
		}

		/// <summary>Runs whole frames for the given seconds of frame time.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
				Frame();
		}

		public static void Press(KeyCode key)
		{
			held.Add(key);
			down.Add(key);
		}

		public static void Release(KeyCode key) => held.Remove(key);

		/// <summary>The next OnGUI's GUI.Button under this screen point returns true.</summary>
		public static void Click(float x, float y) => click = new Vector2(x, y);

		/// <summary>Keeps a made object out of the scene, as a prefab that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			building?.RemoveAll(c => c.gameObject == go);
			return go;
		}

		public static void Frame()
		{
			frame++;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			// Unlike Unity, which runs FixedUpdate and the physics step on a fixed timestep, zero
			// or more times a frame, this stub runs them once per frame, and not at all while
			// timeScale is 0.
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Physics2D.Step();
			}
			Each("Update");
			foreach (var timer in timers.Where(t => t.due <= Time.time).ToList())
			{
				timers.Remove(timer);
				if (timer.owner == null || !timer.owner.Gone)
					timer.act();
			}
			foreach (Routine r in routines.ToList())
			{
				if (r.owner.Gone || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame < frame && r.wake <= Time.time)
					Advance(r);
			}
			Each("LateUpdate");
			Each("OnGUI");
			click = null;
			foreach (GameObject go in dying.ToList())
				Remove(go);
			dying.Clear();
			LoadPending();
			down.Clear();
		}

		static List<MonoBehaviour> Behaviours() => objects.Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awoken).ToList();

		static void Each(string function)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					Call(b, function);
		}

		static void LoadPending()
		{
			if (pendingLevel < 0)
				return;
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in objects.ToList())
				Remove(go);
			timers.Clear();
			routines.Clear();
			Physics2D.Forget();
			Application.loadedLevel = level;
			building = new List<Component>();
			scenes[level].build();
			List<Component> made = building;
			building = null;
			foreach (Component c in made)
				if (c.gameObject.activeInHierarchy)
					Awake(c);
		}

		internal static void Added(Component c)
		{
			if (building != null)
				building.Add(c);
			else if (c.gameObject.activeInHierarchy)
				Awake(c);
		}

		/// <summary>Awake for every not yet woken component of an active object and its children.</summary>
		internal static void Wake(GameObject go)
		{
			if (building != null || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToList())
				Awake(c);
			foreach (Transform child in go.transform.children.ToList())
				Wake(child.gameObject);
		}

		static void Awake(Component c)
		{
			if (c is MonoBehaviour b && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		internal static GameObject Clone(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.active = source.active;
			copy.transform.parent = parent;
			copy.transform.local = source.transform.local;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components.Skip(1))
			{
				Component k = c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, copy.transform);
			return copy;
		}

		internal static void Destroy(GameObject go, float delay)
		{
			if (delay > 0)
				timers.Add((Time.time + delay, null, () => dying.Add(go)));
			else
				dying.Add(go);
		}

		/// <summary>
		/// Unlike Unity, which calls OnDisable and OnDestroy on a destroyed object's scripts, this
		/// stub only marks the object destroyed and detaches it and its children.
		/// </summary>
		static void Remove(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			go.transform.parent?.children.Remove(go.transform);
			foreach (Transform child in go.transform.children.ToList())
				Remove(child.gameObject);
		}

		internal static void Invoke(MonoBehaviour owner, string function, float delay)
		{
			if (Find(owner.GetType(), function, 0) == null)
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + function + " couldn't be called.");
			else
				timers.Add((Time.time + delay, owner, () => Call(owner, function)));
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			r.frame = frame;
			if (!r.body.MoveNext())
				routines.Remove(r);
			else
				r.wake = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		/// <summary>Calls an event function or message by name, private ones too; Unity logs what it throws and goes on.</summary>
		internal static void Call(MonoBehaviour b, string function, params object[] args)
		{
			MethodInfo m = Find(b.GetType(), function, args.Length);
			try
			{
				m?.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("Exception in " + b.GetType().Name + "." + function + ": " + e.InnerException);
			}
		}

		static MethodInfo Find(Type type, string function, int arguments)
		{
			if (!methods.TryGetValue((type, function + arguments), out MethodInfo found))
			{
				for (Type t = type; found == null && t != null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == function && m.GetParameters().Length == arguments);
				methods[(type, function + arguments)] = found;
			}
			return found;
		}
	}
}
