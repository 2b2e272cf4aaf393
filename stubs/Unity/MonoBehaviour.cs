// Stand-in for the Unity engine (UnityEngine): script components with coroutines and timed calls.
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// Base of the game's scripts. Coroutines stop when the object goes inactive or is destroyed;
	/// Invokes run on scaled game time until cancelled or the script is destroyed.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);
		}

		/// <summary>Runs the routine to its first yield now; then each frame as its yields allow.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Start(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return Start(Engine.Call(this, methodName) as IEnumerator, methodName);
		}

		Coroutine Start(IEnumerator routine, string methodName)
		{
			if (routine == null)
				return null;
			if (!gameObject.live)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = this, routine = routine, method = methodName };
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		/// <summary>Stops the coroutines this script started by that name.</summary>
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines.ToArray())
				if (c.owner == (object)this && c.method == methodName)
					c.Finish();
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.coroutines.ToArray())
				if (c.owner == (object)this)
					c.Finish();
		}
	}
}
