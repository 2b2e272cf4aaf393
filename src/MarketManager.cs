using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of a market screen that shows a list of items page by page in a table.
/// </summary>
public class MarketManager : MonoBehaviour
{
	public int MaxItemsInPage = 6;
	public int TotalPages;
	public bool ShowPurchased;
	public List<TelvabexProfile.ProfileV0.Market.Item> ItemList = new List<TelvabexProfile.ProfileV0.Market.Item>();
	public UITable Table;

	/// <summary>Run from Start, once every cell has woken: lays the table out.</summary>
	public void StartManager()
	{
		Table.Reposition();
	}
}
