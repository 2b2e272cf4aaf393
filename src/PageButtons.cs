using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One button (an Action child named "Page1", "Page2", ...) per page of a market grid; a click makes its page
/// the current one.
/// </summary>
public class PageButtons : MonoBehaviour
{
	/// <summary>The shown page buttons, in page order.</summary>
	public List<GameObject> Actions = new List<GameObject>();
	public int CurrentPage;

	/// <summary>Makes sure children "Page1".."Page{count}" exist, creating missing ones, then shows those.</summary>
	public void BuildPages(int count)
	{
		for (int i = 1; i <= count; i++)
		{
			if (transform.FindChild("Page" + i) != null)
				continue;
			GameObject page = new GameObject("Page" + i);
			page.layer = gameObject.layer;
			page.transform.parent = transform;
			page.transform.localPosition = Vector3.zero;
			page.transform.localScale = new Vector3(1, 1, 1);
			page.AddComponent<Action>();
		}
		SetupPages(count);
	}

	public void ResetPage()
	{
		CurrentPage = 0;
	}

	/// <summary>Shows the first count children as the page buttons and hides the rest.</summary>
	public void SetupPages(int count)
	{
		Actions.Clear();
		for (int i = 0; i < transform.childCount; i++)
		{
			GameObject child = transform.GetChild(i).gameObject;
			child.SetActive(i < count);
			if (i >= count)
				continue;
			Actions.Add(child);
			Action action = child.GetComponent<Action>();
			if (action == null)
				continue;
			action.Data = i;
			action.OnClicked -= OnPageClicked;
			action.OnClicked += OnPageClicked;
		}
	}

	void OnPageClicked(Action self, object data)
	{
		CurrentPage = (int)data;
	}
}
