// Stand-in for the Unity engine (UnityEngine): the base of everything the engine owns.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Base of engine objects. A destroyed object compares equal to null and converts to false, as in Unity.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Dead(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !Dead(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return o == null ? destroyed : o is Object b && this == b;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		/// <summary>Destroys at the end of the frame: a GameObject with its children, or one component.</summary>
		public static void Destroy(Object obj)
		{
			if (obj)
				Engine.doomed.Add(obj);
		}

		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
		{
			Engine.Kill(obj);
		}

		/// <summary>A deep copy of a GameObject.</summary>
		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in Engine.objects)
				if (g.live)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType(c))
							return c;
			return null;
		}

		/// <summary>Nothing to do: there is one scene and it is never unloaded.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}
}
