using System.Collections.Generic;

namespace TelvabexProfile
{
	/// <summary>
	/// A market package of cars, given by their market keys.
	/// </summary>
	public class BundleItem : MarketItem
	{
		public List<string> Cars = new List<string>();
	}
}
