// Stand-in for the Supersonic rewarded video SDK: the events it raises to the game.

/// <summary>
/// Static events of the rewarded video; the agent raises them.
/// </summary>
public static class SupersonicEvents
{
	public static event System.Action onRewardedVideoInitSuccessEvent;
	public static event System.Action<SupersonicError> onRewardedVideoInitFailEvent;
	public static event System.Action onRewardedVideoAdOpenedEvent;
	public static event System.Action<int> onRewardedVideoAdRewardedEvent;
	public static event System.Action onRewardedVideoAdClosedEvent;
	public static event System.Action<bool> onVideoAvailabilityChangedEvent;
	public static event System.Action onVideoStartEvent;
	public static event System.Action onVideoEndEvent;

	internal static void RewardedVideoReady()
	{
		onRewardedVideoInitSuccessEvent?.Invoke();
		onVideoAvailabilityChangedEvent?.Invoke(true);
	}

	internal static void RewardedVideoWatched(int amount)
	{
		onRewardedVideoAdOpenedEvent?.Invoke();
		onVideoStartEvent?.Invoke();
		onVideoEndEvent?.Invoke();
		onRewardedVideoAdRewardedEvent?.Invoke(amount);
		onRewardedVideoAdClosedEvent?.Invoke();
	}
}
