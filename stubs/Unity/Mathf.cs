// Stand-in for the Unity engine (UnityEngine): float maths helpers.
using System;

namespace UnityEngine
{
	/// <summary>Unity's maths helpers, in float.</summary>
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180;
		public const float Rad2Deg = 180 / PI;

		public static int Abs(int v) { return Math.Abs(v); }
		public static float Abs(float v) { return Math.Abs(v); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0, 1); }
		public static float Floor(float v) { return (float)Math.Floor(v); }
		public static int FloorToInt(float v) { return (int)Math.Floor(v); }
		public static float Ceil(float v) { return (float)Math.Ceiling(v); }
		public static int CeilToInt(float v) { return (int)Math.Ceiling(v); }
		public static float Round(float v) { return (float)Math.Round(v); }
		public static int RoundToInt(float v) { return (int)Math.Round(v); }
		public static float Sqrt(float v) { return (float)Math.Sqrt(v); }
		public static float Sin(float v) { return (float)Math.Sin(v); }
		public static float Cos(float v) { return (float)Math.Cos(v); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static bool Approximately(float a, float b) { return Math.Abs(a - b) < 1e-5f * Math.Max(1, Math.Max(Math.Abs(a), Math.Abs(b))); }
	}
}
