// Stand-in for the NGUI toolkit: UIGrid, which lays out its children in cells of a grid.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays out its active children in cells of cellWidth by cellHeight, maxPerLine to a line
/// (0 = one line).
/// </summary>
public class UIGrid : MonoBehaviour
{
	/// <summary>
	/// Horizontal fills rows left to right; Vertical fills columns top to bottom.
	/// </summary>
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	/// <summary>
	/// Places the active children cell by cell, keeping each one's depth.
	/// </summary>
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf)
			{
				list.Add(child);
			}
		}
		int x = 0;
		int y = 0;
		foreach (Transform t in list)
		{
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, cellHeight * -y, depth)
				: new Vector3(cellWidth * y, cellHeight * -x, depth);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
