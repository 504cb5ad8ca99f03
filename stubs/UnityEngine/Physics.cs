// Stand-in for the Unity engine's physics: rigidbodies moved each fixed step (a force acts on mass 1
// over the step, a linear drag, no gravity), 2D trigger messages between circles and axis-aligned
// boxes, and a camera ray against 3D boxes. Solid bodies don't push each other.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float drag;
		internal Vector2 force;
		internal float slow;
		public void AddForce(Vector2 f) => force += f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		internal Vector3 force;
		public void AddForce(Vector3 f) => force += f;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody2D rb = t.gameObject.GetComponent<Rigidbody2D>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
		internal Vector2 Centre { get { Vector3 s = transform.lossyScale; return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y); } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal Vector2 Half { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); } }
	}

	public class BoxCollider : Behaviour
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Reset() { ignored.Clear(); touching.Clear(); }

		public static void IgnoreCollision(Collider2D a, Collider2D b)
		{
			ignored.Add((a, b)); ignored.Add((b, a));
		}

		internal static void Step(float dt)
		{
			List<Collider2D> cols = new List<Collider2D>();
			foreach (GameObject g in Engine.Objects)
			{
				if (!g.activeInHierarchy) continue;
				Rigidbody2D rb = g.GetComponent<Rigidbody2D>();
				if (rb != null) Move(rb, dt);
				Rigidbody r = g.GetComponent<Rigidbody>();
				if (r != null)
				{
					r.velocity += r.force * dt; r.force = Vector3.zero;
					r.velocity *= 1f / (1f + dt * r.drag);
					g.transform.position += r.velocity * dt;
				}
				cols.AddRange(g.GetComponents<Collider2D>());
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					if (!Live(a) || !Live(b) || a.gameObject == b.gameObject || ignored.Contains((a, b))) continue;
					// Pairs where neither collider is a trigger are skipped and send nothing,
					// whereas Unity sends OnCollisionEnter2D and the related collision messages to
					// touching solid colliders.
					if (!a.isTrigger && !b.isTrigger) continue;
					if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
					if (!Overlap(a, b)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) Send("OnTriggerEnter2D", a, b);
					Send("OnTriggerStay2D", a, b);
				}
			// A pair that stops overlapping is dropped from the set, and no OnTriggerExit2D is
			// ever sent, unlike Unity, which sends it when the trigger contact ends.
			touching = now;
		}

		static bool Live(Collider2D c) => c && c.enabled && c.gameObject.activeInHierarchy;

		static void Send(string message, Collider2D a, Collider2D b)
		{
			if (!Live(a) || !Live(b)) return;
			Engine.SendAll(a.gameObject, message, b);
			if (!Live(a) || !Live(b)) return;
			Engine.SendAll(b.gameObject, message, a);
		}

		// A body slower than 0.01 for half a second falls asleep and stops, as Box2D does.
		static void Move(Rigidbody2D rb, float dt)
		{
			if (rb.force.sqrMagnitude > 0) rb.slow = 0;
			rb.velocity += rb.force * dt; rb.force = Vector2.zero;
			rb.velocity *= 1f / (1f + dt * rb.drag);
			if (rb.velocity.magnitude < 0.01f) { rb.slow += dt; if (rb.slow >= 0.5f) rb.velocity = Vector2.zero; }
			else rb.slow = 0;
			Transform t = rb.transform;
			t.position = new Vector3(t.position.x + rb.velocity.x * dt, t.position.y + rb.velocity.y * dt, t.position.z);
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			if (a is CircleCollider2D ca && b is CircleCollider2D cb)
				return (ca.Centre - cb.Centre).magnitude <= ca.WorldRadius + cb.WorldRadius;
			if (a is BoxCollider2D ba && b is BoxCollider2D bb)
			{
				Vector2 d = ba.Centre - bb.Centre, h = ba.Half + bb.Half;
				return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y;
			}
			CircleCollider2D c = a as CircleCollider2D ?? b as CircleCollider2D;
			BoxCollider2D box = a as BoxCollider2D ?? b as BoxCollider2D;
			if (c == null || box == null) return false;
			Vector2 o = box.Centre, hb = box.Half, p = c.Centre;
			Vector2 q = new Vector2(Mathf.Clamp(p.x, o.x - hb.x, o.x + hb.x), Mathf.Clamp(p.y, o.y - hb.y, o.y + hb.y));
			return (p - q).magnitude <= c.WorldRadius;
		}
	}

	public static class Physics
	{
		// Tests the ray against the world-space bounds of enabled 3D boxes on active objects.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject g in Engine.Objects)
			{
				if (!g.activeInHierarchy) continue;
				foreach (BoxCollider b in g.GetComponents<BoxCollider>())
				{
					if (!b.enabled) continue;
					Transform t = g.transform;
					Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
					for (int i = 0; i < 8; i++)
					{
						Vector3 c = b.center + Vector3.Scale(b.size, new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f));
						Vector3 w = t.TransformPoint(c);
						min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
						max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
					}
					// The camera looks along +z, so only x and y decide a hit; nearer z wins.
					Vector3 o = ray.origin;
					if (o.x < min.x || o.x > max.x || o.y < min.y || o.y > max.y || max.z < o.z) continue;
					float dist = Math.Max(0, min.z - o.z);
					if (dist >= best) continue;
					best = dist;
					hit.transform = t;
				}
			}
			return hit.transform != null;
		}
	}
}
