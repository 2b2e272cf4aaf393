// Stand-in for the Unity engine (UnityEngine): the host's entry that runs the world's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	/// <summary>
	/// The one world of the stand-in engine. Frame runs, in Unity's order: time; Start of scripts not yet
	/// started; Update; coroutines and Invokes; FixedUpdate and the physics step; LateUpdate; coroutines
	/// waiting for the end of the frame; then the objects destroyed during the frame go.
	/// Messages are methods found by name, of any access; an exception in one is logged and the frame goes on.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		internal static bool building, inFrame, atEnd;
		internal static int frameCount;

		/// <summary>A pending Invoke.</summary>
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float due;
		}

		/// <summary>Every GameObject in the scene, active or not (prefab templates are not in it).</summary>
		public static IEnumerable<GameObject> AllObjects { get { return objects.ToArray(); } }

		/// <summary>A fresh world: every object destroyed (OnDisable, OnDestroy), time 0, timeScale 1, caches and the log cleared.</summary>
		public static void Reset()
		{
			for (int pass = 0; pass < 3 && objects.Count > 0; pass++)
				foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToArray())
					Kill(g);
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear();
			doomed.Clear();
			coroutines.Clear();
			invokes.Clear();
			Physics.Reset();
			Resources.Reset();
			PlayerPrefs.Unload();
			Advertisement.Reset();
			Debug.Lines.Clear();
			frameCount = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			building = inFrame = atEnd = false;
		}

		/// <summary>Runs one frame of dt unscaled seconds (game time advances by dt * timeScale).</summary>
		public static void Frame(float dt = 0.02f)
		{
			frameCount++;
			inFrame = true;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Behaviour b in Behaviours())
				if (b is MonoBehaviour m && !m.started && Runs(m))
				{
					m.started = true;
					Call(m, "Start");
				}
			Each("Update");
			WWW.WaitAll();
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.Ready(false))
					c.Step();
			foreach (Invocation i in invokes.ToArray())
				if (Time.time >= i.due - 0.0001f && invokes.Contains(i))
				{
					invokes.Remove(i);
					if (Find(i.owner.GetType(), i.method, null, false) == null)
						Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
					else
						Call(i.owner, i.method);
				}
			Each("FixedUpdate");
			Physics.Step();
			Each("LateUpdate");
			atEnd = true;
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.Ready(true))
					c.Step();
			atEnd = false;
			while (doomed.Count > 0)
			{
				Object o = doomed[0];
				doomed.RemoveAt(0);
				Kill(o);
			}
			inFrame = false;
		}

		/// <summary>Sends OnApplicationQuit to every live script, as quitting the application does.</summary>
		public static void Quit()
		{
			foreach (Behaviour b in Behaviours())
				Call(b, "OnApplicationQuit");
		}

		/// <summary>Sends OnMouseDown to the object, as a click on its collider would.</summary>
		public static void MouseDown(GameObject target)
		{
			Send(new[] { target }, "OnMouseDown", null, false, SendMessageOptions.DontRequireReceiver);
		}

		static List<Behaviour> Behaviours()
		{
			return objects.Where(g => g.live).SelectMany(g => g.components.OfType<Behaviour>()).ToList();
		}

		static bool Runs(Behaviour b)
		{
			return b.enabled && !b.destroyed && b.gameObject.live;
		}

		static void Each(string message)
		{
			foreach (Behaviour b in Behaviours())
				if (Runs(b) && (!(b is MonoBehaviour m) || m.started))
					Call(b, message);
		}

		/// <summary>The method of that name (0 or 1 parameters, any access) best fitting the argument.</summary>
		internal static MethodInfo Find(Type type, string name, object arg, bool hasArg)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo[] all))
			{
				List<MethodInfo> found = new List<MethodInfo>();
				for (Type t = type; t != null; t = t.BaseType)
					found.AddRange(t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters));
				methods[(type, name)] = all = found.ToArray();
			}
			MethodInfo one = all.FirstOrDefault(m => m.GetParameters().Length == 1 && (arg == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)));
			MethodInfo none = all.FirstOrDefault(m => m.GetParameters().Length == 0);
			return (hasArg ? one ?? none : none ?? one) ?? all.FirstOrDefault();
		}

		/// <summary>Calls the method by name with the argument (or its default), logging an exception it throws.</summary>
		internal static object Call(object target, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo m = Find(target.GetType(), name, arg, hasArg);
			if (m == null)
				return null;
			ParameterInfo[] ps = m.GetParameters();
			try
			{
				return m.Invoke(target, ps.Length == 0 ? null : new[] { Arg(arg, ps[0].ParameterType) });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		static object Arg(object arg, Type type)
		{
			if (arg == null || type.IsInstanceOfType(arg))
				return arg == null && type.IsValueType ? Activator.CreateInstance(type) : arg;
			try
			{
				return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				return arg;
			}
		}

		/// <summary>SendMessage: to every component of each active object that has the method.</summary>
		internal static void Send(IEnumerable<GameObject> targets, string name, object arg, bool hasArg, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject g in targets)
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (Find(c.GetType(), name, arg, hasArg) != null)
						{
							received = true;
							Call(c, name, arg, hasArg);
						}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		/// <summary>Awake once, then OnEnable if enabled and live: for a component whose object became live.</summary>
		internal static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.live)
				Call(c, "OnEnable");
		}

		/// <summary>OnDisable and the end of its coroutines: for a component whose object stops being live.</summary>
		static void Sleep(Component c)
		{
			if (c is Behaviour b && b.enabled && c.awoken)
				Call(c, "OnDisable");
			foreach (Coroutine k in coroutines.ToArray())
				if (k.owner == (object)c)
					k.Finish();
		}

		/// <summary>Makes a change to the object (activity, parent) and tells the components of every object whose liveness changed.</summary>
		internal static void Change(GameObject g, System.Action change)
		{
			List<GameObject> all = g.Subtree();
			bool[] was = all.Select(o => o.live).ToArray();
			change();
			for (int i = 0; i < all.Count; i++)
				if (all[i].live != was[i])
					foreach (Component c in all[i].components.ToArray())
						if (was[i])
							Sleep(c);
						else
							Wake(c);
		}

		/// <summary>Destroys at once: a GameObject with its children (OnDisable, then OnDestroy), one component, or an asset.</summary>
		internal static void Kill(Object o)
		{
			if (!o)
				return;
			if (o is GameObject g)
			{
				List<GameObject> all = g.Subtree();
				foreach (GameObject x in all)
					if (x.live)
						foreach (Component c in x.components.ToArray())
							Sleep(c);
				foreach (GameObject x in all)
				{
					foreach (Component c in x.components.ToArray())
						Gone(c);
					x.destroyed = true;
					objects.Remove(x);
				}
				g.transform.Detach();
			}
			else if (o is Component c)
			{
				if (c.gameObject.live)
					Sleep(c);
				Gone(c);
				c.gameObject.components.Remove(c);
			}
		}

		static void Gone(Component c)
		{
			if (c.awoken && !(c is Transform))
				Call(c, "OnDestroy");
			c.destroyed = true;
			invokes.RemoveAll(i => i.owner == (object)c);
		}

		/// <summary>
		/// Instantiate: copies the object's whole hierarchy with every component's fields. References to objects
		/// and components inside the copied hierarchy (also in lists and arrays) point at the copies; materials are
		/// copied; other collections stay the new component's own; events are not copied; other references are kept.
		/// </summary>
		internal static Object Clone(Object original)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			building = true;
			GameObject root;
			try
			{
				root = Copy(src, null, map);
			}
			finally
			{
				building = false;
			}
			foreach (KeyValuePair<object, object> pair in map.ToArray())
				if (pair.Key is Component from && !(from is Transform))
				{
					for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
							f.SetValue(pair.Value, Dup(f.GetValue(from), f.GetValue(pair.Value), map));
					if (from is Behaviour b)
						((Behaviour)pair.Value).on = b.on;
				}
			root.name = src.name + "(Clone)";
			List<GameObject> made = root.Subtree();
			foreach (GameObject g in made)
			{
				g.inScene = true;
				objects.Add(g);
			}
			foreach (GameObject g in made)
				if (g.live)
					foreach (Component c in g.components.ToArray())
						Wake(c);
			return (Object)map[original];
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(src.name) { layer = src.layer, tag = src.tag };
			g.active = src.activeSelf;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = parent == null ? src.transform.position : src.transform.localPosition;
			g.transform.localRotation = parent == null ? src.transform.rotation : src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			g.transform.SetParent(parent, false);
			foreach (Component c in src.components)
				if (!(c is Transform))
					map[c] = g.Attach(c.GetType());
			foreach (Transform t in src.transform.children)
				Copy(t.gameObject, g.transform, map);
			return g;
		}

		static object Dup(object v, object fresh, Dictionary<object, object> map)
		{
			if (v == null || v is string)
				return v;
			if (map.TryGetValue(v, out object to))
				return to;
			if (v is Material m)
				return new Material(m);
			if (v is Delegate)
				return fresh;
			if (v is Array a && a.Rank == 1)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++)
					n.SetValue(Dup(a.GetValue(i), null, map), i);
				return n;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l)
					n.Add(Dup(x, null, map));
				return n;
			}
			return v is IEnumerable && fresh != null ? fresh : v;
		}
	}
}
