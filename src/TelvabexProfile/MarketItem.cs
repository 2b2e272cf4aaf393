using System;

namespace TelvabexProfile
{
	/// <summary>
	/// Base of everything the market sells and the garage owns: the item's market key and the time
	/// its delivery (paint job, install, car transport) is done.
	/// </summary>
	public class MarketItem
	{
		public string Key = "";
		public DateTime DeliverAt;
	}
}
