namespace TelvabexProfile
{
	/// <summary>
	/// Holds the kinds of social action rewarded.
	/// </summary>
	public static class V0_SocialReward
	{
		public enum SocialRewardTypes { LoginFacebook }
	}
}
