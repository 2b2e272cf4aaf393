using System.Collections.Generic;

namespace TelvabexProfile
{
	/// <summary>
	/// The settings of one game: its random seed, whether career AI drives the opponents, and the
	/// market keys of the only cars allowed in it (empty = any).
	/// </summary>
	public class GamePropertyV0
	{
		public int Seed;
		public bool CareerAI;
		public List<string> MarketRestriction = new List<string>();

		public void RandomizeGameProperty()
		{
			Seed = new System.Random().Next();
		}

		public void SetupCareerAI()
		{
			CareerAI = true;
		}
	}
}
