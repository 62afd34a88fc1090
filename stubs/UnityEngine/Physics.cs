// Stand-in for the Unity engine, written for headless runs: boxes, bodies, contacts and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// Moved by Physics each frame; needs a collider on its object.
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public bool useGravity { get; set; } = true;
	}

	// An axis-aligned box of size centred at transform.position + center (rotation and scale ignored).
	public class Collider : Component
	{
		public bool isTrigger { get; set; }
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);

		internal Vector3 Mid => transform.position + center;
		internal bool Live => !destroyed && gameObject.activeInHierarchy;
	}

	public class BoxCollider : Collider
	{
	}

	// What OnCollisionEnter receives: the other object.
	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
	}

	// A bit set of layers.
	public struct LayerMask
	{
		int m_bits;

		public static implicit operator int(LayerMask mask) => mask.m_bits;
		public static implicit operator LayerMask(int bits) => new LayerMask { m_bits = bits };
	}

	public static class Physics
	{
		const float Step = 0.005f, Touch = 0.01f, Bounce = 0.6f, RestSpeed = 1f, Gravity = -9.81f;
		// Collider pairs (by id) touching after the last substep.
		static HashSet<(int, int)> s_contacts = new HashSet<(int, int)>();

		internal static void ClearContacts() => s_contacts.Clear();

		internal static void Simulate(float dt)
		{
			if (dt <= 0)
				return;
			int n = Math.Max(1, (int)Math.Ceiling(dt / Step - 1e-4));
			for (int i = 0; i < n; i++)
				Substep(dt / n);
		}

		static void Substep(float h)
		{
			var touching = new HashSet<(int, int)>();
			var colliders = Engine.comps.OfType<Collider>().ToList();
			foreach (var body in Engine.comps.OfType<Rigidbody>().ToList())
			{
				Collider bc = body.GetComponent<Collider>();
				if (body.destroyed || bc is null || !bc.Live)
					continue;
				Vector3 v = body.velocity;
				if (body.useGravity)
					v.y += Gravity * h;
				body.transform.position += v * h;
				body.velocity = v;
				foreach (var o in colliders)
				{
					if (!bc.Live || !o.Live || ReferenceEquals(o.gameObject, body.gameObject))
						continue;
					// Penetration on each axis; all above -Touch means the boxes touch.
					Vector3 d = bc.Mid - o.Mid, half = (bc.size + o.size) * 0.5f;
					int axis = -1;
					float least = float.MaxValue;
					for (int i = 0; i < 3 && least >= -Touch; i++)
					{
						float pen = Math.Abs(half[i]) - Math.Abs(d[i]);
						if (pen < least)
						{
							least = pen;
							axis = i;
						}
					}
					if (least < -Touch)
						continue;
					if (!bc.isTrigger && !o.isTrigger && least > 0)
						PushOut(body, axis, d[axis] >= 0 ? 1 : -1, least);
					var key = bc.id < o.id ? (bc.id, o.id) : (o.id, bc.id);
					if (touching.Add(key) && !s_contacts.Contains(key))
						Begin(bc, o);
				}
			}
			s_contacts = touching;
		}

		// Out along the axis of least penetration; speed into the surface bounces back, or stops if slow.
		static void PushOut(Rigidbody body, int axis, float sign, float depth)
		{
			Vector3 p = body.transform.position, v = body.velocity;
			p[axis] += sign * depth;
			if (v[axis] * sign < 0)
			{
				float r = -v[axis] * Bounce;
				v[axis] = Math.Abs(r) < RestSpeed ? 0 : r;
			}
			body.transform.position = p;
			body.velocity = v;
		}

		static void Begin(Collider a, Collider b)
		{
			if (a.isTrigger || b.isTrigger)
			{
				Engine.SendAll(a.gameObject, "OnTriggerEnter", b);
				Engine.SendAll(b.gameObject, "OnTriggerEnter", a);
			}
			else
			{
				Engine.SendAll(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
				Engine.SendAll(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
			}
		}

		// Nearest active non-trigger box on the mask (-1 = all) within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			bool found = false;
			float best = maxDistance;
			Vector3 o = ray.origin, d = ray.direction.normalized;
			foreach (var c in Engine.comps.OfType<Collider>())
			{
				if (!c.Live || c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				// Slab test: the ray enters on the axis whose near plane comes last.
				float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity, sign = 0;
				int axis = -1;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float lo = c.Mid[i] - Math.Abs(c.size[i]) / 2, hi = c.Mid[i] + Math.Abs(c.size[i]) / 2;
					if (Math.Abs(d[i]) < 1e-8f)
					{
						miss = o[i] < lo || o[i] > hi;
						continue;
					}
					float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
					if (Math.Min(t1, t2) > tMin)
					{
						tMin = Math.Min(t1, t2);
						axis = i;
						sign = d[i] > 0 ? -1 : 1;
					}
					tMax = Math.Min(tMax, Math.Max(t1, t2));
				}
				if (miss || axis < 0 || tMin > tMax || tMin < 0 || tMin > best)
					continue;
				best = tMin;
				found = true;
				Vector3 normal = Vector3.zero;
				normal[axis] = sign;
				hitInfo = new RaycastHit { point = o + d * tMin, normal = normal };
			}
			return found;
		}
	}
}
