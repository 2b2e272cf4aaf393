namespace TelvabexProfile
{
	/// <summary>
	/// A neon light colour, owned by a car or sold in the market.
	/// </summary>
	public class NeonColorItem : MarketItem
	{
	}
}
