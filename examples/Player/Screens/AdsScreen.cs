using TelvabexProfile;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// A result screen's ads: an AdManager, buttons wired to its Show calls as the result, pause, market, social,
/// replay and gift screens would, a rewarded-video button for each reward type and the more-games button.
/// Env UNITY_ADS (Skipped, Failed or unsupported) sets how the Unity Ads stand-in answers; TUTORIAL_STEP
/// plays a player at that tutorial step.
/// </summary>
[Screen("ads")]
public static class AdsScreen
{
	public static void Build()
	{
		string ads = System.Environment.GetEnvironmentVariable("UNITY_ADS");
		if (ads == "unsupported")
		{
			Advertisement.isSupported = false;
		}
		else if (ads != null)
		{
			Advertisement.NextResult = System.Enum.Parse<ShowResult>(ads, true);
		}
		if (System.Environment.GetEnvironmentVariable("TUTORIAL_STEP") is string step)
		{
			WizardManager.Current.Profile.CompletedTutorial = int.Parse(step);
		}
		GameObject root = Scene.Make("ads");
		root.AddComponent<AdManager>();
		Button(root, "winning", AdManager.ShowResultScreenAdsForWinning);
		Button(root, "failure", AdManager.ShowResultScreenAdsForFailure);
		Button(root, "pause", AdManager.ShowPauseScreenAds);
		Button(root, "market", AdManager.ShowAfterMarketAds);
		Button(root, "social", AdManager.ShowAfterSocialInteractionAds);
		Button(root, "replay", AdManager.ShowAfterWatchingReplayAds);
		Button(root, "gift", AdManager.ShowAfterGiftInteractionAds);
		Button(root, "moregames", AdManager.ShowMoreGames);
		foreach (V0_WatchVideoReward.VideoRewardType type in System.Enum.GetValues<V0_WatchVideoReward.VideoRewardType>())
		{
			Button(root, "video" + type, () => AdManager.ShowVideoAd(type));
		}
	}

	static void Button(GameObject parent, string name, System.Action call)
	{
		Scene.Make<Action>(name, parent).OnClicked += (self, data) => call();
	}
}
