// Stand-in for the Unity engine (UnityEngine): cameras, renderers and materials (nothing is drawn).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A camera: its depth orders it; nothing is drawn.</summary>
	public class Camera : Behaviour
	{
		public float depth { get; set; }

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


		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}

	}

	/// <summary>A renderer with its own materials (one by default); Instantiate gives a copy its own copies.</summary>
	public class Renderer : Component
	{
		Material[] mats;


		public Material[] materials
		{
			get { return mats ?? (mats = new[] { new Material { name = name } }); }
			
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
