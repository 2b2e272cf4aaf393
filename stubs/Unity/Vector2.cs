// Stand-in for the Unity engine (UnityEngine): 2D vectors (screen points).
namespace UnityEngine
{
	/// <summary>A 2D point; converts to and from Vector3 (z = 0).</summary>
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}
}
