// Stand-in for the Unity engine (UnityEngine): the host side, the part that Unity's player plays.
// The frame loop, the scene registry, input from the host, and one console line for each effect
// that has no screen here (a scene loaded, a sound, a URL, a vibration, an ad, a quit, a log).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Timer
		{
			public GameObject owner;
			public MonoBehaviour routineOf;
			public double due;
			public Action fire;
		}

		/// <summary>
		/// Every line reported so far, as printed.
		/// </summary>
		public static readonly List<string> Reports = new List<string>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<string> sceneNames = new List<string>();
		static readonly List<Action> builders = new List<Action>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();
		static int pending = -1;
		static double time;

		public static bool HasQuit { get; private set; }
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void Report(string line)
		{
			Reports.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>
		/// Registers the next scene of the build: its index is the order of registration.
		/// </summary>
		public static void AddScene(string name, Action build)
		{
			sceneNames.Add(name);
			builders.Add(build);
		}

		/// <summary>
		/// A new run: no scene, no objects, no reports, no saved settings.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			sceneNames.Clear();
			builders.Clear();
			timers.Clear();
			contacts.Clear();
			Reports.Clear();
			PlayerPrefs.DeleteAll();
			pending = -1;
			time = 0;
			HasQuit = false;
			Time.timeScale = 1f;
			Input.down = Input.wasDown = false;
			Input.fingers.Clear();
			Input.lastFingers.Clear();
			Input.keys.Clear();
			Input.lastKeys.Clear();
		}

		public static void Pointer(bool down, Vector3 at)
		{
			Input.down = down;
			Input.pointer = at;
		}

		/// <summary>
		/// Puts finger id (1 and up; the pointer is finger 0) down at a screen point, or lifts it.
		/// </summary>
		public static void Finger(int id, bool down, Vector3 at)
		{
			if (down) Input.fingers[id] = at;
			else Input.fingers.Remove(id);
		}

		public static void Key(string name, bool held)
		{
			if (held) Input.keys.Add(name);
			else Input.keys.Remove(name);
		}

		/// <summary>
		/// One frame: Awake, Start, contacts, Update, LateUpdate, the engine's components, then due
		/// Invokes, coroutines and Destroys, a requested scene load, and Awake and Start for what
		/// became active in the frame.
		/// </summary>
		public static void Step(float realDelta)
		{
			Time.deltaTime = realDelta * Time.timeScale;
			time += Time.deltaTime;
			Begin();
			Contacts();
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Call(b, "Update");
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Call(b, "LateUpdate");
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy) foreach (Behaviour c in o.GetComponents<Behaviour>()) if (c.enabled) c.Tick(realDelta);
			foreach (Timer t in timers.ToArray()) if (t.due <= time && timers.Remove(t)) t.fire();
			if (pending >= 0) Load();
			Begin();
			Input.EndFrame();
		}

		/// <summary>
		/// Awake for the scripts of newly active objects, then Start for the enabled ones.
		/// </summary>
		static void Begin()
		{
			foreach (MonoBehaviour b in Behaviours()) if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			foreach (MonoBehaviour b in Behaviours()) if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
		}

		static List<MonoBehaviour> Behaviours() { return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList(); }

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static List<Collider> Colliders() { return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()).Where(c => c.enabled).ToList(); }

		internal static void RequestLoad(int index, string name)
		{
			if (index < 0 || index >= sceneNames.Count) Report("error: scene " + name + " is not in the build");
			else pending = index;
		}

		static void Load()
		{
			int index = pending;
			pending = -1;
			foreach (GameObject o in objects.ToArray()) DestroyNow(o);
			timers.Clear();
			contacts.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = sceneNames[index];
			Report("scene: " + sceneNames[index]);
			builders[index]();
		}

		internal static void Quit()
		{
			Report("quit");
			HasQuit = true;
			foreach (GameObject o in objects.ToArray()) foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>()) Call(b, "OnApplicationQuit");
		}

		internal static void Later(GameObject owner, MonoBehaviour routineOf, float seconds, Action fire)
		{
			timers.Add(new Timer { owner = owner, routineOf = routineOf, due = time + seconds, fire = fire });
		}

		/// <summary>
		/// Runs the routine to its next yield, then waits for what it yielded.
		/// </summary>
		internal static void Resume(MonoBehaviour b, IEnumerator routine)
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Fault(b, "coroutine", e); return; }
			if (!more) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Later(b.gameObject, b, wait == null ? 0f : wait.seconds, () => Resume(b, routine));
		}

		internal static void StopCoroutines(MonoBehaviour b) { timers.RemoveAll(t => t.routineOf == b); }

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			obj.destroyed = true;
			Component c = obj as Component;
			if (c != null)
			{
				c.gameObject.components.Remove(c);
				timers.RemoveAll(t => t.routineOf == c);
				return;
			}
			GameObject g = (GameObject)obj;
			while (g.transform.childCount > 0) DestroyNow(g.transform.GetChild(0).gameObject);
			g.transform.parent = null;
			foreach (Component part in g.components) part.destroyed = true;
			objects.Remove(g);
			timers.RemoveAll(t => t.owner == g);
		}

		/// <summary>
		/// Calls a script's method by name, private ones too, as Unity's messages do; an exception is
		/// reported and the frame goes on.
		/// </summary>
		internal static void Call(MonoBehaviour b, string name, object arg = null)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null || b.destroyed) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Fault(b, name, e.InnerException); }
		}

		static MethodInfo Method(Type type, string name)
		{
			Tuple<Type, string> key = Tuple.Create(type, name);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return methods[key] = m;
		}

		static void Fault(MonoBehaviour b, string where, Exception e)
		{
			Report("error: " + e.GetType().Name + " in " + b.GetType().Name + "." + where + ": " + e.Message);
		}

		/// <summary>
		/// Box overlaps: with a trigger on either side OnTriggerEnter, Stay and Exit, else
		/// OnCollisionEnter and Exit, to the scripts of both objects.
		/// </summary>
		static void Contacts()
		{
			List<Collider> all = Colliders();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].gameObject != all[j].gameObject && Physics.Overlap(all[i], all[j])) now.Add(Tuple.Create(all[i], all[j]));
			foreach (Tuple<Collider, Collider> p in now)
				if (!contacts.Contains(p)) Touch(p, "Enter");
				else if (p.Item1.isTrigger || p.Item2.isTrigger) Touch(p, "Stay");
			foreach (Tuple<Collider, Collider> p in contacts)
				if (!now.Contains(p) && p.Item1 && p.Item2) Touch(p, "Exit");
			contacts = now;
		}

		static void Touch(Tuple<Collider, Collider> pair, string phase)
		{
			bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
			Send(pair.Item1, pair.Item2, phase, trigger);
			Send(pair.Item2, pair.Item1, phase, trigger);
		}

		static void Send(Collider to, Collider other, string phase, bool trigger)
		{
			if (!to) return;
			object arg = trigger ? (object)other : new Collision { collider = other };
			foreach (MonoBehaviour b in to.gameObject.GetComponents<MonoBehaviour>()) Call(b, (trigger ? "OnTrigger" : "OnCollision") + phase, arg);
		}
	}
}
