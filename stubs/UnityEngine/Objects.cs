// Stand-in for the Unity engine (UnityEngine): objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's scene objects, components and transforms: scene objects go into
	/// Engine.objects for lookup by name or tag, components are found by type, and transforms
	/// derive world values through their parents.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Unity's test of an object: false for null and for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static void Destroy(Object obj, float t = 0f) { Engine.Later(null, null, t, () => Engine.DestroyNow(obj)); }

		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

		/// <summary>
		/// Unlike Unity, which clones the whole object with its components and children, this stub
		/// copies only the name, tag, position and rotation onto a new object, and its cast makes a
		/// component as original throw.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true) { }

		/// <summary>
		/// An object outside the scene, as a loaded prefab is.
		/// </summary>
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene) Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

		/// <summary>
		/// Adds the component class of that name: the engine's own, or a script's.
		/// </summary>
		public Component AddComponent(string className)
		{
			Type type = typeof(Component).Assembly.GetType("UnityEngine." + className)
				?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);
			return Attach((Component)Activator.CreateInstance(type));
		}

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) Engine.Call(b, methodName);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		/// <summary>
		/// The engine's own work for this component in a frame, on an active object.
		/// </summary>
		internal virtual void Tick(float realDelta) { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Engine.Later(gameObject, null, time, () => Engine.Call(this, methodName)); }

		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Setting it keeps the local position, rotation and scale.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			// Unity's setter instead keeps the world position and rotation.
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// The parent's scale is ignored here, whereas Unity also scales the local position by
			// it.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}
}
