namespace TelvabexProfile.Wizard
{
	/// <summary>
	/// A friend who plays the game, with his progress.
	/// </summary>
	public class FriendInfo
	{
		public string FBID;
		public string Name;
		public string Nickname;
		public int LastHood;
		public double LastHoodPerformance;
		public int LastGarage;
		public double LastGaragePerformance;
		public int LastGame;
		public double LastGamePerformance;
		public int Trophies;
		public int League;
	}
}
