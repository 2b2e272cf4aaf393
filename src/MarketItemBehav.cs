using System;
using UnityEngine;

/// <summary>
/// Base of a market cell: the item it shows, buying it, the owned count badge (Frequency, with a child "count")
/// and the delivery timer a purchase starts.
/// </summary>
public class MarketItemBehav : MonoBehaviour
{
	public TelvabexProfile.ProfileV0.Market.Item MyItem;
	public GameObject Frequency;
	public int frequencyCount;
	public bool startTimer;
	/// <summary>When the bought item is delivered (UTC).</summary>
	public DateTime ExpAt;

	/// <summary>Takes the item; the owned badge hides until the derived cell shows a count.</summary>
	public void Setup(TelvabexProfile.ProfileV0.Market.Item item)
	{
		MyItem = item;
		frequencyCount = 0;
		if (Frequency != null)
			Frequency.SetActive(false);
	}

	/// <summary>Buys the item (in gold when it has a gold price); on success the delivery timer starts,
	/// else the player is told the money or gold is short.</summary>
	public bool Buy()
	{
		bool gold = MyItem.Gold > 0;
		if (!WizardManager.Current.BuyItem(MyItem, gold))
		{
			GuiManager.ShowMessageTwoButtons("Generic/dialogues/pr_manager", gameObject, gold ? "Not Enough Gold" : "No Money!", "You don't have enough " + (gold ? "gold" : "money") + ".\nWould you like to buy some?", "Cancel", "Shop", string.Empty, string.Empty, string.Empty);
			return false;
		}
		startTimer = true;
		ExpAt = DateTime.UtcNow.AddMinutes(MyItem.WaitingTime);
		return true;
	}

	/// <summary>Buys the item in the in-app store; once paid it is bought as any other.</summary>
	public void BuyFromInApp()
	{
		GoogleInAppManager.Purchase(MyItem.Key, (productId, paid) =>
		{
			if (paid)
				Buy();
		});
	}
}
