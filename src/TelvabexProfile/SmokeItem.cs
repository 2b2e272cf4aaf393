namespace TelvabexProfile
{
	/// <summary>
	/// A tire smoke colour, owned by a car or sold in the market.
	/// </summary>
	public class SmokeItem : MarketItem
	{
	}
}
