// Stand-in for the Unity engine (UnityEngine): components and behaviours.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A part of a GameObject; its lookups and messages go to that object.
	/// </summary>
	public class Component : Object
	{
		internal bool awoken;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}

	}

	/// <summary>
	/// A component that can be switched on and off; only enabled ones get Start and Update.
	/// </summary>
	public class Behaviour : Component
	{
		internal bool on = true;

		/// <summary>Sends OnEnable/OnDisable when the change matters (the object is live).</summary>
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (gameObject != null && gameObject.live && awoken)
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}
}
