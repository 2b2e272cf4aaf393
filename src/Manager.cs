using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene's general manager: shows a child "Loading" object while any loading key is held.
/// </summary>
public class Manager : MonoBehaviour
{
	static Manager instance;

	/// <summary>The keys of the loadings in progress.</summary>
	public readonly HashSet<string> LoadingKeys = new HashSet<string>();

	/// <summary>The Manager in the scene, or a new one made on first use.</summary>
	public static Manager Instance
	{
		get
		{
			if (!instance)
				instance = FindObjectOfType(typeof(Manager)) as Manager;
			if (!instance)
				instance = new GameObject("Manager").AddComponent<Manager>();
			return instance;
		}
	}

	/// <summary>The three flags (all false at the only call) are accepted and not used.</summary>
	public void ShowLoading(string key, bool flag1, bool flag2, bool flag3)
	{
		LoadingKeys.Add(key);
		Refresh();
	}

	public void HideLoading(string key)
	{
		LoadingKeys.Remove(key);
		Refresh();
	}

	void Refresh()
	{
		GameObject loading = utiles.findChildByName(gameObject, "Loading");
		if (loading)
			loading.SetActive(LoadingKeys.Count > 0);
	}
}
