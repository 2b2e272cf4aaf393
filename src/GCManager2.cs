// Stand-in for the Game Center / Google Play sign-in: nothing signs in; a request is logged and counted.
using UnityEngine;

/// <summary>
/// Asks the platform to sign the player in.
/// </summary>
public static class GCManager2
{
	/// <summary>How many sign-ins were requested.</summary>
	public static int LoginRequests;

	public static void ShowLogin()
	{
		LoginRequests++;
		Debug.Log("Sign-in requested");
	}
}
