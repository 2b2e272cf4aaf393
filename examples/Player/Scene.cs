using UnityEngine;

/// <summary>
/// What the editor does for a scene: makes objects under a parent and adds their components.
/// </summary>
public static class Scene
{
	public static GameObject Make(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent.transform, false);
		}
		return go;
	}

	public static T Make<T>(string name, GameObject parent = null) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}
}
