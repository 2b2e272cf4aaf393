// Stand-in for the Unity engine (UnityEngine): coroutines and what they yield.
using System;
using System.Collections;

namespace UnityEngine
{
	/// <summary>Base of the engine's yield instructions.</summary>
	public class YieldInstruction
	{
	}

	/// <summary>Resumes a coroutine once that many seconds of scaled game time passed.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>Resumes a coroutine after the frame's LateUpdate.</summary>
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>
	/// A running routine: what it waits for (null = next frame, WaitForSeconds, WaitForEndOfFrame, a WWW, another
	/// coroutine or IEnumerator, which runs to its end first) and when it was yielded.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal object wait;
		internal int frame;
		internal float until;
		internal bool done;

		/// <summary>Runs the routine to its next yield, or to its end.</summary>
		internal void Step()
		{
			while (!done)
			{
				try
				{
					if (!routine.MoveNext())
						break;
					wait = routine.Current;
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					break;
				}
				if (done)
					return;
				frame = Engine.frameCount + (wait is WaitForEndOfFrame && (!Engine.inFrame || Engine.atEnd) ? 1 : 0);
				if (wait is WaitForSeconds w)
					until = Time.time + w.seconds - 0.0001f;
				return;
			}
			Finish();
		}

		/// <summary>Whether the wait is over, in the frame's coroutine phase or (end) after LateUpdate.</summary>
		internal bool Ready(bool end)
		{
			if (wait is WaitForEndOfFrame)
				return end && Engine.frameCount >= frame;
			if (end)
				return false;
			if (wait is WWW www)
				return www.isDone;
			return Engine.frameCount > frame && (!(wait is WaitForSeconds) || Time.time >= until);
		}

		/// <summary>Ends the coroutine; those waiting for it go on at once.</summary>
		internal void Finish()
		{
			if (done)
				return;
			done = true;
			Engine.coroutines.Remove(this);
		}
	}
}
