// Stand-in for the NGUI toolkit: UITable, which lays out its children as rows of a table.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays out its active children one below the other, sorted by name, rowHeight apart.
/// </summary>
public class UITable : MonoBehaviour
{
	public float rowHeight = 0.2f;
	public List<Transform> children = new List<Transform>();

	void Start()
	{
		Reposition();
	}

	/// <summary>
	/// Refills children with the active child transforms and places them in rows.
	/// </summary>
	public void Reposition()
	{
		children.Clear();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf)
			{
				children.Add(child);
			}
		}
		children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < children.Count; i++)
		{
			Vector3 pos = children[i].localPosition;
			children[i].localPosition = new Vector3(pos.x, rowHeight * -i, pos.z);
		}
	}
}
