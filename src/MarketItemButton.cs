using UnityEngine;

/// <summary>
/// A shop item of some category (e.g. a bundle): shows its name and price in the children "Name" and "Price" (UILabel).
/// </summary>
public class MarketItemButton : MonoBehaviour
{
	public void SetupItem(TelvabexProfile.ProfileV0.Market.Item item, string category)
	{
		utiles.findChildByName<UILabel>(this, "Name").text = item.Name;
		utiles.findChildByName<UILabel>(this, "Price").text = item.Gold > 0 ? item.Gold.ToString("N0") : item.Price.ToString("N0");
	}
}
