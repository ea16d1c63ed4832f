// Stand-in for Unity's engine (not Unity's code): objects, components and transforms, with the
// members the game's scripts call. Host.cs runs the frame loop over them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) => ReferenceEquals(Alive(a), Alive(b));
		public static bool operator !=(Object a, Object b) => !(a == b);
		static Object Alive(Object o) => o is null || o.destroyed ? null : o;

		// Takes effect at the end of the frame.
		public static void Destroy(Object o) { if (o is not null) Host.toDestroy.Add(o); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied, and any other Object fails the cast, unlike Unity,
			// which also clones components and assets.
			GameObject copy = Host.Clone((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool isActive = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		// Unity 3: activating an object does not touch its children.
		public bool active
		{
			get => isActive;
			set { isActive = value; if (value) Host.Awaken(this); }
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
		}

		/// <summary>
		/// Only a whole-name match is found, unlike Unity's Find, which also accepts a hierarchy
		/// path with slashes.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.isActive && o.name == name);

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			if (isActive) Host.Awake(c);
			return c;
		}

		public Component AddComponent(string className) =>
			AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className) ?? a.GetType("UnityEngine." + className)).First(t => t != null));

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>
		/// Inactive children and their components are included, unlike Unity, which skips inactive
		/// ones by default.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type) =>
			components.Where(type.IsInstanceOfType).Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren(type))).ToArray();

		public AudioSource audio => GetComponent<AudioSource>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public ConstantForce constantForce => GetComponent<ConstantForce>();
		public Camera camera => GetComponent<Camera>();
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag { get => owner.tag; set => owner.tag = value; }
		public Component GetComponent(Type type) => owner.GetComponent(type);
		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
		public Component[] GetComponentsInChildren(Type type) => owner.GetComponentsInChildren(type);
		public AudioSource audio => owner.audio;
		public GUITexture guiTexture => owner.guiTexture;
		public GUIText guiText => owner.guiText;
		public Rigidbody rigidbody => owner.rigidbody;
		public Renderer renderer => owner.renderer;
		public ConstantForce constantForce => owner.constantForce;
		public Camera camera => owner.camera;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
	}

	// Positions are world positions; moving a transform moves its children with it.
	public sealed class Transform : Component, IEnumerable
	{
		Vector3 pos;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Setting rotation neither turns nor moves the children, unlike Unity.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get => pos;
			set { Vector3 delta = value - pos; pos = value; foreach (Transform c in children) c.position += delta; }
		}

		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int startFrame;
		internal bool done;
	}
}
