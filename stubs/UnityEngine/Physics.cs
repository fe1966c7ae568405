// The engine's stand-in: axis-aligned box colliders, rays and collisions; no rigid bodies, no gravity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>A box of the given size centred on its object, axis-aligned.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>How far along the ray it enters the box; -1 when it misses or starts inside.</summary>
		internal float Enter(Ray ray)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			Vector3 centre = transform.position;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i] - centre[i], d = ray.direction[i], half = size[i] / 2;
				if (d == 0)
				{
					if (o < -half || o > half)
						return -1;
					continue;
				}
				float t1 = (-half - o) / d, t2 = (half - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}

		internal bool Overlaps(BoxCollider other)
		{
			for (int i = 0; i < 3; i++)
				if (Math.Abs(transform.position[i] - other.transform.position[i]) >= (size[i] + other.size[i]) / 2)
					return false;
			return true;
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest enabled collider of a live object that the ray enters within reach.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			Ray ray = new Ray(origin, direction);
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (BoxCollider c in Engine.Colliders())
			{
				float distance = c.Enter(ray);
				if (distance > 0 && distance <= nearest)
				{
					nearest = distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}
	}
}
