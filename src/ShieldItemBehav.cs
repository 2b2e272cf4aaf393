using UnityEngine;

/// <summary>
/// A shield in the shop: shows its name and price in the children "Name" and "Price" (UILabel).
/// </summary>
public class ShieldItemBehav : MonoBehaviour
{
	public TelvabexProfile.ProfileV0.Market.Item Item;

	public void SetupShieldItem(TelvabexProfile.ProfileV0.Market.Item item)
	{
		Item = item;
		utiles.findChildByName<UILabel>(this, "Name").text = item.Name;
		utiles.findChildByName<UILabel>(this, "Price").text = item.Gold > 0 ? item.Gold.ToString("N0") : item.Price.ToString("N0");
	}
}
