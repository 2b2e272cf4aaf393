// Stand-in for the Unity engine (UnityEngine): float maths helpers.
using System;

namespace UnityEngine
{
	/// <summary>Unity's maths helpers, in float.</summary>
	public static class Mathf
	{
		public static int Abs(int v) { return Math.Abs(v); }
		public static float Abs(float v) { return Math.Abs(v); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		/// <summary>
		/// Gives NaN if either argument is NaN; Unity's Max, a &gt; b ? a : b, gives b.
		/// </summary>
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0, 1); }
		public static float Floor(float v) { return (float)Math.Floor(v); }
		public static int CeilToInt(float v) { return (int)Math.Ceiling(v); }
	}
}
