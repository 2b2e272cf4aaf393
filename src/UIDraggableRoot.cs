using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The root of the PDA's scrolled achievement list: setting Items makes one labelled row per achievement, in order.
/// </summary>
public class UIDraggableRoot : MonoBehaviour
{
	List<TelvabexProfile.Achievement> items = new List<TelvabexProfile.Achievement>();

	public List<TelvabexProfile.Achievement> Items
	{
		get { return items; }
		set
		{
			items = value;
			foreach (Transform child in transform)
				Destroy(child.gameObject);
			for (int i = 0; i < items.Count; i++)
			{
				TelvabexProfile.Achievement a = items[i];
				GameObject row = new GameObject("row" + i);
				row.transform.parent = transform;
				row.AddComponent<UILabel>().text = a.Name + "  " + a.Count + "/" + a.CountToDo + "  gold " + a.Gold + (a.Claimed ? "  claimed" : "");
			}
		}
	}
}
