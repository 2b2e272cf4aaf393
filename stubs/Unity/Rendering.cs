// Stand-in for the Unity engine (UnityEngine): cameras, renderers and materials (nothing is drawn).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A camera: its depth orders it; nothing is drawn.</summary>
	public class Camera : Behaviour
	{
		public float depth { get; set; }

		/// <summary>The first enabled camera on a live object tagged "MainCamera".</summary>
		public static Camera main
		{
			get { return Engine.objects.Where(g => g.live && g.tag == "MainCamera").SelectMany(g => g.components.OfType<Camera>()).FirstOrDefault(c => c.enabled); }
		}
	}

	/// <summary>Colours by shader property name ("_Color", "_SecondaryColor", "_ReflectColor", ...).</summary>
	public class Material : Object
	{
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}

		/// <summary>The colour set under that name, else white.</summary>
		public Color GetColor(string propertyName)
		{
			return colors.TryGetValue(propertyName, out Color c) ? c : Color.white;
		}
	}

	/// <summary>A renderer with its own materials (one by default); Instantiate gives a copy its own copies.</summary>
	public class Renderer : Component
	{
		Material[] mats;

		public bool enabled { get; set; } = true;

		public Material[] materials
		{
			get { return mats ?? (mats = new[] { new Material { name = name } }); }
			set { mats = value; }
		}

		public Material material
		{
			get { return materials[0]; }
			set { materials = new[] { value }; }
		}
	}

	/// <summary>A mesh's renderer.</summary>
	public class MeshRenderer : Renderer
	{
	}

	/// <summary>A skinned mesh's renderer.</summary>
	public class SkinnedMeshRenderer : Renderer
	{
	}

	/// <summary>A projector (a decal); nothing is drawn.</summary>
	public class Projector : Behaviour
	{
	}
}
