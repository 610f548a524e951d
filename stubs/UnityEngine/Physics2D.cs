// Stand-in for Unity's 2D physics: bodies fall and land on solid boxes, overlapping boxes send contact
// messages, and the queries test axis-aligned boxes. No solver: nothing pushes anything sideways.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Rigidbody2D only holds values. Physics2D.Step moves every active body that is not kinematic,
	/// then checks each pair of live boxes where at least one has a body. It keeps the touching
	/// pairs, so enter messages go out only when a pair first touches.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1, mass = 1;

		public void AddForce(Vector2 force) => velocity += force / mass * Engine.Step;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		internal Vector2 Min => Center - Half;
		internal Vector2 Max => Center + Half;

		/// <summary>
		/// The box's centre and size follow the scale but not the rotation, so boxes stay
		/// axis-aligned, unlike Unity's rotated colliders.
		/// </summary>
		Vector2 Center
		{
			get
			{
				BoxCollider2D box = (BoxCollider2D)this;
				return (Vector2)transform.position + new Vector2(box.offset.x * Math.Abs(transform.localScale.x), box.offset.y * Math.Abs(transform.localScale.y));
			}
		}

		Vector2 Half
		{
			get
			{
				BoxCollider2D box = (BoxCollider2D)this;
				return new Vector2(box.size.x * Math.Abs(transform.localScale.x), box.size.y * Math.Abs(transform.localScale.y)) / 2;
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1), offset;
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public struct RaycastHit2D
	{
		/// <summary>
		/// Only the collider is filled in. Unity's hit also carries the point, normal, distance and
		/// fraction.
		/// </summary>
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public struct Ray2D
	{
		public Vector2 origin, direction;

		public Ray2D(Vector2 origin, Vector2 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };

		public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);

		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Ground" };
	}

	public static class Physics2D
	{
		const float Touch = 0.01f;
		static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreLayerCollision(int layer1, int layer2) => ignored.Add((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) => Live(layerMask).FirstOrDefault(c =>
		{
			Vector2 nearest = new Vector2(Math.Clamp(point.x, c.Min.x, c.Max.x), Math.Clamp(point.y, c.Min.y, c.Max.y));
			return (nearest - point).magnitude <= radius;
		});

		public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB, int layerMask)
		{
			Vector2 min = new Vector2(Math.Min(pointA.x, pointB.x), Math.Min(pointA.y, pointB.y));
			Vector2 max = new Vector2(Math.Max(pointA.x, pointB.x), Math.Max(pointA.y, pointB.y));
			return Live(layerMask).Where(c => Overlap(min, max, c.Min, c.Max, 0)).ToArray();
		}

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) => Cast(start, end - start, layerMask);

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) => Cast(origin, direction.normalized * distance, layerMask);

		/// <summary>The nearest box that the segment from origin to origin + path crosses.</summary>
		static RaycastHit2D Cast(Vector2 origin, Vector2 path, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float best = float.MaxValue;
			foreach (Collider2D c in Live(layerMask))
			{
				float enter = 0, exit = 1;
				if (Slab(origin.x, path.x, c.Min.x, c.Max.x, ref enter, ref exit) && Slab(origin.y, path.y, c.Min.y, c.Max.y, ref enter, ref exit) && enter < best)
				{
					best = enter;
					hit.collider = c;
				}
			}
			return hit;
		}

		static bool Slab(float from, float d, float min, float max, ref float enter, ref float exit)
		{
			if (Math.Abs(d) < 1e-6f)
				return from >= min && from <= max;
			float t1 = (min - from) / d, t2 = (max - from) / d;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}

		static bool Overlap(Vector2 minA, Vector2 maxA, Vector2 minB, Vector2 maxB, float slack) =>
			minA.x <= maxB.x + slack && minB.x <= maxA.x + slack && minA.y <= maxB.y + slack && minB.y <= maxA.y + slack;

		static bool Ignored(Collider2D a, Collider2D b) => ignored.Contains((Math.Min(a.gameObject.layer, b.gameObject.layer), Math.Max(a.gameObject.layer, b.gameObject.layer)));

		static IEnumerable<Collider2D> Live(int layerMask) => Engine.objects.Where(g => g.activeInHierarchy && (layerMask >> g.layer & 1) != 0)
			.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled);

		internal static void Forget() => contacts.Clear();

		/// <summary>One fixed step: gravity and motion, landing on solid boxes, then the contact messages.</summary>
		internal static void Step()
		{
			List<Collider2D> all = Live(~0).ToList();
			foreach (Rigidbody2D body in Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null && !b.isKinematic).ToList())
			{
				body.velocity.y -= 9.81f * body.gravityScale * Engine.Step;
				Collider2D box = all.FirstOrDefault(c => c.gameObject == body.gameObject && !c.isTrigger);
				float bottom = box == null ? 0 : box.Min.y;
				body.transform.position += (Vector3)(body.velocity * Engine.Step);
				if (box == null || body.velocity.y > 0)
					continue;
				foreach (Collider2D solid in all.Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null && !Ignored(c, box)))
				{
					if (bottom >= solid.Max.y - Touch && box.Min.y < solid.Max.y && box.Min.x < solid.Max.x && solid.Min.x < box.Max.x)
					{
						body.transform.position += new Vector3(0, solid.Max.y - box.Min.y, 0);
						body.velocity.y = 0;
					}
				}
			}

			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null || Ignored(a, b) || !Overlap(a.Min, a.Max, b.Min, b.Max, Touch))
						continue;
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger;
					// Solid contacts send only OnCollisionEnter2D, and no pair sends an exit
					// message. Unity also sends OnCollisionStay2D and the Exit messages.
					if (!contacts.Contains((a, b)))
					{
						Send(a, b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
						Send(b, a, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
					}
					else if (trigger)
					{
						Send(a, b, "OnTriggerStay2D");
						Send(b, a, "OnTriggerStay2D");
					}
				}
			}
			contacts = now;
		}

		static void Send(Collider2D to, Collider2D other, string message)
		{
			if (to.gameObject.activeInHierarchy)
				to.gameObject.SendMessage(message, message.StartsWith("OnCollision") ? new Collision2D { collider = other } : other);
		}
	}
}
