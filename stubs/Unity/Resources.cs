// Stand-in for the Unity engine (UnityEngine): assets loaded from the Resources folder (JSON prefabs, text, placeholders).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	/// <summary>A text file's contents.</summary>
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>
	/// Loads &lt;AppContext.BaseDirectory&gt;/Resources/&lt;path&gt;: a prefab from &lt;path&gt;.json as an inactive
	/// template GameObject outside the scene, a TextAsset from .json or .txt, and for other asset types a blank
	/// placeholder named after the path (an AudioClip's length from {"length":N} in &lt;path&gt;.json, else 10 s).
	/// Loaded assets are kept per path until Engine.Reset.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

		internal static void Reset()
		{
			cache.Clear();
		}

		public static Object Load(string path)
		{
			// Without a type this stub loads only a prefab (a GameObject), unlike Unity, whose
			// Resources.Load(path) returns an asset of any type found at the path.
			return Load(path, typeof(GameObject));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type type)
		{
			if (cache.TryGetValue((path, type), out Object o) && o)
				return o;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string json = File.Exists(file + ".json") ? File.ReadAllText(file + ".json") : null;
			if (type == typeof(TextAsset))
				o = json == null ? null : new TextAsset { name = Path.GetFileName(path), text = json };
			else if (type.IsAssignableFrom(typeof(GameObject)))
				o = json == null ? null : Prefab(json, Path.GetFileName(path));
			else if (type != typeof(AudioClip) || json != null)
			{
				// For any type other than TextAsset, a GameObject type or AudioClip, this stub
				// makes and caches a blank instance even when no file exists at the path, so Load
				// gives no null for those, unlike Unity, which returns null when no asset is at
				// the path.
				o = (Object)Activator.CreateInstance(type, true);
				o.name = path;
				if (o is AudioClip clip && json != null)
					clip.length = JsonDocument.Parse(json).RootElement.GetProperty("length").GetSingle();
			}
			if (o)
				cache[(path, type)] = o;
			return o;
		}

		static GameObject Prefab(string json, string name)
		{
			bool was = Engine.building;
			Engine.building = true;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
				{
					List<(Component, JsonElement)> sets = new List<(Component, JsonElement)>();
					GameObject root = Build(doc.RootElement, name, null, sets);
					foreach ((Component c, JsonElement e) in sets)
						Fill(c, e, root);
					return root;
				}
			}
			finally
			{
				Engine.building = was;
			}
		}

		static GameObject Build(JsonElement e, string name, Transform parent, List<(Component, JsonElement)> sets)
		{
			GameObject g = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : name);
			g.transform.SetParent(parent, false);
			if (e.TryGetProperty("active", out JsonElement a))
				g.SetActive(a.GetBoolean());
			if (e.TryGetProperty("components", out JsonElement cs))
				foreach (JsonElement c in cs.EnumerateArray())
				{
					Type t = FindType(c.GetProperty("type").GetString());
					if (t == null)
						Debug.LogError("Prefab " + name + ": no component type " + c.GetProperty("type"));
					else
						sets.Add((g.Attach(t), c));
				}
			if (e.TryGetProperty("children", out JsonElement children))
				foreach (JsonElement c in children.EnumerateArray())
					Build(c, "GameObject", g.transform, sets);
			return g;
		}

		static Type FindType(string name)
		{
			if (!types.TryGetValue(name, out Type t))
			{
				Assembly[] all = AppDomain.CurrentDomain.GetAssemblies();
				t = all.Select(a => a.GetType(name)).FirstOrDefault(x => x != null)
					?? all.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException) { return new Type[0]; } })
						.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
				types[name] = t;
			}
			return t;
		}

		/// <summary>Sets each entry's field or property (the most derived one of that name, of any access).</summary>
		static void Fill(Component c, JsonElement e, GameObject root)
		{
			foreach (JsonProperty p in e.EnumerateObject())
			{
				if (p.Name == "type")
					continue;
				MemberInfo m = null;
				for (Type t = c.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMember(p.Name, MemberTypes.Field | MemberTypes.Property, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault();
				if (m is FieldInfo f)
					f.SetValue(c, Convert(p.Value, f.FieldType, root));
				else if (m is PropertyInfo pi && pi.CanWrite)
					pi.SetValue(c, Convert(p.Value, pi.PropertyType, root));
				else
					Debug.LogWarning("Prefab " + root.name + ": " + c.GetType().Name + " has no settable " + p.Name);
			}
		}

		static object Convert(JsonElement e, Type t, GameObject root)
		{
			if (e.ValueKind == JsonValueKind.Null)
				return null;
			if (typeof(Object).IsAssignableFrom(t))
			{
				string s = e.GetString();
				if (!s.StartsWith("@"))
					return Load(s, t);
				GameObject g = s == "@" ? root : root.transform.Find(s.Substring(1))?.gameObject;
				return g == null || !typeof(Component).IsAssignableFrom(t) ? g : (object)g.GetComponent(t);
			}
			Type et = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
			if (et != null && e.ValueKind == JsonValueKind.Array)
			{
				IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
				foreach (JsonElement x in e.EnumerateArray())
					list.Add(Convert(x, et, root));
				if (!t.IsArray)
					return list;
				Array array = Array.CreateInstance(et, list.Count);
				list.CopyTo(array, 0);
				return array;
			}
			return JsonSerializer.Deserialize(e.GetRawText(), t, options);
		}
	}
}
