// Stand-in only, Unity has no such class: the engine's scene and frame loop, driven by the program
// that plays Unity's part (example/). It prints what the host sees, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> printed = new List<string>();
		public static Action<string> output = Console.WriteLine;
		// Builds the scene of a build index; false when the host has none.
		public static Func<int, bool> levelLoader = _ => false;
		public static int frame;
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static int levelToLoad = -1;
		static bool loading;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Print(string line)
		{
			printed.Add(line);
			output(line);
		}

		// Starts over: no scene, time 0, no input, the default screen and platform.
		public static void Reset()
		{
			Unload();
			frame = 0;
			Time.time = Time.fixedTime = Time.deltaTime = 0;
			Input.mouseDown = false;
			Input.keys.Clear();
			Screen.width = 960;
			Screen.height = 640;
			Application.platform = RuntimePlatform.OSXPlayer;
			Application.systemLanguage = SystemLanguage.English;
			printed.Clear();
		}

		// Builds a scene as a scene file would be loaded: Awake runs once everything is in place.
		public static void Load(Action build)
		{
			Unload();
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (GameObject o in objects.ToList()) if (o.isActive) Awaken(o);
		}

		static void Unload()
		{
			foreach (GameObject o in objects.ToList()) DestroyNow(o);
			objects.Clear();
			toDestroy.Clear();
			coroutines.Clear();
			Physics.contacts.Clear();
			levelToLoad = -1;
		}

		internal static void Awaken(GameObject o)
		{
			foreach (Component c in o.components.ToList()) Awake(c);
		}

		internal static void Awake(Component c)
		{
			if (loading || !(c is MonoBehaviour m) || m.awoken) return;
			m.awoken = true;
			Call(m, "Awake");
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = Time.fixedDeltaTime;
			Time.time = Time.fixedTime = frame * Time.fixedDeltaTime;
			Each(m => { if (!m.started) { m.started = true; Call(m, "Start"); } });
			Each(m => Call(m, "FixedUpdate"));
			Physics.Step();
			Each(m => Call(m, "Update"));
			foreach (Coroutine c in coroutines.ToList())
				if (c.startFrame != frame && Time.time >= c.resumeAt) Step(c);
			coroutines.RemoveAll(c => c.done);
			Each(m => Call(m, "LateUpdate"));
			foreach (AudioSource a in Live<AudioSource>().ToList()) a.Advance(Time.deltaTime);
			foreach (Object o in toDestroy.ToList()) DestroyNow(o);
			toDestroy.Clear();
			if (levelToLoad < 0) return;
			int level = levelToLoad;
			levelToLoad = -1;
			Print("LoadLevel " + level);
			if (!levelLoader(level)) { Unload(); Print("(the example has no scene " + level + ")"); }
		}

		/// <summary>
		/// Behaviours never get OnEnable or OnDisable, unlike Unity, which sends them when a
		/// behaviour or its object is enabled or disabled.
		/// </summary>
		static void Each(Action<MonoBehaviour> f)
		{
			foreach (MonoBehaviour m in Live<MonoBehaviour>().ToList())
				if (!m.destroyed && m.enabled && m.gameObject.isActive && m.awoken) f(m);
		}

		// The components of the active objects in the scene.
		public static IEnumerable<T> Live<T>() => objects.Where(o => o.isActive).SelectMany(o => o.components).OfType<T>();

		// A message found by name; one that returns IEnumerator runs as a coroutine. An exception is
		// printed and the frame goes on, as in Unity.
		internal static void Call(MonoBehaviour m, string name, object arg = null)
		{
			if (!methods.TryGetValue((m.GetType(), name), out MethodInfo method))
				methods[(m.GetType(), name)] = method = m.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			if (method == null) return;
			try
			{
				object result = method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine) m.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Print("Exception in " + m.GetType().Name + "." + name + ": " + e.InnerException); }
		}

		public static void SendMessage(GameObject o, string name, object arg)
		{
			if (!o.isActive || o.destroyed) return;
			foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().ToList()) if (!m.destroyed) Call(m, name, arg);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour m, IEnumerator routine)
		{
			var c = new Coroutine { owner = m, routine = routine, startFrame = frame };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		// Coroutines of a destroyed or inactive behaviour stop.
		static void Step(Coroutine c)
		{
			if (c.done) return;
			if (c.owner.destroyed || !c.owner.gameObject.isActive) { c.done = true; return; }
			try { c.done = !c.routine.MoveNext(); }
			catch (Exception e) { c.done = true; Print("Exception in a coroutine of " + c.owner.GetType().Name + ": " + e); }
			// Any yield other than WaitForSeconds resumes on the next frame, including a yielded
			// Coroutine, which in Unity waits until that coroutine ends.
			if (!c.done) c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform) DestroyNow(child.gameObject);
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().Where(m => m.awoken).ToList()) Call(m, "OnDestroy");
				foreach (Component c in g.components) c.destroyed = true;
				g.transform.parent = null;
				objects.Remove(g);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy");
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}

		// Instantiate: copies the object, its components and children; references inside the copied
		// hierarchy point at the copies, as in Unity.
		internal static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
		{
			bool top = map == null;
			map ??= new Dictionary<Object, Object>();
			var copy = new GameObject(original.name) { tag = original.tag, isActive = false };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where(c => !(c is Transform))) map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in original.transform) Clone(child.gameObject, map).transform.parent = copy.transform;
			if (!top) return copy;
			foreach (var (from, to) in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
			{
				// Every instance field is copied, private and non-serialized ones too, unlike
				// Unity's Instantiate, which copies only serialized fields.
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
					if (t != typeof(MonoBehaviour))
						foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						{
							object v = f.GetValue(from);
							f.SetValue(to, v is Object o && map.TryGetValue(o, out Object mapped) ? mapped : v);
						}
			}
			foreach (var (from, to) in map.Where(p => p.Key is GameObject).ToList()) ((GameObject)to).active = ((GameObject)from).isActive;
			return copy;
		}
	}
}
