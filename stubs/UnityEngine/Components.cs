// Stand-in for Unity's engine (not Unity's code): the built-in components the scripts use. Nothing is
// drawn; physics is plain boxes (transform position and localScale).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// Orthographic, looking along +z.
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => Host.objects.Where(o => o.isActive && o.tag == "MainCamera").Select(o => o.camera).FirstOrDefault(c => c != null);
		public static Camera mainCamera => main;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			// Every camera is treated as orthographic with no rotation, unlike Unity, which uses
			// the camera's projection and rotation.
			float k = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z + p.z);
		}

		/// <summary>
		/// The ray always points along +z, unlike Unity, which casts along the camera's forward
		/// direction.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1));
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public sealed class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
		public Collision(Collider other) { collider = other; }
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1;

		public void AddForce(Vector3 force) => velocity += force * (Time.fixedDeltaTime / mass);
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
	}

	public sealed class ConstantForce : Behaviour
	{
		public Vector3 force;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		// The nearest box of an active collider (triggers too) on the ray.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Host.Live<Collider>())
				if (Hit(c, ray, out float d) && d < hit.distance) hit = new RaycastHit { transform = c.transform, collider = c, distance = d };
			return hit.collider != null;
		}

		/// <summary>
		/// Each collider is an axis-aligned box taken from position and localScale, ignoring
		/// rotation and the collider's shape, unlike Unity.
		/// </summary>
		static bool Hit(Collider c, Ray r, out float near)
		{
			// Because near starts at 0, a ray whose origin is inside a box hits it at distance 0,
			// unlike Unity, where a raycast misses a collider it starts inside.
			near = 0;
			float far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float half = Math.Abs(c.transform.localScale[i]) / 2, lo = c.transform.position[i] - half, hi = lo + 2 * half;
				if (r.direction[i] == 0) { if (r.origin[i] < lo || r.origin[i] > hi) return false; continue; }
				float t1 = (lo - r.origin[i]) / r.direction[i], t2 = (hi - r.origin[i]) / r.direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far;
		}

		static bool Overlap(Collider a, Collider b, float margin)
		{
			for (int i = 0; i < 3; i++)
				if (Math.Abs(a.transform.position[i] - b.transform.position[i]) >= (Math.Abs(a.transform.localScale[i]) + Math.Abs(b.transform.localScale[i])) / 2 + margin) return false;
			return true;
		}

		// One fixed step: bodies that are not kinematic move (gravity, constant force), stopping on an
		// axis where they would pass into a solid box; then the contact messages of the boxes that
		// touch, where one of the two has a body.
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			List<Collider> colliders = Host.Live<Collider>().ToList();
			foreach (Rigidbody body in Host.Live<Rigidbody>().ToList())
			{
				if (body.isKinematic) continue;
				Vector3 v = body.velocity;
				if (body.useGravity) v.y -= 9.81f * dt;
				if (body.constantForce != null && body.constantForce.enabled) v += body.constantForce.force * dt;
				Collider own = body.gameObject.GetComponent<Collider>();
				for (int i = 0; i < 3; i++)
				{
					Vector3 before = body.transform.position, p = before;
					p[i] += v[i] * dt;
					body.transform.position = p;
					if (own != null && !own.isTrigger && colliders.Any(c => c != own && !c.isTrigger && Overlap(own, c, 0)))
					{
						body.transform.position = before;
						v[i] = 0;
					}
				}
				body.velocity = v;
			}
			var now = new HashSet<(Collider, Collider)>();
			// Pairs with a kinematic body also get collision messages here, unlike Unity, which
			// reports no collision between a kinematic body and a static collider.
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if ((colliders[i].rigidbody != null || colliders[j].rigidbody != null) && Overlap(colliders[i], colliders[j], 0.01f))
						now.Add((colliders[i], colliders[j]));
			HashSet<(Collider, Collider)> touching = contacts;
			contacts = now;
			foreach (var p in touching.Where(p => !now.Contains(p))) Send(p, "Exit");
			foreach (var p in now) Send(p, touching.Contains(p) ? "Stay" : "Enter");
		}

		static void Send((Collider a, Collider b) p, string phase)
		{
			bool trigger = p.a.isTrigger || p.b.isTrigger;
			Host.SendMessage(p.a.gameObject, (trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? p.b : new Collision(p.b));
			Host.SendMessage(p.b.gameObject, (trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? p.a : new Collision(p.a));
		}
	}

	public sealed class Material
	{
		public Color color = new Color(1, 1, 1, 1);
		public override string ToString() => color.ToString();
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public sealed class ParticleRenderer : Renderer { }

	public sealed class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	// Time runs while playing; the clip stops at its end unless it loops.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1, time;
		public bool isPlaying;

		public void Play() { isPlaying = true; time = 0; Host.Print("audio play " + clip?.name); }
		public void Stop() { isPlaying = false; time = 0; Host.Print("audio stop " + clip?.name); }
		public void Pause() { isPlaying = false; Host.Print("audio pause " + clip?.name); }
		public void PlayOneShot(AudioClip oneShot, float volumeScale = 1) => Host.Print("audio one shot " + oneShot?.name);

		internal void Advance(float dt)
		{
			if (!isPlaying || clip == null || (time += dt) < clip.length) return;
			if (loop) time -= clip.length;
			else { isPlaying = false; time = 0; Host.Print("audio end " + clip.name); }
		}
	}

	public class Texture : Object { }

	public class GUIElement : Behaviour
	{
		/// <summary>
		/// This is always false, and GUIText keeps it, unlike Unity, where a GUIText tests its own
		/// screen rectangle.
		/// </summary>
		public virtual bool HitTest(Vector3 screenPosition) => false;
	}

	// Its rect on screen: transform position as a share of the screen, plus the pixel inset (and
	// localScale as a share of the screen size).
	public sealed class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width - s.x * Screen.width / 2 + pixelInset.x, p.y * Screen.height - s.y * Screen.height / 2 + pixelInset.y,
				s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
		}

		public override bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
	}

	public sealed class GUIText : GUIElement
	{
		public string text = "";
	}
}
