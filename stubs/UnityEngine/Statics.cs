// Stand-in for the Unity engine (UnityEngine): input, time, application, screen, settings and the
// other static services that the game's scripts call. The host sets input, platform and screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Space, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum ScreenOrientation { LandscapeLeft }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	/// <summary>
	/// One pointer and the held keys, set by the host; on Android the pointer is finger 0, elsewhere
	/// the mouse. More fingers can touch beside it. A Down, Up, Began or Ended is true for the one
	/// frame of the change.
	/// </summary>
	public static class Input
	{
		internal static bool down, wasDown;
		internal static Vector3 pointer, lastPointer;
		internal static SortedDictionary<int, Vector3> fingers = new SortedDictionary<int, Vector3>(), lastFingers = new SortedDictionary<int, Vector3>();
		internal static HashSet<string> keys = new HashSet<string>(), lastKeys = new HashSet<string>();

		static bool Touching { get { return Application.platform == RuntimePlatform.Android; } }

		public static Vector3 mousePosition { get { return pointer; } }
		/// <summary>
		/// The button argument is ignored here, so every button reads the one pointer, and on
		/// Android all three calls give false, unlike Unity, which by default simulates the left
		/// mouse button with the first touch.
		/// </summary>
		public static bool GetMouseButton(int button) { return !Touching && down; }
		public static bool GetMouseButtonDown(int button) { return !Touching && down && !wasDown; }
		public static bool GetMouseButtonUp(int button) { return !Touching && !down && wasDown; }

		public static bool GetKeyDown(string name) { return keys.Contains(name) && !lastKeys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLowerInvariant()); }

		public static int touchCount { get { return Touches().Count; } }

		public static Touch GetTouch(int index) { return Touches()[index]; }

		/// <summary>
		/// The touches by finger id; a lifted finger stays one frame, Ended.
		/// </summary>
		static List<Touch> Touches()
		{
			List<Touch> touches = new List<Touch>();
			if (!Touching) return touches;
			if (down || wasDown) touches.Add(Finger(0, down, wasDown, pointer, lastPointer));
			foreach (int id in lastFingers.Keys.Union(fingers.Keys).OrderBy(id => id))
			{
				Vector3 at, last;
				bool held = fingers.TryGetValue(id, out at), was = lastFingers.TryGetValue(id, out last);
				touches.Add(Finger(id, held, was, held ? at : last, last));
			}
			return touches;
		}

		static Touch Finger(int id, bool held, bool was, Vector3 at, Vector3 last)
		{
			TouchPhase phase = !held ? TouchPhase.Ended : !was ? TouchPhase.Began
				: Vector3.Distance(at, last) > 0f ? TouchPhase.Moved : TouchPhase.Stationary;
			return new Touch { position = at, phase = phase, fingerId = id };
		}

		internal static void EndFrame()
		{
			wasDown = down;
			lastPointer = pointer;
			lastFingers = new SortedDictionary<int, Vector3>(fingers);
			lastKeys = new HashSet<string>(keys);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name) { Engine.RequestLoad(Engine.sceneNames.IndexOf(name), name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(index, index.ToString()); }
		public static void OpenURL(string url) { Engine.Report("url: " + url); }
		public static void Quit() { Engine.Quit(); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 unless the host sets it, unlike Unity, which reports the size of the
		/// actual display.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static ScreenOrientation orientation;
		public static int sleepTimeout;
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { int value; ints.TryGetValue(key, out value); return value; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Report("log: " + message); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.Report("vibrate"); }
	}

	/// <summary>
	/// Finds the placeholders in the Resources folder beside the program: a .prefab gives a
	/// GameObject, an image a Sprite.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			Object asset = file.EndsWith(".prefab") ? new GameObject(path, false) : (Object)new Sprite(path);
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}
	}

	/// <summary>
	/// Boxes only: a ray hits the nearest enabled collider whose box it enters.
	/// </summary>
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default(RaycastHit);
			float best = distance;
			foreach (Collider c in Engine.Colliders())
			{
				float t;
				// A ray that starts inside a box hits it at distance 0 here, unlike Unity, whose
				// Raycast does not report colliders the ray starts inside.
				if (Enters(ray, c.Min, c.Max, out t) && t <= best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c, distance = t };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Enters(Ray ray, Vector3 min, Vector3 max, out float t)
		{
			float near = 0f, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-6f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) { t = 0f; return false; }
					continue;
				}
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			t = near;
			return near <= far;
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			Vector3 a0 = a.Min, a1 = a.Max, b0 = b.Min, b1 = b.Max;
			return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
		}
	}
}
