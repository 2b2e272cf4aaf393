// Stand-in for Unity Ads (UnityEngine.Advertisements): a plain ad service that shows nothing.
namespace UnityEngine.Advertisements
{
	/// <summary>Ads are ready once initialized; Show reports <see cref="NextResult"/> to the callback at once.</summary>
	public static class Advertisement
	{
		/// <summary>Host setting: false plays a platform without Unity Ads (reset to true by Engine.Reset).</summary>
		public static bool isSupported { get; set; } = true;
		public static bool allowPrecache { get; set; }
		public static bool isInitialized { get; private set; }

		/// <summary>Host setting: what the next Show reports (default Finished; reset by Engine.Reset).</summary>
		public static ShowResult NextResult { get; set; } = ShowResult.Finished;

		internal static void Reset()
		{
			isInitialized = false;
			isSupported = true;
			NextResult = ShowResult.Finished;
		}

		public static void Initialize(string appId, bool testMode)
		{
			isInitialized = true;
		}

		public static bool isReady(string zoneId)
		{
			return isInitialized;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			options.resultCallback(NextResult); 
		}
	}

	/// <summary>How to show an ad and whom to tell the result.</summary>
	public class ShowOptions
	{
		public bool pause { get; set; }
		public System.Action<ShowResult> resultCallback { get; set; }
	}

	/// <summary>How an ad ended.</summary>
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}
}
