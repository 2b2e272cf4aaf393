namespace TelvabexProfile
{
	/// <summary>
	/// A car of any profile version; CarV0 is the only (and last) version.
	/// </summary>
	public class Car : MarketItem
	{
		public CarV0 ToLastVersion()
		{
			return this as CarV0;
		}
	}
}
