// Stand-in for the Unity engine (UnityEngine): colliders and rigidbodies for the plain physics step.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A collider: enabled ones on live objects overlap each other and are hit by rays. Triggers send
	/// OnTriggerEnter/Stay/Exit; two solid colliders that begin to overlap send OnCollisionEnter.
	/// </summary>
	public abstract class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		internal abstract Vector3 Center { get; }
		internal abstract Vector3 Extents { get; }
	}

	/// <summary>An axis-aligned box: center and size in the object's space, scaled by its world scale.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override Vector3 Center { get { return transform.TransformPoint(center); } }

		internal override Vector3 Extents
		{
			get
			{
				Vector3 e = Vector3.Scale(transform.lossyScale, size) / 2;
				return new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z));
			}
		}
	}

	/// <summary>A body whose velocity moves its object each frame (no gravity, no forces).</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 worldCenterOfMass { get { return transform.position; } }
	}

	/// <summary>What OnCollisionEnter gets: the other collider.</summary>
	public class Collision
	{
	}

	/// <summary>Where a ray hit a collider.</summary>
	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}
}
