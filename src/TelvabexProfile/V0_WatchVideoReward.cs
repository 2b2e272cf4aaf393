namespace TelvabexProfile
{
	/// <summary>
	/// Holds the kinds of reward a watched video pays.
	/// </summary>
	public static class V0_WatchVideoReward
	{
		public enum VideoRewardType { None, Fuel, Nos, Cash }
	}
}
