// Stand-in for the Unity engine (UnityEngine): the legacy particle system (nothing is drawn).
namespace UnityEngine
{
	/// <summary>Legacy particle emitter: emit switches emission on and off.</summary>
	public class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
	}

	/// <summary>Legacy particle animator.</summary>
	public class ParticleAnimator : Component
	{
		public bool doesAnimateColor { get; set; }
	}

	/// <summary>Legacy particle renderer with its texture sheet tiles.</summary>
	public class ParticleRenderer : Renderer
	{
		public int uvAnimationXTile { get; set; } = 1;
		public int uvAnimationYTile { get; set; } = 1;
	}
}
