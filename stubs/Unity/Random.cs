// Stand-in for the Unity engine (UnityEngine): random numbers.
namespace UnityEngine
{
	/// <summary>Unity's random numbers: float ranges include max, int ranges exclude it.</summary>
	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)rng.NextDouble();
		}

		public static int Range(int min, int max)
		{
			return max <= min ? min : rng.Next(min, max);
		}
	}
}
