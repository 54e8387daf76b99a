// Stand-in for Unity's physics (a plain replacement, not the engine): rigidbodies with gravity and impulses,
// trigger boxes that report when they start to overlap, and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true, isKinematic;
		/// <summary>
		/// Mass is ignored here and the impulse is added straight to velocity, whereas Unity
		/// divides an impulse by the rigidbody's mass.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		internal virtual Vector3 Half() { return new Vector3(); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 Half()
		{
			Vector3 s = transform.lossyScale;
			return new Vector3(Math.Abs(s.x * size.x), Math.Abs(s.y * size.y), Math.Abs(s.z * size.z)) * 0.5f;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 Half()
		{
			Vector3 s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			return new Vector3(r, r, r);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { var g = Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy); return g ? g.GetComponent<Camera>() : null; }
		}
		// A screen point (x, y) is the world point (x, y); the ray runs from the camera along +z.
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(new Vector3(p.x, p.y, transform.position.z), new Vector3(0, 0, 1)); }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<T> Live<T>() where T : Component
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
		}

		internal static void Step()
		{
			foreach (var b in Live<Rigidbody>().Where(b => !b.isKinematic))
			{
				if (b.useGravity) b.velocity = b.velocity + new Vector3(0, -9.81f, 0) * Time.deltaTime;
				b.transform.position = b.transform.position + b.velocity * Time.deltaTime;
			}
			var cs = Live<Collider>().Where(c => c.enabled).Select(c => (c, body: Body(c), at: c.transform.position, half: c.Half())).ToList();
			var now = new HashSet<(Collider, Collider)>();
			// Any overlapping enabled pair with a rigidbody on either side gets OnTriggerEnter,
			// because there is no isTrigger flag, and never OnTriggerExit. Unity sends trigger
			// messages only where one collider is a trigger, and there solid colliders block each
			// other.
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
					if ((cs[i].body || cs[j].body) && Overlap(cs[i].at - cs[j].at, cs[i].half + cs[j].half)) now.Add((cs[i].c, cs[j].c));
			var entered = now.Where(p => !touching.Contains(p) && !touching.Contains((p.Item2, p.Item1))).ToList();
			touching = now;
			foreach (var (a, b) in entered)
			{
				a.gameObject.SendMessage("OnTriggerEnter", b);
				b.gameObject.SendMessage("OnTriggerEnter", a);
			}
		}
		internal static void Clear() { touching.Clear(); }

		static bool Body(Component c)
		{
			for (var t = c.transform; t; t = t.parent) if (t.GetComponent(typeof(Rigidbody))) return true;
			return false;
		}
		static bool Overlap(Vector3 d, Vector3 h) { return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z; }

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float best = maxDistance;
			foreach (var c in Live<Collider>().Where(c => c.enabled))
			{
				Vector3 o = ray.origin - c.transform.position, h = c.Half();
				float[] from = { o.x, o.y, o.z }, dir = { ray.direction.x, ray.direction.y, ray.direction.z }, half = { h.x, h.y, h.z };
				float near = 0, far = best;
				for (int i = 0; i < 3; i++)
				{
					if (dir[i] == 0) { if (Math.Abs(from[i]) > half[i]) far = -1; continue; }
					float t1 = (-half[i] - from[i]) / dir[i], t2 = (half[i] - from[i]) / dir[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far) { best = near; hit.collider = c; }
			}
			return hit.collider;
		}
	}
}
