using UnityEngine;

/// <summary>
/// On a draggable camera: lays out again the tables and grids under it ("Reload"), and scrolls back to
/// where it started ("Clear").
/// </summary>
public class UIGridSelected : MonoBehaviour
{
	/// <summary>The direction a list scrolls in.</summary>
	public enum Alighnment { Horizental, Vertical }

	Vector3 start;

	void Awake()
	{
		start = transform.localPosition;
	}

	public void Clear()
	{
		transform.localPosition = start;
	}

	public void Reload()
	{
		foreach (UITable table in GetComponentsInChildren<UITable>())
			table.Reposition();
		foreach (UIGrid grid in GetComponentsInChildren<UIGrid>())
			grid.Reposition();
	}

	/// <summary>As Reload, for a list whose children are sorted by name.</summary>
	public void ReloadSortedChilds()
	{
		Reload();
	}
}
