/*
 * Checks when the game shows ads and what finished, skipped or failed videos pay. Each test builds
 * the "ads" world, tunes Profile.AdConfigValues, Profile's reward counts or AdManager's statics,
 * drives the world with scripted commands ("click X", "wait N", "show", "profile") through Run and
 * asserts on the text Run returns. AdManager's and Chartboost's statics survive between tests, so
 * the constructor clears both through Fresh before any world is built, and Dispose clears
 * Chartboost again. Advertisement.NextResult picks how the next video ends.
 */
using System;
using System.Linq;
using System.Reflection;
using ChartboostSDK;
using TelvabexProfile;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// Ads after game events, rewarded videos and more games, hosted through the Player's ads screen.
/// </summary>
public class AdTests : WorldTest, IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every test and wipes counters
	/// and timestamps an earlier test left in AdManager and Chartboost.
	/// </summary>
	public AdTests()
	{
		Fresh(typeof(AdManager));
		Fresh(typeof(Chartboost));
	}

	/// <summary>
	/// The unqualified Dispose() reaches WorldTest's Dispose rather than this explicit
	/// implementation, so it does not recurse; Chartboost is reset first so whatever runs next sees
	/// its defaults.
	/// </summary>
	void IDisposable.Dispose()
	{
		Fresh(typeof(Chartboost));
		Dispose();
	}


	[Fact]
	public void Winning_ShowsVideoAtThresholdThenWaitsForTheGap_CollectPaysCash()
	{
		Build("ads");
		Profile.AdConfigValues.TimeDiffBetweenEachAd = 1;
		// Three wins show exactly one Winning video, and collecting its reward takes money to
		// 25500 (500 Cash, as in the video-reward cases).
		Assert.Equal(1, Count(Run("click winning", "click winning", "click winning"), "Showing Winning Ads"));
		Assert.Contains("money 25500", Run("click CollectRewardMessage/CollectButton", "profile"));
		// With TimeDiffBetweenEachAd at 1, the gap since that ad holds back three more wins; after
		// wait 61 a single win shows the video again.
		Assert.DoesNotContain("Showing", Run("click winning", "click winning", "click winning"));
		Assert.Contains("Showing Winning Ads", Run("wait 61", "click winning"));
	}

	[Theory]
	[InlineData("failure", 2)]
	[InlineData("pause", 3)]
	[InlineData("market", 3)]
	[InlineData("social", 3)]
	[InlineData("replay", 3)]
	[InlineData("gift", 3)]
	public void SessionMethods_ShowVideoWhenCountReachesThreshold(string button, int threshold)
	{
		Build("ads");
		Profile.AdConfigValues.MaxSessionToDisplayAd = 3;
		// Threshold - 1 clicks must show nothing and the next one shows the video; with
		// MaxSessionToDisplayAd at 3, failure reaches it at its second click while the other
		// buttons need three, e.g. for "pause" clicks holds two "click pause" commands and the
		// third click brings the video.
		string[] clicks = Enumerable.Repeat("click " + button, threshold - 1).ToArray();
		Assert.DoesNotContain("showing video", Run(clicks));
		Assert.Contains("showing video ads for type : None", Run("click " + button));
	}

	[Theory]
	[InlineData(-1, true)]
	[InlineData(9, false)]
	[InlineData(10, true)]
	public void TutorialStep_BlocksEveryAdUntilDone(int step, bool shown)
	{
		Build("ads");
		Profile.CompletedTutorial = step;
		// Steps -1 and 10 let ads through and step 9 blocks them all: three pauses give one video
		// and videoCash another, so 2 "showing video" lines, and moregames prints "More games"; at
		// step 9 none of these appear.
		string output = Run("click pause", "click pause", "click pause", "click videoCash", "click moregames", "show");
		Assert.Equal(shown ? 2 : 0, Count(output, "showing video"));
		Assert.Equal(shown, output.Contains("More games"));
	}

	[Fact]
	public void TimeGapAndDailyCount_HoldBackAds()
	{
		Build("ads");
		// The first three pauses show a PauseScreen ad; three more show nothing because the time
		// gap has not passed, while moving LastAdDisplayAt six minutes back lets the next single
		// pause show one.
		Assert.Contains("Showing PauseScreen", Run("click pause", "click pause", "click pause"));
		Assert.DoesNotContain("Showing", Run("click pause", "click pause", "click pause"));
		AdManager.LastAdDisplayAt = DateTime.Now.AddMinutes(-6);
		Assert.Contains("Showing PauseScreen", Run("click pause"));
		// Two ads have now been shown today, so a daily limit of 2 blocks further ones even with
		// the gap cleared.
		Profile.AdConfigValues.MaxAdsPerDay = 2;
		AdManager.LastAdDisplayAt = DateTime.Now.AddMinutes(-6);
		Assert.DoesNotContain("Showing", Run("click pause", "click pause", "click pause"));
	}

	[Theory]
	[InlineData("videoFuel", 0, 0, 0, "You've earned 1 slot of fuel", "fuel 11")]
	[InlineData("videoFuel", 3, 0, 0, "You've earned 500 Cash", "money 25500")]
	[InlineData("videoFuel", 3, 0, 5, "I'm afraid you have reached maximum daily limit", null)]
	[InlineData("videoNos", 0, 0, 0, "You've earned 1 NOS", "nos 4")]
	[InlineData("videoNos", 0, 3, 0, "You've earned 500 Cash", "money 25500")]
	[InlineData("videoNos", 3, 3, 5, "I'm afraid you have reached maximum daily limit", null)]
	[InlineData("videoCash", 0, 0, 5, "Oops!\"\n  Message  label \"You have collected all Cash rewards for today.", null)]
	[InlineData("videoNone", 0, 0, 5, "You have collected all Cash rewards for today.", null)]
	public void FinishedVideo_OffersRewardWithinDailyLimits(string button, int fuel, int nos, int cash, string message, string collected)
	{
		Build("ads");
		// NewRewardDay runs first so the counts set next belong to the current day; RewardsToday
		// holds today's fuel, NOS and cash counts at indexes 1 to 3. In these cases 3 fuel or NOS
		// rewards turn the video's reward into 500 Cash, and 5 cash rewards end rewards for the
		// day.
		Profile.NewRewardDay(DateTime.UtcNow);
		Profile.RewardsToday = new[] { 0, fuel, nos, cash };
		// Removing carriage returns lets the expected multi-line dialog text match whatever line
		// endings the output uses.
		Assert.Contains(message, Run("click " + button, "show").Replace("\r", ""));
		if (collected != null)
		{
			Assert.Contains(collected, Run("click CollectRewardMessage/CollectButton", "profile"));
		}
	}

	[Theory]
	[InlineData(ShowResult.Skipped, "videoNone", true)]
	[InlineData(ShowResult.Skipped, "videoCash", false)]
	[InlineData(ShowResult.Failed, "videoNone", false)]
	public void SkippedOrFailedVideo_PaysOnlyUntypedSkipCash(ShowResult result, string button, bool paid)
	{
		Build("ads");
		// A skipped untyped video pays 100 Cash, money 25000 becoming 25100 on collect, while a
		// skipped cash video or a failed untyped one pays nothing.
		Advertisement.NextResult = result;
		Assert.Equal(paid, Run("click " + button, "show").Contains("You've earned 100 Cash"));
		if (paid)
		{
			Assert.Contains("money 25100", Run("click CollectRewardMessage/CollectButton", "profile"));
		}
	}

	[Fact]
	public void Supersonic_PlaysWithoutUnityAds_UntilAdsDisabled()
	{
		// The variable is set only while the world is built, so this world runs its videos through
		// Supersonic, and later tests build with it cleared.
		Environment.SetEnvironmentVariable("UNITY_ADS", "unsupported");
		Build("ads");
		Environment.SetEnvironmentVariable("UNITY_ADS", null);
		Assert.Contains("Supersonic : RewardedVideoAdRewardedEvent", Run("click videoFuel", "click CollectRewardMessage/CollectButton"));
		Assert.Equal(1f, Time.timeScale);
		// With the Player's ads screen inactive, a direct ShowVideoAd still plays, bringing
		// ApplifierVideo impressions to 2, but no CollectRewardMessage appears.
		Player.Find("ads").SetActive(false);
		AdManager.ShowVideoAd(V0_WatchVideoReward.VideoRewardType.Fuel);
		Assert.Contains("fuel 11  nos 3", Run("show", "profile"));
		Assert.Contains("ad impressions ApplifierVideo 2", Run("profile"));
		Assert.DoesNotContain("CollectRewardMessage", Run("show"));
	}

	[Fact]
	public void MoreGames_ShowsAndCountsImpression_OrSaysNoneCached()
	{
		Build("ads");
		Assert.Contains("ad impressions MoreGames 1", Run("click moregames", "profile"));
		// Clearing Chartboost's statics leaves nothing cached, so moregames shows the no-apps
		// message and moreAppsShown stays 0.
		Fresh(typeof(Chartboost));
		Assert.Contains("No More apps available now, Please try later", Run("click moregames", "show"));
		Assert.Equal(0, Chartboost.moreAppsShown);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(4, 4)]
	[InlineData(5, 5)]
	[InlineData(6, 5)]
	public void DailyRewardNos_MapsDaysOneToFiveAndCapsAtFive(int day, int nos)
	{
		// Needs no world: days 1 to 5 give that many NOS and any later day gives 5, e.g. day 6
		// gives 5.
		Assert.Equal(nos, AdManager.GetDailyRewardNos(day));
	}

	/// <summary>The plug-ins' and AdManager's statics outlive a world reset: start each test from their defaults.</summary>
	static void Fresh(Type type)
	{
		foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (f.IsInitOnly)
			{
				f.FieldType.GetMethod("Clear")?.Invoke(f.GetValue(null), null);
			}
			else
			{
				f.SetValue(null, f.FieldType == typeof(string) ? "" : f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			}
		}
	}
}
