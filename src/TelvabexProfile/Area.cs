using System.Collections.Generic;

namespace TelvabexProfile
{
	/// <summary>
	/// A hood: the garages in it.
	/// </summary>
	public class Area
	{
		public List<GarageInfo> Garages = new List<GarageInfo>();
	}
}
