using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The plate prefab of each plate country code, for the shop's unique plates.
/// </summary>
public class NumbersPlatesPrefabs : MonoBehaviour
{
	/// <summary>A country code and the plate prefab (with a NumberPlateSelect) shown for it.</summary>
	[System.Serializable]
	public class NPPrefab
	{
		public string Code;
		public GameObject UIPrefab;
	}

	static NumbersPlatesPrefabs instance;

	/// <summary>The scene's one: the one that woke last, or found again once that one is destroyed.</summary>
	public static NumbersPlatesPrefabs Instance
	{
		get
		{
			if (!instance)
				instance = FindObjectOfType(typeof(NumbersPlatesPrefabs)) as NumbersPlatesPrefabs;
			return instance;
		}
	}

	public List<NPPrefab> NumbersPlates = new List<NPPrefab>();

	void Awake()
	{
		instance = this;
	}
}
