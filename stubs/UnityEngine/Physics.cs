/*
 * Stand-in for Unity's 2D physics (not Unity's code): bodies move by velocity and gravity, boxes
 * centred on their object report the overlaps that begin, and a ray finds the nearest box. As in
 * Unity, a pair reports only when one side has a dynamic body. There is no collision response.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1;

		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

		/// <summary>Mass 1; a Force acts over one 0.02 s physics step.</summary>
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			float scale = mode == ForceMode2D.Force ? 0.02f : 1f;
			velocity = new Vector2(velocity.x + force.x * scale, velocity.y + force.y * scale);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal virtual Vector2 extent { get { return Vector2.zero; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 extent { get { return new Vector2(size.x / 2, size.y / 2); } }
	}

	public struct ContactPoint2D { public Vector2 point; }

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
	}

	public static class Physics2D
	{
		internal static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

		static List<Collider2D> Colliders()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider2D>().Where(c => c.enabled && !c.destroyed).ToList();
		}

		static bool Dynamic(Collider2D c)
		{
			Rigidbody2D body = c.GetComponent<Rigidbody2D>();
			return body != null && !body.isKinematic;
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody2D body in Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList())
			{
				if (!body.isKinematic) body.velocity = new Vector2(body.velocity.x, body.velocity.y - 9.81f * body.gravityScale * dt);
				Vector3 p = body.transform.position;
				body.transform.position = new Vector3(p.x + body.velocity.x * dt, p.y + body.velocity.y * dt, p.z);
			}
			List<Collider2D> all = Colliders();
			var now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					Vector2 pa = a.transform.position, pb = b.transform.position;
					float ox = a.extent.x + b.extent.x - Math.Abs(pa.x - pb.x), oy = a.extent.y + b.extent.y - Math.Abs(pa.y - pb.y);
					if (ox <= 0 || oy <= 0 || a.gameObject == b.gameObject || !(Dynamic(a) || Dynamic(b))) continue;
					var pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					Vector2 point = new Vector2((Math.Max(pa.x - a.extent.x, pb.x - b.extent.x) + Math.Min(pa.x + a.extent.x, pb.x + b.extent.x)) / 2,
						(Math.Max(pa.y - a.extent.y, pb.y - b.extent.y) + Math.Min(pa.y + a.extent.y, pb.y + b.extent.y)) / 2);
					Enter(a, b, point);
					Enter(b, a, point);
					Particles(a, b);
					Particles(b, a);
				}
			touching = now;
		}

		static void Enter(Collider2D self, Collider2D other, Vector2 point)
		{
			if (self.destroyed) return;
			foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				if (self.isTrigger || other.isTrigger) Engine.Call(m, "OnTriggerEnter2D", other);
				else Engine.Call(m, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject, contacts = new[] { new ContactPoint2D { point = point } } });
			}
		}

		/// <summary>An emitter's particles reach the other box only while both boxes are still on.</summary>
		static void Particles(Collider2D self, Collider2D other)
		{
			if (self.destroyed || self.GetComponent<EllipsoidParticleEmitter>() == null) return;
			foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (self.enabled && other.enabled) Engine.Call(m, "OnParticleCollision", other.gameObject);
		}

		/// <summary>As in Unity, a ray that starts inside a box reports that box at its origin, unless this is false.</summary>
		public static bool queriesStartInColliders = true;

		/// <summary>The nearest box the ray enters within distance; a box holding the origin counts as entered at 0.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			var hit = new RaycastHit2D();
			float best = float.MaxValue;
			foreach (Collider2D c in Colliders())
			{
				Vector2 p = c.transform.position, e = c.extent;
				if (!queriesStartInColliders && Math.Abs(origin.x - p.x) < e.x && Math.Abs(origin.y - p.y) < e.y) continue;
				float enter = 0, leave = distance;
				if (!Slab(origin.x, direction.x, p.x - e.x, p.x + e.x, ref enter, ref leave) || !Slab(origin.y, direction.y, p.y - e.y, p.y + e.y, ref enter, ref leave) || enter >= best) continue;
				best = enter;
				hit.collider = c;
				hit.point = new Vector2(origin.x + direction.x * enter, origin.y + direction.y * enter);
			}
			return hit;
		}

		static bool Slab(float o, float d, float min, float max, ref float enter, ref float leave)
		{
			if (d == 0) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			enter = Math.Max(enter, Math.Min(t1, t2));
			leave = Math.Min(leave, Math.Max(t1, t2));
			return enter <= leave;
		}
	}
}
