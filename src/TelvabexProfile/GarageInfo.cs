using System.Collections.Generic;

namespace TelvabexProfile
{
	/// <summary>
	/// A garage of a hood: its game mode and the games played there.
	/// </summary>
	public class GarageInfo
	{
		public GameMode Type;
		public List<GamePropertyV0> Games = new List<GamePropertyV0>();
	}
}
