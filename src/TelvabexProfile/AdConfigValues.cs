/*
 * Holds the profile's ad and video reward settings as plain fields; ProfileV0.CanReward checks the
 * day's reward count against MaxCashRewardsPerDay, MaxFuelRewardsPerDay or MaxNosRewardsPerDay.
 */
namespace TelvabexProfile
{
	/// <summary>
	/// Ad and video reward settings of the profile (times in minutes).
	/// </summary>
	public class AdConfigValues
	{
		public int MinSessionToDisplayAd;
		public int MaxSessionToDisplayAd;
		public int TimeDiffBetweenEachAd;
		public int MaxAdsPerDay;
		public int SessionCountForPauseScreenAds;
		public int SessionCountForAfterMarketAds;
		public int SessionCountForSocialInteractionAds;
		public int SessionCountForAfterWatchingReplayAds;
		public int SessionCountForGiftInteractionsAds;
		public int CashReward;
		public int SkipVideoCashReward;
		public int FlurryAdsProbability;
		public bool FlurryAdsFlag;
		public bool ChartBoostAds;
		public bool TapForTapAds;
		public int OneDayNosReward;
		public int TwoDayNosReward;
		public int ThreeDayNosReward;
		public int FourDayNosReward;
		public int FiveDayNosReward;
		/// <summary>
		/// A limit of 0 or below refuses every reward of that kind, because a day's count starts at
		/// 0 and must be under the limit.
		/// </summary>
		public int MaxCashRewardsPerDay;
		public int MaxFuelRewardsPerDay;
		public int MaxNosRewardsPerDay;
	}
}
