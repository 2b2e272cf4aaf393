// Stand-in for the Unity engine (UnityEngine): sound clips and sources (silent).
namespace UnityEngine
{
	/// <summary>A silent clip of some length in seconds.</summary>
	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	/// <summary>Plays its clip silently: isPlaying for the clip's length of game time.</summary>
	public class AudioSource : Behaviour
	{
		float left;

		public AudioClip clip { get; set; }
		public bool isPlaying { get { return left > 0; } }

		public void Play()
		{
			left = clip == null ? 0 : clip.length;
		}

		public void Stop()
		{
			left = 0;
		}

		void Update()
		{
			left -= Time.deltaTime;
		}
	}
}
