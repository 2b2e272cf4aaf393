namespace TelvabexProfile
{
	/// <summary>
	/// A tire (rim) colour, owned by a car or sold in the market.
	/// </summary>
	public class TireColorItem : MarketItem
	{
	}
}
