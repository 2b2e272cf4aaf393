namespace TelvabexProfile
{
	/// <summary>
	/// A driver and his stats (0 to 100, scaled by level on the driver board).
	/// </summary>
	public class DriverItemV0 : DriverItem
	{
		public int accuracy;
		public int level;
		public double AttackEnemyMinDist;
		public double distance;
	}
}
