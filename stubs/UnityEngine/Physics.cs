// Engine stand-in: plain physics. Colliders are axis-aligned boxes; a ray finds the nearest one;
// a character controller moves but does not sink through what is under it; Host sends the contact
// messages. No forces, no rotation of boxes. Not the engine itself; see README.md.
using System;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 min, max;

		internal bool Intersects(Bounds o)
		{
			return min.x < o.max.x && max.x > o.min.x && min.y < o.max.y && max.y > o.min.y && min.z < o.max.z && max.z > o.min.z;
		}

		internal bool Contains(Vector3 p)
		{
			return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		public Bounds bounds
		{
			get
			{
				Vector3 c = transform.position + center, h = size / 2f;
				return new Bounds { min = c - h, max = c + h };
			}
		}
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider
	{
		/// <summary>The greatest height that the controller climbs onto.</summary>
		public float stepOffset = 0.3f;

		/// <summary>Moves the transform by the motion, stopping on the top of any collider under it.</summary>
		public void Move(Vector3 motion)
		{
			Bounds from = bounds;
			Vector3 to = transform.position + motion;
			float bottom = to.y + center.y - size.y / 2f;
			foreach (Collider col in Host.Colliders())
			{
				if (col.gameObject == gameObject || col.isTrigger) continue;
				Bounds b = col.bounds;
				if (to.x <= b.min.x || to.x >= b.max.x || to.z <= b.min.z || to.z >= b.max.z) continue;
				if (b.max.y <= from.min.y + stepOffset && b.max.y > bottom)
				{
					to.y += b.max.y - bottom;
					bottom = b.max.y;
				}
			}
			transform.position = to;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collision
	{
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		internal Collision(Collider other) { collider = other; }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider that the ray meets, leaving out those it starts inside.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (Collider col in Host.Colliders())
			{
				Bounds b = col.bounds;
				if (b.Contains(origin)) continue;
				float t;
				if (Enter(origin, direction, b, out t) && t <= best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = col, distance = t, point = origin + direction * t };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Enter(Vector3 o, Vector3 d, Bounds b, out float t)
		{
			float near = 0f, far = float.PositiveInfinity;
			t = 0f;
			if (!Slab(o.x, d.x, b.min.x, b.max.x, ref near, ref far)) return false;
			if (!Slab(o.y, d.y, b.min.y, b.max.y, ref near, ref far)) return false;
			if (!Slab(o.z, d.z, b.min.z, b.max.z, ref near, ref far)) return false;
			t = near;
			return true;
		}

		static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
			near = Math.Max(near, t1);
			far = Math.Min(far, t2);
			return near <= far;
		}
	}
}
