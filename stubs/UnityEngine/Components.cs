// Stand-in for the Unity engine (UnityEngine): the built-in components that the game's scripts use.
// Plain: no renderer, no real physics, no sound; what has no screen here is reported by Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A box: center and size in the object's space, scaled with it.
	/// </summary>
	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 Min { get { return transform.position + center - Half; } }
		internal Vector3 Max { get { return transform.position + center + Half; } }
		Vector3 Half { get { Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2f; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion) { transform.position = transform.position + motion; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
	}

	/// <summary>
	/// Orthographic: screen pixels map to the camera's plane, orthographicSize world units above and
	/// below its centre; rays go along +z.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		float Unit { get { return 2f * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 o = transform.position;
			return new Ray(new Vector3(o.x + (position.x - Screen.width / 2f) * Unit, o.y + (position.y - Screen.height / 2f) * Unit, o.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 o = transform.position;
			return new Vector3((position.x - o.x) / Unit + Screen.width / 2f, (position.y - o.y) / Unit + Screen.height / 2f, position.z - o.z);
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }

		public Rect rect { get; set; }
		public Rect textureRect { get; set; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	/// <summary>
	/// Drawn on the screen at its transform's position in viewport units, offset by pixelInset.
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}

	public class AnimationState
	{
		public string name { get; internal set; }
		public float length { get; internal set; }
		internal bool loop;
		internal string endMessage;
	}

	/// <summary>
	/// Clips with a length, looping or played once; time runs with Time.deltaTime.
	/// </summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState current;
		float time;
		bool playing;

		/// <summary>
		/// The host's clip: a clip played once may send a message to its object when it ends.
		/// </summary>
		public void AddClip(string clipName, float length, bool loop, string endMessage = null)
		{
			states[clipName] = new AnimationState { name = clipName, length = length, loop = loop, endMessage = endMessage };
		}

		public AnimationState this[string clipName] { get { AnimationState s; states.TryGetValue(clipName, out s); return s; } }

		public string playingClip { get { return playing ? current.name : null; } }

		/// <summary>
		/// A clip that is already playing goes on from where it is.
		/// </summary>
		public bool Play(string clipName)
		{
			AnimationState s = this[clipName];
			if (s == null) return false;
			if (!playing || current != s)
			{
				current = s;
				time = 0f;
				playing = true;
			}
			return true;
		}

		public bool IsPlaying(string clipName) { return playing && current.name == clipName; }

		internal override void Tick(float realDelta)
		{
			if (!playing) return;
			time += Time.deltaTime;
			if (!current.loop && time >= current.length)
			{
				playing = false;
				if (current.endMessage != null) gameObject.SendMessage(current.endMessage);
			}
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name, float length) { this.name = name; this.length = length; }

		public float length { get; private set; }
	}

	/// <summary>
	/// Plays for its clip's length in real time, or until Stop when it loops.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1f;
		float left;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			isPlaying = true;
			left = clip.length;
			Engine.Report("sound: " + clip.name);
		}

		public void Stop() { isPlaying = false; }

		internal override void Tick(float realDelta)
		{
			if (isPlaying && !loop && (left -= realDelta) <= 0f) isPlaying = false;
		}
	}

	/// <summary>
	/// Moves its object straight toward the destination at its speed; there it stops and forgets it.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3? target;

		public float speed = 3.5f;
		public float acceleration = 8f;
		public float stoppingDistance;

		public Vector3 destination { get { return target ?? transform.position; } set { target = value; } }
		public bool pathPending { get { return false; } }
		public bool hasPath { get { return target.HasValue; } }
		public float remainingDistance { get { return target.HasValue ? Vector3.Distance(transform.position, target.Value) : 0f; } }
		public Vector3 velocity { get; private set; }

		internal override void Tick(float realDelta)
		{
			velocity = Vector3.zero;
			if (!target.HasValue) return;
			Vector3 way = target.Value - transform.position;
			float step = speed * Time.deltaTime;
			if (way.magnitude <= step)
			{
				transform.position = target.Value;
				target = null;
				return;
			}
			velocity = way.normalized * speed;
			transform.position = transform.position + way.normalized * step;
		}
	}

	public class AndroidJavaClass { }

	public class AndroidJavaObject { }
}
