namespace TelvabexProfile
{
	/// <summary>
	/// A body paint colour, owned by a car or sold in the market.
	/// </summary>
	public class ColorItem : MarketItem
	{
	}
}
