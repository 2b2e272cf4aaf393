/*
 * Decides when to show advertisements during play and turns rewarded video results into in-game
 * rewards, using Unity Ads, Supersonic and Chartboost. Each placement method (win, failure, pause,
 * market, social, replay, gift) first skips players who are mid-tutorial. It then bumps its own
 * static counter. An ad is shown only when enough time has passed since the last ad, the shared ad
 * count is under the profile's cap, and that counter has reached its threshold; the method then
 * resets the counter and calls ShowVideoAd or ShowMoreGames. ShowVideoAd stores the requested
 * reward type in static state and plays a Unity Ads video if one is ready, otherwise a Supersonic
 * one. The result comes back through UnityAdsVideoCompleted or RewardedVideoAdRewardedEvent, which
 * check the profile's limits and open a collect dialog whose callback credits the reward.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class AdManager : MonoBehaviour
{
    /// <summary>
    /// Per-placement event counters, one for each Show...Ads method. Each counts calls since that
    /// placement last showed an ad and is zeroed when it shows one. They are static, so they
    /// persist across scenes and are shared by every AdManager instance.
    /// </summary>
    static int WinningSessionCount      = 0;
    static int FailureSessionCount      = 0;
    static int PauseSessionCount        = 0;
    static int MarketSessionCount        = 0;
    static int SocialSessionCount        = 0;
    static int WatchingReplaySessionCount = 0;
    static int GiftSessionCount          = 0;

    /// <summary>
    /// Number of ads shown through the placement methods since the class was loaded. Each placement
    /// refuses to show another once this reaches AdConfigValues.MaxAdsPerDay.
    /// </summary>
    static int AdsCount = 0;

    /// <summary>
    /// Time of the last placement ad, in local time from DateTime.Now. At its default of
    /// DateTime.MinValue the minutes-since difference is huge, so the first eligible call is never
    /// held back by the spacing rule.
    /// </summary>
    public static DateTime LastAdDisplayAt;

    /// <summary>
    /// Reward that the pending video was requested for. ShowVideoAd sets it, and whichever
    /// network's completion callback fires reads it to pick the offer.
    /// </summary>
    static TelvabexProfile.V0_WatchVideoReward.VideoRewardType rewardType = TelvabexProfile.V0_WatchVideoReward.VideoRewardType.None;

    /// <summary>
    /// Mirrors the last Supersonic availability event; it stays false until the SDK reports that a
    /// video is ready.
    /// </summary>
    static bool superSonicRewardedVideoAvailability = false;
    /// <summary>
    /// Unity Ads zone passed to isReady and Show. It stays empty when the platform does not support
    /// Unity Ads.
    /// </summary>
    static string zoneID = string.Empty;

    /// <summary>
    /// Starts both video SDKs and pre-caches Chartboost's more-apps page. It reads
    /// WizardManager.Current.Profile, so the profile must already exist when this component starts.
    /// </summary>
    void Start()
    {
        Supersonic.Agent.start();
        // The profile name is used as the Supersonic user id.
        string userid         = WizardManager.Current.Profile.Name;
        string appKey         = "YOUR_SUPERSONIC_APP_KEY";

        Supersonic.Agent.initRewardedVideo(appKey,userid);

        if (Advertisement.isSupported) 
        {
            Advertisement.allowPrecache = true;
            // The second argument turns Unity Ads test mode off; the game ID comes from
            // Config.UnityAdsAndroid.
            Advertisement.Initialize(Config.UnityAdsAndroid, false);
            zoneID = "defaultVideoAndPictureZone";
        }
        else
        {
            Debug.Log("Unity Ads : Platform not supported");
        }

        // Caching here is what lets Chartboost.hasMoreApps in ShowMoreGames find the page ready
        // later.
        Chartboost.cacheMoreApps(ChartboostSDK.CBLocation.Default);
    }

    /// <summary>
    /// The handlers are instance methods, so they are added here and removed in OnDisable. Unity
    /// calls OnEnable before Start, so the init success and fail events raised after
    /// initRewardedVideo already have listeners.
    /// </summary>
    private void OnEnable()
    {
        Debug.Log("OnEnable Ads");
        //Add SupersonicEvents listeners
        SupersonicEvents.onRewardedVideoInitSuccessEvent  += RewardedVideoInitSuccessEvent;
        SupersonicEvents.onRewardedVideoInitFailEvent     += RewardedVideoInitFailEvent;
        SupersonicEvents.onRewardedVideoAdOpenedEvent     += RewardedVideoAdOpenedEvent;
        SupersonicEvents.onRewardedVideoAdRewardedEvent   += RewardedVideoAdRewardedEvent;
        SupersonicEvents.onRewardedVideoAdClosedEvent     += RewardedVideoAdClosedEvent;
        SupersonicEvents.onVideoAvailabilityChangedEvent  += VideoAvailabilityChangedEvent;
        SupersonicEvents.onVideoStartEvent                += VideoStartEvent;
        SupersonicEvents.onVideoEndEvent                  += VideoEndEvent;
    }

    /// <summary>
    /// Removal must mirror OnEnable one for one. The static SupersonicEvents otherwise keep
    /// delegates that point at this component after it is disabled or destroyed.
    /// </summary>
    private void OnDisable()
    {
        Debug.Log("OnDisable Ads");
        //Remove SupersonicEvents listeners
        SupersonicEvents.onRewardedVideoInitSuccessEvent  -= RewardedVideoInitSuccessEvent;
        SupersonicEvents.onRewardedVideoInitFailEvent     -= RewardedVideoInitFailEvent;
        SupersonicEvents.onRewardedVideoAdOpenedEvent     -= RewardedVideoAdOpenedEvent;
        SupersonicEvents.onRewardedVideoAdRewardedEvent   -= RewardedVideoAdRewardedEvent;
        SupersonicEvents.onRewardedVideoAdClosedEvent     -= RewardedVideoAdClosedEvent;
        SupersonicEvents.onVideoAvailabilityChangedEvent  -= VideoAvailabilityChangedEvent;
        SupersonicEvents.onVideoStartEvent                -= VideoStartEvent;
        SupersonicEvents.onVideoEndEvent                  -= VideoEndEvent;
    }

    /// <summary>
    /// Forwards application pause and resume to the Supersonic agent.
    /// </summary>
    void OnApplicationPause(bool isPaused)
    {
        if (isPaused)
        {
            //Call Supersonic Ads
            Supersonic.Agent.onPause();
        }
        else
        {
            //Call Supersonic Ads
            Supersonic.Agent.onResume();
        }
    }

    /// <summary>
    /// Result-screen placement after a win. Example: MinSessionToDisplayAd 3, MaxSessionToDisplayAd
    /// 6, TimeDiffBetweenEachAd 5. Each call adds one to WinningSessionCount and draws a threshold
    /// of 3, 4 or 5. On the fourth win, with a drawn threshold of 4, the last ad 10 minutes ago and
    /// AdsCount below MaxAdsPerDay, an ad is shown and the counter returns to 0.
    /// </summary>
    public static void ShowResultScreenAdsForWinning()
    {
        TelvabexProfile.ProfileV0 _user = WizardManager.Current.Profile;

        // Tutorial gate, repeated in every entry point: the method returns while CompletedTutorial
        // is from 0 to TotalTutorial - 1. With TotalTutorial 5, values 0 through 4 block, while -1
        // or 5 let the ad logic run.
        if (_user.CompletedTutorial > -1 && _user.CompletedTutorial < _user.TotalTutorial)
            return;


        // The counter is incremented before the gates, so calls made inside the spacing window or
        // after the cap still build up toward the threshold.
        WinningSessionCount++;

        // Integer Random.Range excludes its upper bound, so the threshold falls in Min to Max - 1,
        // or equals Min when both are equal. It is redrawn on every call, so the target moves from
        // win to win.
        int sessionThreshold = UnityEngine.Random.Range(
                                           _user.AdConfigValues.MinSessionToDisplayAd,
                                           _user.AdConfigValues.MaxSessionToDisplayAd);

        // All placements share LastAdDisplayAt, so an ad from any one placement delays every other
        // placement.
        TimeSpan sinceLastAd = DateTime.Now - LastAdDisplayAt;

        // All three conditions must hold: strictly more minutes than TimeDiffBetweenEachAd, fewer
        // ads than MaxAdsPerDay, and the counter at or past the threshold.
        if (sinceLastAd.TotalMinutes > _user.AdConfigValues.TimeDiffBetweenEachAd &&
            AdsCount < _user.AdConfigValues.MaxAdsPerDay &&
            WinningSessionCount >= sessionThreshold
            )
        {
            Debug.Log("Showing Winning Ads");
            // The counter, the daily count and the timestamp are updated here, before ShowVideoAd
            // checks whether any network has a video ready.
            WinningSessionCount = 0;
            AdsCount = AdsCount + 1;
            LastAdDisplayAt = DateTime.Now;

            int type = UnityEngine.Random.Range(0, 1);

            if (type == 0)
            {
                ShowVideoAd(TelvabexProfile.V0_WatchVideoReward.VideoRewardType.None);
            }
            else
            {
                ShowMoreGames();
            }
        }
    }

    /// <summary>
    /// Same flow as ShowResultScreenAdsForWinning, but with its own FailureSessionCount. Wins and
    /// losses therefore progress toward separate thresholds while sharing the time gap and the
    /// daily cap.
    /// </summary>
    public static void ShowResultScreenAdsForFailure()
    {
        TelvabexProfile.ProfileV0 _user = WizardManager.Current.Profile;

        if (_user.CompletedTutorial > -1 && _user.CompletedTutorial < _user.TotalTutorial)
            return;

        FailureSessionCount++;

        int sessionThreshold = UnityEngine.Random.Range(
                                           _user.AdConfigValues.MinSessionToDisplayAd,
                                           _user.AdConfigValues.MaxSessionToDisplayAd);

        TimeSpan sinceLastAd = DateTime.Now - LastAdDisplayAt;

        if (sinceLastAd.TotalMinutes > _user.AdConfigValues.TimeDiffBetweenEachAd &&
            AdsCount < _user.AdConfigValues.MaxAdsPerDay &&
            FailureSessionCount >= sessionThreshold
            )
        {
            Debug.Log("Showing Failure Ads");
            FailureSessionCount = 0;
            AdsCount = AdsCount + 1;
            LastAdDisplayAt = DateTime.Now;

            int type = UnityEngine.Random.Range(0, 1);

            if (type == 0)
            {
                ShowVideoAd(TelvabexProfile.V0_WatchVideoReward.VideoRewardType.None);
            }
            else
            {
                ShowMoreGames();
            }
        }
    }

    /// <summary>
    /// Pause-screen placement. Unlike the result screens, its threshold is the fixed config value
    /// SessionCountForPauseScreenAds rather than a random draw; with that value at 3, the third
    /// qualifying pause shows an ad.
    /// </summary>
    public static void ShowPauseScreenAds()
    {
        TelvabexProfile.ProfileV0 _user = WizardManager.Current.Profile;

        if (_user.CompletedTutorial > -1 && _user.CompletedTutorial < _user.TotalTutorial)
            return;


        PauseSessionCount++;

        TimeSpan sinceLastAd = DateTime.Now - LastAdDisplayAt;

        // The counter is at least 1 when compared, so a configured threshold of 0 or 1 lets every
        // pause that passes the time and cap gates show an ad.
        if (sinceLastAd.TotalMinutes > _user.AdConfigValues.TimeDiffBetweenEachAd &&
            AdsCount < _user.AdConfigValues.MaxAdsPerDay &&
            PauseSessionCount >= _user.AdConfigValues.SessionCountForPauseScreenAds
           )
        {
            Debug.Log("Showing PauseScreen Ads");
            PauseSessionCount = 0;
            AdsCount = AdsCount + 1;
            LastAdDisplayAt = DateTime.Now;

            int type = UnityEngine.Random.Range(0, 1);

            if (type == 0)
            {
                ShowVideoAd(TelvabexProfile.V0_WatchVideoReward.VideoRewardType.None);
            }
            else
            {
                ShowMoreGames();
            }
        }
    }


    /// <summary>
    /// Placement after the market, thresholded by SessionCountForAfterMarketAds. Both of its
    /// branches call ShowVideoAd with no reward type.
    /// </summary>
    public static void ShowAfterMarketAds()
    {
        TelvabexProfile.ProfileV0 _user = WizardManager.Current.Profile;

        if (_user.CompletedTutorial > -1 && _user.CompletedTutorial < _user.TotalTutorial)
            return;


        MarketSessionCount++;

        TimeSpan sinceLastAd = DateTime.Now - LastAdDisplayAt;

        if (sinceLastAd.TotalMinutes > _user.AdConfigValues.TimeDiffBetweenEachAd &&
            AdsCount < _user.AdConfigValues.MaxAdsPerDay &&
            MarketSessionCount >= _user.AdConfigValues.SessionCountForAfterMarketAds
           )
        {
            Debug.Log("Showing AfterMarket Ads");
            MarketSessionCount = 0;
            AdsCount = AdsCount + 1;
            LastAdDisplayAt = DateTime.Now;

            int type = UnityEngine.Random.Range(0, 1);

            if (type == 0)
            {
                ShowVideoAd(TelvabexProfile.V0_WatchVideoReward.VideoRewardType.None);
            }
            else
            {
                ShowVideoAd(TelvabexProfile.V0_WatchVideoReward.VideoRewardType.None);
            }
        }
    }

    /// <summary>
    /// Placement after a social interaction, thresholded by SessionCountForSocialInteractionAds;
    /// otherwise it follows the pause-screen flow.
    /// </summary>
    public static void ShowAfterSocialInteractionAds()
    {
        TelvabexProfile.ProfileV0 _user = WizardManager.Current.Profile;

        if (_user.CompletedTutorial > -1 && _user.CompletedTutorial < _user.TotalTutorial)
            return;

        SocialSessionCount++;

        TimeSpan sinceLastAd = DateTime.Now - LastAdDisplayAt;

        if (sinceLastAd.TotalMinutes > _user.AdConfigValues.TimeDiffBetweenEachAd &&
            AdsCount < _user.AdConfigValues.MaxAdsPerDay &&
            SocialSessionCount >= _user.AdConfigValues.SessionCountForSocialInteractionAds
           )
        {
            Debug.Log("Showing after social interaction Ads");
            SocialSessionCount = 0;
            AdsCount = AdsCount + 1;
            LastAdDisplayAt = DateTime.Now;

            int type = UnityEngine.Random.Range(0, 1);

            if (type == 0)
            {
                ShowVideoAd(TelvabexProfile.V0_WatchVideoReward.VideoRewardType.None);
            }
            else
            {
                ShowMoreGames();
            }
        }
    }

    /// <summary>
    /// Placement after watching a replay, thresholded by SessionCountForAfterWatchingReplayAds. It
    /// calls ShowVideoAd directly without choosing between ad kinds.
    /// </summary>
    public static void ShowAfterWatchingReplayAds()
    {

        TelvabexProfile.ProfileV0 _user = WizardManager.Current.Profile;
    
        if (_user.CompletedTutorial > -1 && _user.CompletedTutorial < _user.TotalTutorial)
            return;

        WatchingReplaySessionCount++;

        TimeSpan sinceLastAd = DateTime.Now - LastAdDisplayAt;

        if (sinceLastAd.TotalMinutes > _user.AdConfigValues.TimeDiffBetweenEachAd &&
            AdsCount < _user.AdConfigValues.MaxAdsPerDay &&
            WatchingReplaySessionCount >= _user.AdConfigValues.SessionCountForAfterWatchingReplayAds
           )
        {
            Debug.Log("Showing after watching replay Ads");
            WatchingReplaySessionCount = 0;
            AdsCount = AdsCount + 1;
            LastAdDisplayAt = DateTime.Now;

            ShowVideoAd(TelvabexProfile.V0_WatchVideoReward.VideoRewardType.None);
        }
    }

    /// <summary>
    /// Placement after sending or receiving a gift, thresholded by
    /// SessionCountForGiftInteractionsAds.
    /// </summary>
    public static void ShowAfterGiftInteractionAds()
    {
        TelvabexProfile.ProfileV0 _user = WizardManager.Current.Profile;

        if (_user.CompletedTutorial > -1 && _user.CompletedTutorial < _user.TotalTutorial)
            return;

        GiftSessionCount++;

        TimeSpan sinceLastAd = DateTime.Now - LastAdDisplayAt;

        if (sinceLastAd.TotalMinutes > _user.AdConfigValues.TimeDiffBetweenEachAd &&
            AdsCount < _user.AdConfigValues.MaxAdsPerDay &&
            GiftSessionCount >= _user.AdConfigValues.SessionCountForGiftInteractionsAds
           )
        {
            Debug.Log("Showing after receiving/sending Ads");
            GiftSessionCount = 0;
            AdsCount = AdsCount + 1;
            LastAdDisplayAt = DateTime.Now;

            int type = UnityEngine.Random.Range(0, 1);

            if (type == 0)
            {
                ShowVideoAd(TelvabexProfile.V0_WatchVideoReward.VideoRewardType.None);
            }
            else
            {
                ShowMoreGames();
            }

        }
    }

    /// <summary>
    /// True when either network can play a video now: Unity Ads is initialised and ready for
    /// zoneID, or the last Supersonic availability event reported true.
    /// </summary>
    public static bool isVideoAd()
    {
	    return ((Advertisement.isInitialized && Advertisement.isReady(zoneID)) || (superSonicRewardedVideoAvailability));
	}

    /// <summary>
    /// Plays a video for the given reward type, preferring Unity Ads and falling back to
    /// Supersonic, and logs an error if neither is ready. The reward is granted later, in
    /// UnityAdsVideoCompleted or RewardedVideoAdRewardedEvent, from the stored rewardType.
    /// </summary>
    public static void ShowVideoAd(TelvabexProfile.V0_WatchVideoReward.VideoRewardType type)
    {
        // Cleanup runs before the tutorial gate, so it happens even when no video is shown.
        MemoryManager.DoCleanup();

        TelvabexProfile.ProfileV0 _user = WizardManager.Current.Profile;

        // The gate is repeated here because this public method can be called directly for rewarded
        // videos, not only from the placement methods.
        if (_user.CompletedTutorial > -1 && _user.CompletedTutorial < _user.TotalTutorial)
            return;

        if (Advertisement.isInitialized && Advertisement.isReady(zoneID)) 
        {
            Debug.Log("showing video ads for type : " + type.ToString());
            // The type must be stored before Show so that the result callback sees the right one.
            rewardType = type;
            // With pause set, Unity Ads pauses the game for the video. The Supersonic path instead
            // sets Time.timeScale in VideoStartEvent and VideoEndEvent.
            Advertisement.Show(zoneID, new ShowOptions{
                pause = true,
                resultCallback = UnityAdsVideoCompleted});

            // The impression is recorded as soon as Show is requested, before the outcome is
            // known. The Supersonic branch records the same impression type.
            WizardManager.Current.AdImpression(TelvabexProfile.V0_AdImpression.AdImpressionTypes.ApplifierVideo);
        }
        else if(superSonicRewardedVideoAvailability)
        {
            Debug.Log("showing video ads for type : " + type.ToString());
            rewardType = type;
            Supersonic.Agent.showRewardedVideo();
            WizardManager.Current.AdImpression(TelvabexProfile.V0_AdImpression.AdImpressionTypes.ApplifierVideo);
        }
        else
        {
            Debug.LogError(" Advertisement is Not Ready "+isVideoAd());
        }
    }

    /// <summary>
    /// Unity Ads result handler. Failed grants nothing. Skipped offers SkipVideoCashReward only for
    /// videos requested with no reward type. Finished offers a reward by rewardType: None and Cash
    /// give CashReward, and Fuel or Nos fall back to cash when their own limit refuses. Every offer
    /// is a collect dialog, and the reward is credited only through its callback.
    /// </summary>
    public static void UnityAdsVideoCompleted(ShowResult result)
    {
        Debug.Log("AdManager: Unity Ads Callback :  - "+ result);
        // Failed and Skipped return before the reset at the end, so rewardType keeps its value
        // until the next ShowVideoAd overwrites it.
        if (result == ShowResult.Failed){
            return;
        }
        else if(result == ShowResult.Skipped){

            // A skipped video that was requested for Fuel, Nos or Cash gets no offer; only videos
            // shown with no reward type pay SkipVideoCashReward.
            if (rewardType == TelvabexProfile.V0_WatchVideoReward.VideoRewardType.None)
            {
                // The profile decides against UTC now whether cash may still be given. When it
                // refuses, the dialog shows the profile's LastError text.
                if (WizardManager.Current.Profile.CanIRewardCash(DateTime.UtcNow))
                {
                    string picMsg = "You've earned " + WizardManager.Current.Profile.AdConfigValues.SkipVideoCashReward + " Cash";
                    // CollectSkippedVideoCash is passed as the dialog callback. It reads
                    // SkipVideoCashReward again when it runs, so the credited amount follows
                    // config at collect time.
                    GuiManager.ShowCollectRewardMessage("Congratulations!", picMsg, "Collect", "Generic/money_icon",
                                                        WizardManager.Current.Profile.AdConfigValues.SkipVideoCashReward.ToString(),
                                                        CollectSkippedVideoCash,
                                                        "telvabex_atlas1", "Generic/dialogues/pr_manager", "CollectRewardMessage");
                }
                else
                {
                    GuiManager.ShowOKMessage2("Oops!",
                                             WizardManager.Current.Profile.LastError,
                                             "Ok",
                                             null,
                                             "Generic/dialogues/pr_manager", "OKmessageButton");
                }
            }
            return;
        }
        else{
            // A finished video with no reward type pays the full CashReward, the same amount a
            // Cash request gets.
            if (rewardType == TelvabexProfile.V0_WatchVideoReward.VideoRewardType.None)
            {
                if (WizardManager.Current.Profile.CanIRewardCash(DateTime.UtcNow))
                {
                    string picMsg = "You've earned " + WizardManager.Current.Profile.AdConfigValues.CashReward + " Cash";
                    GuiManager.ShowCollectRewardMessage("Congratulations!", picMsg, "Collect", "Generic/money_icon",
                                                        WizardManager.Current.Profile.AdConfigValues.CashReward.ToString(),
                                                        CollectCash,
                                                        "telvabex_atlas1", "Generic/dialogues/pr_manager", "CollectRewardMessage");
                }
                else
                {
                    GuiManager.ShowOKMessage2("Oops!",
                                             WizardManager.Current.Profile.LastError,
                                             "Ok",
                                             null,
                                             "Generic/dialogues/pr_manager", "OKmessageButton");
                }
            }
            else if (rewardType == TelvabexProfile.V0_WatchVideoReward.VideoRewardType.Fuel)
            {
                // When the fuel limit refuses, the video still pays cash if the cash limit allows.
                // Only when both refuse does the fixed daily-limit text appear instead of
                // LastError.
                if (WizardManager.Current.Profile.CanIRewardFuel(DateTime.UtcNow))
                {
                    GuiManager.ShowCollectRewardMessage("Congratulations!", "You've earned 1 slot of fuel", "Collect", "topmenu_new/fuel_icon", "1",
                                                                          CollectFuel, "telvabex_atlas1", "Generic/dialogues/pr_manager", "CollectRewardMessage");
                }
                else
                {
                    if (WizardManager.Current.Profile.CanIRewardCash(DateTime.UtcNow))
                    {
                        string picMsg = "You've earned " + WizardManager.Current.Profile.AdConfigValues.CashReward + " Cash";
                        GuiManager.ShowCollectRewardMessage("Congratulations!", picMsg, "Collect", "Generic/money_icon",
                                                            WizardManager.Current.Profile.AdConfigValues.CashReward.ToString(),
                                                            CollectCash,
                                                            "telvabex_atlas1", "Generic/dialogues/pr_manager", "CollectRewardMessage");
                    }
                    else
                    {
                        GuiManager.ShowOKMessage2("Oops!",
                                               "I'm afraid you have reached maximum daily limit",
                                               "Ok",
                                               null,
                                               "Generic/dialogues/pr_manager", "OKmessageButton");
                    }

                }
            }
            else if (rewardType == TelvabexProfile.V0_WatchVideoReward.VideoRewardType.Nos)
            {
                // Same fallback as Fuel: NOS if allowed, otherwise cash, otherwise the fixed
                // daily-limit message.
                if (WizardManager.Current.Profile.CanIRewardNos(DateTime.UtcNow))
                {
                    GuiManager.ShowCollectRewardMessage("Congratulations!", "You've earned 1 NOS", "Collect", "Generic/dialogues/daily_NOS", "1",
                                                CollectNos, "telvabex_atlas3", "Generic/dialogues/pr_manager", "CollectRewardMessage");
                }
                else
                {
                    if (WizardManager.Current.Profile.CanIRewardCash(DateTime.UtcNow))
                    {
                        string picMsg = "You've earned " + WizardManager.Current.Profile.AdConfigValues.CashReward + " Cash";
                        GuiManager.ShowCollectRewardMessage("Congratulations!", picMsg, "Collect", "Generic/money_icon",
                                                            WizardManager.Current.Profile.AdConfigValues.CashReward.ToString(),
                                                            CollectCash,
                                                            "telvabex_atlas1", "Generic/dialogues/pr_manager", "CollectRewardMessage");
                    }
                    else
                    {
                        GuiManager.ShowOKMessage2("Oops!",
                                               "I'm afraid you have reached maximum daily limit",
                                               "Ok",
                                               null,
                                               "Generic/dialogues/pr_manager", "OKmessageButton");
                    }
                }
            }
	        else if (rewardType == TelvabexProfile.V0_WatchVideoReward.VideoRewardType.Cash)
	        {
	            // A Cash request behaves like a video with no reward type.
	            if (WizardManager.Current.Profile.CanIRewardCash(DateTime.UtcNow))
	            {
		            string picMsg = "You've earned " + WizardManager.Current.Profile.AdConfigValues.CashReward + " Cash";
		            GuiManager.ShowCollectRewardMessage("Congratulations!", picMsg, "Collect", "Generic/money_icon",
			            WizardManager.Current.Profile.AdConfigValues.CashReward.ToString(),
			            CollectCash,
			            "telvabex_atlas1", "Generic/dialogues/pr_manager", "CollectRewardMessage");
	            }
	            else
	            {
		            GuiManager.ShowOKMessage2("Oops!",
			            WizardManager.Current.Profile.LastError,
			            "Ok",
			            null,
			            "Generic/dialogues/pr_manager", "OKmessageButton");
	            }
	        }
        }
        // Reset so that a later callback without a fresh ShowVideoAd is treated as a video with no
        // reward type.
        rewardType = TelvabexProfile.V0_WatchVideoReward.VideoRewardType.None;      
    }

    /// <summary>
    /// Dialog callback for the fuel offer; it credits one unit through WatchVideoReward and ignores
    /// both parameters.
    /// </summary>
    static void CollectFuel(Action self, object data)
    {
        Debug.Log("Collecting Fuel");
        WizardManager.Current.WatchVideoReward(TelvabexProfile.V0_WatchVideoReward.VideoRewardType.Fuel, 1);
    }

    /// <summary>
    /// Dialog callback for the NOS offer; it credits one NOS through WatchVideoReward.
    /// </summary>
    static void CollectNos(Action self, object data)
    {
        Debug.Log("Collecting Nos");
        WizardManager.Current.WatchVideoReward(TelvabexProfile.V0_WatchVideoReward.VideoRewardType.Nos, 1);

    }

    /// <summary>
    /// Dialog callback for a finished-video cash offer; the amount is read from CashReward when the
    /// player collects.
    /// </summary>
    static void CollectCash(Action self, object data)
    {
        Debug.Log("Collecting Cash");
        WizardManager.Current.WatchVideoReward(TelvabexProfile.V0_WatchVideoReward.VideoRewardType.Cash,
                                                WizardManager.Current.Profile.AdConfigValues.CashReward);
    }

    /// <summary>
    /// Dialog callback for a skipped-video offer. It is recorded under the Cash reward type with
    /// SkipVideoCashReward as the amount.
    /// </summary>
    static void CollectSkippedVideoCash(Action self, object data)
    {
        Debug.Log("Collecting CollectSkippedVideoCash");
        WizardManager.Current.WatchVideoReward(TelvabexProfile.V0_WatchVideoReward.VideoRewardType.Cash,
                                                WizardManager.Current.Profile.AdConfigValues.SkipVideoCashReward);
    }

    /// <summary>
    /// Picks one interstitial network by config and shows an OK dialog naming it. Random.Range(0,
    /// 100) gives 0 to 99, so FlurryAdsProbability 30 picks Flurry on 30 of the 100 values when
    /// FlurryAdsFlag is set. Otherwise Chartboost, then TapForTap, are tried by their flags, and
    /// nothing happens when no flag is set.
    /// </summary>
    static void ShowAds()
    {
        TelvabexProfile.ProfileV0 _user = WizardManager.Current.Profile;

        if (_user.CompletedTutorial > -1 && _user.CompletedTutorial < _user.TotalTutorial)
            return;

        int rand = UnityEngine.Random.Range(0, 100);

        if (rand < _user.AdConfigValues.FlurryAdsProbability && _user.AdConfigValues.FlurryAdsFlag)
        {
            // Each branch creates a new GameObject and hands it to ShowOKMessage.
            GameObject go = new GameObject("Flurry Ads Message");
            GuiManager.ShowOKMessage(go, "Flurry Ads", "Generic/dialogues/pr_manager", "It will show ad in IOS here", "OK",string.Empty,string.Empty,string.Empty);
        }
        else if (_user.AdConfigValues.ChartBoostAds)
        {
            GameObject go = new GameObject("Chartboost Ads Message");
            GuiManager.ShowOKMessage(go, "Chartboost Ads", "Generic/dialogues/pr_manager", "It will show ad in IOS here", "OK", string.Empty, string.Empty, string.Empty);
        }
        else if (_user.AdConfigValues.TapForTapAds)
        {
            GameObject go = new GameObject("TapForTap Ads Message");
            GuiManager.ShowOKMessage(go, "TapForTap Ads", "Generic/dialogues/pr_manager", "It will show ad in IOS here", "OK", string.Empty, string.Empty, string.Empty);
        }
    }

    /// <summary>
    /// Opens Chartboost's more-apps page if it was cached in Start and records a MoreGames
    /// impression; otherwise it tells the player that none are available.
    /// </summary>
    public static void ShowMoreGames()
    {
        TelvabexProfile.ProfileV0 _user = WizardManager.Current.Profile;

        if (_user.CompletedTutorial > -1 && _user.CompletedTutorial < _user.TotalTutorial)
            return;

        if (Chartboost.hasMoreApps(CBLocation.Default))
        {
            Debug.Log("Showing More games");
            Chartboost.showMoreApps(CBLocation.Default);
            WizardManager.Current.AdImpression(TelvabexProfile.V0_AdImpression.AdImpressionTypes.MoreGames);
        }
        else
        {
            GameObject go = new GameObject("More Games Message");
            GuiManager.ShowOKMessage(go, "More Games", "Generic/dialogues/pr_manager", "No More apps available now, Please try later", "OK", string.Empty, string.Empty, string.Empty);
        }
    }

    /// <summary>
    /// Maps a streak day to its NOS reward. Days 1 to 5 use their own config value, and any other
    /// day, such as 0, 7 or -1, gets the five-day amount. Example: day 3 returns ThreeDayNosReward,
    /// and day 9 returns FiveDayNosReward.
    /// </summary>
    public static int GetDailyRewardNos(int day)
    {
        int rewardAmount = 0;
        switch (day)
        {
            case 1:
                rewardAmount = WizardManager.Current.Profile.AdConfigValues.OneDayNosReward;
                break;
            case 2:
                rewardAmount = WizardManager.Current.Profile.AdConfigValues.TwoDayNosReward;
                break;
            case 3:
                rewardAmount = WizardManager.Current.Profile.AdConfigValues.ThreeDayNosReward;
                break;
            case 4:
                rewardAmount = WizardManager.Current.Profile.AdConfigValues.FourDayNosReward;
                break;
            case 5:
                rewardAmount = WizardManager.Current.Profile.AdConfigValues.FiveDayNosReward;
                break;
	        default:
		        rewardAmount = WizardManager.Current.Profile.AdConfigValues.FiveDayNosReward;
		        break;
        }
        return rewardAmount;
    }

    //Supersonic

    void RewardedVideoInitSuccessEvent()
    {
        // Init outcomes are only logged; whether Supersonic can play is tracked separately by
        // VideoAvailabilityChangedEvent.
        Debug.Log("Supersonic : RewardedVideoInitSuccessEvent");
    }

    void RewardedVideoInitFailEvent(SupersonicError error)
    {
        Debug.Log("Supersonic : Init rewarded video error " + error);
    }

    void RewardedVideoAdOpenedEvent()
    {
        // Opening and closing are only logged; gameplay is frozen and resumed by VideoStartEvent
        // and VideoEndEvent.
        Debug.Log("Supersonic : RewardedVideoAdOpenedEvent");
    }

    void RewardedVideoAdClosedEvent()
    {
        Debug.Log("Supersonic : RewardedVideoAdClosedEvent");
    }

    void VideoAvailabilityChangedEvent(bool available)
    {
	    // This flag is what ShowVideoAd and isVideoAd test to decide whether Supersonic can play.
	    superSonicRewardedVideoAvailability = available;
        Debug.Log("Supersonic : VideoAvailabilityChangedEvent : " + superSonicRewardedVideoAvailability);
    }

    // Invoked when the video ad starts playing. 
	void VideoStartEvent()
	{
		// Setting timeScale to 0 stops time-scaled gameplay while the video plays.
		Time.timeScale = 0f;
		Debug.Log("Supersonic : VideoStartEvent");
	}

    // Invoked when the video ad finishes playing. 
	void VideoEndEvent()
	{
		// Restores timeScale to exactly 1, not to whatever value it had before the video started.
		Time.timeScale = 1f;
		Debug.Log("Supersonic : VideoEndEvent");
	}

    // The user has completed the video and should be presented a reward. 
    void RewardedVideoAdRewardedEvent(int amount)
    {
        // Supersonic's reward callback. The SDK's amount is only logged; the offer comes from
        // rewardType and config, following the same choices as a finished Unity Ads video.
        Debug.Log("Supersonic : RewardedVideoAdRewardedEvent : " + amount);
        TelvabexProfile.ProfileV0 _user = WizardManager.Current.Profile;

        if (rewardType == TelvabexProfile.V0_WatchVideoReward.VideoRewardType.None)
        {
            if (_user.CanIRewardCash(DateTime.UtcNow))
            {
                string picMsg = "You've earned " + _user.AdConfigValues.CashReward + " Cash";
                GuiManager.ShowCollectRewardMessage("Congratulations!", picMsg, "Collect", "Generic/money_icon",
                     _user.AdConfigValues.CashReward.ToString(),
                                                    CollectCash,
                                                    "telvabex_atlas1", "Generic/dialogues/pr_manager", "CollectRewardMessage");
            }
            else
            {
                GuiManager.ShowOKMessage2("Oops!",
                                         _user.LastError,
                                         "Ok",
                                         null,
                                         "Generic/dialogues/pr_manager", "OKmessageButton");
            }
        }
        else if (rewardType == TelvabexProfile.V0_WatchVideoReward.VideoRewardType.Fuel)
        {
            // Fuel and NOS requests fall back to cash when their own limit refuses, and show the
            // fixed daily-limit text when cash is refused too.
            if (_user.CanIRewardFuel(DateTime.UtcNow))
            {
                GuiManager.ShowCollectRewardMessage("Congratulations!", "You've earned 1 slot of fuel", "Collect", "topmenu_new/fuel_icon", "1",
                                                                      CollectFuel, "telvabex_atlas1", "Generic/dialogues/pr_manager", "CollectRewardMessage");
            }
            else
            {
                if (_user.CanIRewardCash(DateTime.UtcNow))
                {
                    string picMsg = "You've earned " + _user.AdConfigValues.CashReward + " Cash";
                    GuiManager.ShowCollectRewardMessage("Congratulations!", picMsg, "Collect", "Generic/money_icon",
                         _user.AdConfigValues.CashReward.ToString(),
                                                        CollectCash,
                                                        "telvabex_atlas1", "Generic/dialogues/pr_manager", "CollectRewardMessage");
                }
                else
                {
                    GuiManager.ShowOKMessage2("Oops!",
                                           "I'm afraid you have reached maximum daily limit",
                                           "Ok",
                                           null,
                                           "Generic/dialogues/pr_manager", "OKmessageButton");
                }

            }
        }
        else if (rewardType == TelvabexProfile.V0_WatchVideoReward.VideoRewardType.Nos)
        {
            if (_user.CanIRewardNos(DateTime.UtcNow))
            {
                GuiManager.ShowCollectRewardMessage("Congratulations!", "You've earned 1 NOS",
                                                     "Collect", 
                                                     "Generic/dialogues/daily_NOS",
                                                     "1",
                                                     CollectNos, 
                                                     "telvabex_atlas3", 
                                                     "Generic/dialogues/pr_manager", "CollectRewardMessage");
            }
            else
            {
                if (_user.CanIRewardCash(DateTime.UtcNow))
                {
                    string picMsg = "You've earned " + _user.AdConfigValues.CashReward + " Cash";
                    GuiManager.ShowCollectRewardMessage("Congratulations!", picMsg, "Collect", "Generic/money_icon",
                        _user.AdConfigValues.CashReward.ToString(),
                                                        CollectCash,
                                                        "telvabex_atlas1", "Generic/dialogues/pr_manager", "CollectRewardMessage");
                }
                else
                {
                    GuiManager.ShowOKMessage2("Oops!",
                                           "I'm afraid you have reached maximum daily limit",
                                           "Ok",
                                           null,
                                           "Generic/dialogues/pr_manager", "OKmessageButton");
                }
            }
        }
	    else if (rewardType == TelvabexProfile.V0_WatchVideoReward.VideoRewardType.Cash)
	    {
	        if (_user.CanIRewardCash(DateTime.UtcNow))
	        {
		        string picMsg = "You've earned " + _user.AdConfigValues.CashReward + " Cash";
		        GuiManager.ShowCollectRewardMessage("Congratulations!", picMsg, "Collect", "Generic/money_icon",
			        _user.AdConfigValues.CashReward.ToString(),
			        CollectCash,
			        "telvabex_atlas1", "Generic/dialogues/pr_manager", "CollectRewardMessage");
	        }
	        else
	        {
		        GuiManager.ShowOKMessage2("Oops!",
			        _user.LastError,
			        "Ok",
			        null,
			        "Generic/dialogues/pr_manager", "OKmessageButton");
	        }
	    }
        // Reset after every Supersonic reward event. The Unity Ads path, by contrast, skips its
        // reset on Failed and Skipped.
        rewardType = TelvabexProfile.V0_WatchVideoReward.VideoRewardType.None;
    }
}
