using UnityEngine;

/// <summary>
/// Hierarchy helpers: find a descendant by name (inactive ones included), switch or clear children.
/// </summary>
public static class utiles
{
	/// <summary>
	/// The first descendant of parent (depth first, inactive included) named name that has a T, or null.
	/// </summary>
	public static T findChildByName<T>(GameObject parent, string name) where T : Component
	{
		return parent ? findChildByName<T>(parent.transform, name) : null;
	}

	public static T findChildByName<T>(Component parent, string name) where T : Component
	{
		if (!parent)
			return null;
		Transform t = parent.transform;
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			T found = child.name == name ? child.GetComponent<T>() : null;
			if (found)
				return found;
			found = findChildByName<T>(child, name);
			if (found)
				return found;
		}
		return null;
	}

	public static GameObject findChildByName(GameObject parent, string name)
	{
		Transform t = findChildByName<Transform>(parent, name);
		return t ? t.gameObject : null;
	}

	/// <summary>
	/// SetActive(enable) on every descendant named childName.
	/// </summary>
	public static void enableChildrenByName(Transform parent, bool enable, string childName)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.name == childName)
				child.gameObject.SetActive(enable);
			enableChildrenByName(child, enable, childName);
		}
	}

	/// <summary>
	/// Destroys every child. They are hidden and detached at once, so a Reposition right after
	/// sees only the new rows.
	/// </summary>
	public static void ClearChildren(Transform parent)
	{
		for (int i = parent.childCount - 1; i >= 0; i--)
		{
			GameObject child = parent.GetChild(i).gameObject;
			child.SetActive(false);
			child.transform.parent = null;
			Object.Destroy(child);
		}
	}
}
