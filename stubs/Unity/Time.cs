// Stand-in for the Unity engine (UnityEngine): game time, advanced by Engine.Frame.
namespace UnityEngine
{
	/// <summary>Game time: time and deltaTime are scaled by timeScale; realtimeSinceStartup counts unscaled frame time.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float realtimeSinceStartup { get; internal set; }
	}
}
