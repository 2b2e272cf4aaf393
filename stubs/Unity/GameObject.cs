// Stand-in for the Unity engine (UnityEngine): scene objects with components, activity and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A scene object: a Transform plus components. Prefab templates are GameObjects outside the scene.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		internal bool active = true;

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public int layer { get; set; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return active; } }

		/// <summary>Active itself and all its parents (prefab templates included).</summary>
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>In the scene, not destroyed and active in the hierarchy: what gets the engine's messages.</summary>
		internal bool live { get { return inScene && !destroyed && activeInHierarchy; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (!Engine.building)
			{
				inScene = true;
				Engine.objects.Add(this);
			}
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value)
		{
			Engine.Change(this, () => active = value);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds a component: Awake, then OnEnable, at once if the object is live, else on its activation.</summary>
		public Component AddComponent(Type type)
		{
			Component c = Attach(type);
			if (live)
				Engine.Wake(c);
			return c;
		}

		internal Component Attach(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>This object's and its descendants' components; those on inactive objects only if asked.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Subtree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		/// <summary>This object and all its descendants, parents first.</summary>
		internal List<GameObject> Subtree()
		{
			List<GameObject> all = new List<GameObject> { this };
			for (int i = 0; i < all.Count; i++)
				foreach (Transform t in all[i].transform.children)
					all.Add(t.gameObject);
			return all;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Engine.Send(new[] { this }, methodName, value, value != null, options);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Engine.Send(new[] { this }, methodName, null, false, options);
		}

		/// <summary>Sends to this object and each of its parents.</summary>
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			List<GameObject> up = new List<GameObject>();
			for (Transform t = transform; t != null; t = t.parent)
				up.Add(t.gameObject);
			Engine.Send(up, methodName, value, value != null, options);
		}

		/// <summary>The active object of that name, or at that "a/b/c" path ("/a" = a root).</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			return Engine.objects.FirstOrDefault(g => g.live && Matches(g.transform, parts));
		}

		static bool Matches(Transform t, string[] parts)
		{
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if (t == null || t.name != parts[i])
					return false;
				t = t.parent;
			}
			return true;
		}
	}
}
