// Stand-in for the Chartboost ad SDK: the "more apps" page. Nothing is fetched or shown; a
// cached location is ready at once and each show is counted.
using System.Collections.Generic;

namespace ChartboostSDK
{
	/// <summary>
	/// Caches and shows the "more apps" page per location.
	/// </summary>
	public static class Chartboost
	{
		/// <summary>
		/// How many times the "more apps" page was shown.
		/// </summary>
		public static int moreAppsShown;

		static readonly HashSet<string> cached = new HashSet<string>();

		public static void cacheMoreApps(CBLocation location)
		{
			cached.Add(location.name);
		}

		public static bool hasMoreApps(CBLocation location)
		{
			return cached.Contains(location.name);
		}

		public static void showMoreApps(CBLocation location)
		{
			moreAppsShown++;
		}
	}
}
