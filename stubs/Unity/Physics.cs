// Stand-in for the Unity engine (UnityEngine): ray casts and the per-frame overlap step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Ray casts against box colliders; the engine's frame runs Step for velocities and overlaps.</summary>
	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders()
		{
			return Engine.objects.Where(g => g.live).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		/// <summary>The nearest enabled collider the ray meets within maxDistance (slab test); one the ray starts inside is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in Colliders())
			{
				Vector3 lo = c.Center - c.Extents, hi = c.Center + c.Extents;
				float near = float.NegativeInfinity, far = best;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z, v = i == 0 ? d.x : i == 1 ? d.y : d.z;
					float a = i == 0 ? lo.x : i == 1 ? lo.y : lo.z, b = i == 0 ? hi.x : i == 1 ? hi.y : hi.z;
					if (Math.Abs(v) < 1e-9f)
					{
						if (o < a || o > b)
							near = float.PositiveInfinity;
						continue;
					}
					float t1 = (a - o) / v, t2 = (b - o) / v;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far && (near < best || hitInfo.collider == null))
				{
					best = near;
					hitInfo = new RaycastHit { collider = c, point = origin + d * near  };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 d = a.Center - b.Center, e = a.Extents + b.Extents;
			return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y && Math.Abs(d.z) <= e.z;
		}

		internal static void Reset()
		{
			touching.Clear();
		}

		/// <summary>The rigidbody on the collider's object or its nearest parent with one.</summary>
		static Rigidbody Body(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() is Rigidbody r)
					return r;
			return null;
		}

		/// <summary>
		/// Moves rigidbodies by their velocity, then sends the overlap messages of each pair with a rigidbody on
		/// one side (not both on the same one) to both colliders' objects and to their rigidbodies' objects.
		/// </summary>
		internal static void Step()
		{
			foreach (GameObject g in Engine.objects.Where(g => g.live).ToList())
				foreach (Rigidbody r in g.components.OfType<Rigidbody>().ToList())
					r.transform.position += r.velocity * Time.deltaTime;
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (Body(all[i]) != Body(all[j]) && Overlap(all[i], all[j]))
						now.Add((all[i], all[j]));
			foreach ((Collider a, Collider b) in now)
			{
				bool trigger = a.isTrigger || b.isTrigger, old = touching.Contains((a, b));
				if (trigger)
					Both(a, b, old ? "OnTriggerStay" : "OnTriggerEnter", false);
				else if (!old)
					Both(a, b, "OnCollisionEnter", true);
			}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && a && b)
					Both(a, b, "OnTriggerExit", false);
			touching = now;
		}

		static void Both(Collider a, Collider b, string message, bool collision)
		{
			Engine.Send(Receivers(a), message, collision ? new Collision() : b, true, SendMessageOptions.DontRequireReceiver);
			Engine.Send(Receivers(b), message, collision ? new Collision() : a, true, SendMessageOptions.DontRequireReceiver);
		}

		static GameObject[] Receivers(Collider c)
		{
			Rigidbody r = Body(c);
			return r == null || r.gameObject == c.gameObject ? new[] { c.gameObject } : new[] { c.gameObject, r.gameObject };
		}
	}
}
