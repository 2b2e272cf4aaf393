// Stand-in for the Supersonic rewarded video SDK: the agent. No video is fetched or played; a
// show runs the events of a video watched to the end.

/// <summary>
/// The SDK's entry; Agent starts it, loads rewarded videos and shows one.
/// </summary>
public class Supersonic
{
	public static readonly Supersonic Agent = new Supersonic();

	public void start()
	{
	}

	/// <summary>
	/// Rewarded videos are ready at once: init success, then availability true.
	/// </summary>
	public void initRewardedVideo(string appKey, string userId)
	{
		SupersonicEvents.RewardedVideoReady();
	}

	public void onPause()
	{
	}

	public void onResume()
	{
	}

	/// <summary>
	/// Opened, started, ended, rewarded (1) and closed, in that order.
	/// </summary>
	public void showRewardedVideo()
	{
		SupersonicEvents.RewardedVideoWatched(1);
	}
}
