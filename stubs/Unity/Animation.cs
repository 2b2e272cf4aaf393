// Stand-in for the Unity engine (UnityEngine): named animation clips played for their length.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>
	/// Plays named clips: a clip is playing until its length has passed at its speed. Clip lengths come from
	/// AddClip or the <see cref="clips"/> entries ("Name" or "Name:seconds"); unknown clips last 1 s.
	/// </summary>
	public class Animation : Behaviour
	{
		/// <summary>Clip entries as a prefab gives them: "OpenDoor" or "OpenDoor:1.5".</summary>
		public List<string> clips = new List<string>();
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s))
				{
					s = states[name] = new AnimationState { length = 1 };
					foreach (string c in clips)
						if (c == name || c.StartsWith(name + ":"))
							s.length = c == name ? 1 : float.Parse(c.Substring(name.Length + 1), CultureInfo.InvariantCulture);
				}
				return s;
			}
		}

		/// <summary>Starts the clip from its beginning and stops the others.</summary>
		public void Play(string name)
		{
			foreach (AnimationState s in states.Values)
				s.playing = false;
			AnimationState a = this[name];
			a.time = 0;
			a.playing = true;
		}

		public bool IsPlaying(string name)
		{
			return states.TryGetValue(name, out AnimationState s) && s.playing;
		}

		void Update()
		{
			foreach (AnimationState s in states.Values)
				if (s.playing)
				{
					s.time += Time.deltaTime * s.speed;
					s.playing = s.time < s.length && s.time >= 0;
				}
		}
	}

	/// <summary>One clip's play state: its speed, and its length in seconds.</summary>
	public class AnimationState
	{
		internal bool playing;

		public float speed { get; set; } = 1;
		internal float time;
		public float length { get; internal set; }
	}
}
