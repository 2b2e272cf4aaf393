// Stand-in for the Unity engine (UnityEngine): position, rotation, scale and the object hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Local position, rotation and scale in a parent's space; enumerating it gives the children.
	/// Setting the parent keeps the world position, rotation and scale, as in Unity.
	/// </summary>
	public sealed class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return up; }
			set { SetParent(value); }
		}

		public void SetParent(Transform value, bool worldPositionStays = true)
		{
			if (value == up)
				return;
			Vector3 p = position, s = lossyScale;
			Quaternion r = rotation;
			Engine.Change(gameObject, () =>
			{
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
			});
			if (!worldPositionStays)
				return;
			position = p;
			rotation = r;
			Vector3 ps = up == null ? Vector3.one : up.lossyScale;
			localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
		}

		static float Div(float a, float b)
		{
			return b == 0 ? a : a / b;
		}

		internal void Detach()
		{
			up?.children.Remove(this);
			up = null;
		}

		public Transform root { get { return up == null ? this : up.root; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>The child of that name or "a/b" path, active or not.</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = up == null ? Vector3.one : up.lossyScale;
				// Multiplies the ancestors' local scales component by component and ignores their
				// rotations, unlike Unity, whose lossyScale accounts for non-uniform scale under
				// rotated parents.
				return Vector3.Scale(s, localScale);
			}
		}

		public Vector3 position
		{
			get { return up == null ? localPosition : up.TransformPoint(localPosition); }
			set { localPosition = up == null ? value : up.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			return position + rotation * Vector3.Scale(lossyScale, p);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}
	}
}
