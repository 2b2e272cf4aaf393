/// <summary>
/// A shield in the shop, shown as any shop item.
/// </summary>
public class ShieldItemBehav : MarketItemButton
{
	public void SetupShieldItem(TelvabexProfile.ProfileV0.Market.Item item)
	{
		SetupItem(item, TelvabexProfile.ProfileV0.Market.Category.Shield);
	}
}
