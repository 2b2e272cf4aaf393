// Stand-in for the Game Center / Google Play sign-in: nothing signs in; a request is only logged.
using UnityEngine;

/// <summary>
/// Asks the platform to sign the player in.
/// </summary>
public static class GCManager2
{
	public static void ShowLogin()
	{
		Debug.Log("Sign-in requested");
	}
}
