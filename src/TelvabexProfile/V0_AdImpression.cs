namespace TelvabexProfile
{
	/// <summary>
	/// Holds the kinds of ad impression counted.
	/// </summary>
	public static class V0_AdImpression
	{
		public enum AdImpressionTypes { ApplifierVideo, MoreGames }
	}
}
