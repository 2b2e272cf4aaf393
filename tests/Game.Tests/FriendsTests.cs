/*
 * Checks the friends-activity list, received gifts and Facebook sign-in against a local profile
 * server. Each test starts it with StartServer, optionally rewriting its data first, builds the
 * "friends", "gifts" or "facebook" world, runs scripted commands and asserts on the text they
 * return, on PlayerPrefs and on reminder lines in the Debug log. StopServer makes later requests
 * fail, which the error cases use. Tests that sign in through FB sign out again so the next one
 * starts signed out.
 */
using System;
using System.IO;
using System.Linq;
using TelvabexProfile;
using UnityEngine;
using Xunit;

/// <summary>
/// Friends' activity, received gifts and the Facebook sign-in, against the profile server stand-in.
/// </summary>
public class FriendsTests : WorldTest
{


	/// <summary>
	/// Counts log lines that begin with "[Log] Reminder " and the type, so Reminders("ReceiveGift")
	/// counts every line starting "[Log] Reminder ReceiveGift"; as a prefix match it also counts
	/// longer type names that start the same way.
	/// </summary>
	static int Reminders(string type) => Debug.Lines.Count(l => l.StartsWith("[Log] Reminder " + type));

	/// <summary>
	/// Renames the player and saves the profile before Build, so the world built next plays as that
	/// name; the tests use "Lonely", who has no activity or requests, and "Nobody", whom the server
	/// does not know.
	/// </summary>
	static void PlayAs(string name)
	{
		Profile.Name = name;
		WizardManager.Current.Save();
	}

	[Fact]
	public void Friends_ListsOthersActivity_WithOneReminder()
	{
		StartServer();
		Build("friends");
		string shown = Run("show");

		// The player's own activity ("Racer won his first race") is left out, two friends' entries
		// are listed, no popup appears and exactly one WhatFriendsUpto reminder is logged.
		Assert.Contains("nameLabel  label \"Ana Lima\"\n      Label  label \"Ana won a race downtown\"", shown);
		Assert.Contains("Label  label \"Ben bought a new car\"", shown);
		Assert.Equal(2, Count(shown, "FBFriendActivity(Clone)"));
		Assert.DoesNotContain("Racer won his first race", shown);
		Assert.DoesNotContain("PopupMessage", shown);
		Assert.Equal(1, Reminders("WhatFriendsUpto"));
	}

	[Fact]
	public void PlayerWithNoRequests_FriendsPlaceholder_GiftsNoRequests_NoReminders()
	{
		StartServer();
		PlayAs("Lonely");
		Build("friends");
		// An empty list still shows one NoFBFriendActivity entry with an empty name label, the
		// gifts screen shows NoRequests, and neither screen logs a reminder.
		Assert.Contains("NoFBFriendActivity(Clone)\n      nameLabel  label \"\"\n      Label  label \"No friend activity recorded yet\"", Run("show friends"));
		Build("gifts");
		string shown = Run("show gifts");

		Assert.Contains("NoRequests  label", shown);
		Assert.DoesNotContain("FBRecieveGift", shown);
		Assert.Equal(0, Reminders("ReceiveGift") + Reminders("WhatFriendsUpto"));
	}

	[Fact]
	public void ServerError_OrNoServer_ShowsErrorDialog()
	{
		StartServer();
		PlayAs("Nobody");
		Build("friends");
		string shown = Run("show");
		// A server error reply shows its message in a dialog while the placeholder still appears;
		// with the server stopped, the gifts screen shows the "oops!" OKMessage instead of
		// NoRequests or a popup.
		Assert.Contains("Message  label \"Unknown player: Nobody\"", shown);
		Assert.Contains("No friend activity recorded yet", shown);

		StopServer();
		Build("gifts");
		shown = Run("show");
		Assert.Contains("OKMessage\n  Title  label \"oops!\"", shown);
		Assert.DoesNotContain("NoRequests", shown);
		Assert.DoesNotContain("PopupMessage", shown);
	}

	[Fact]
	public void Gifts_ListsActionableOnly_KeepsHighestId_RequestButtonPressesGiftButton()
	{
		StartServer();
		Build("gifts");
		string shown = Run("show gifts");
		int giftPresses = 0;
		// The handler is added after "show gifts", so it counts only presses caused by clicking
		// RequestButton: that click must press GiftButton once.
		GameObject.Find("FBGUI").GetComponent<FBGUI>().GiftButton.OnClicked += (self, data) => giftPresses++;
		Run("click RequestButton");

		Assert.Equal(3, Count(shown, "FBRecieveGift(Clone)"));
		Assert.Contains("nameLabel  label \"Cleo Marchetti\"\n      Label  label \"Cleo sent you 500 coins\"", shown);
		Assert.Contains("Label  label \"Cleo answered your request for gems\"", shown);
		Assert.Contains("Label  label \"Ben sent you 5 gems\"", shown);
		Assert.DoesNotContain("NoRequests", shown);
		Assert.Equal(1, giftPresses);
		// Three requests are listed, and the highest listed request ID, 11, is stored under the
		// Racer_LastGiftID key.
		Assert.Equal(11, PlayerPrefs.GetInt("Racer_LastGiftID"));
		Assert.Equal(1, Reminders("ReceiveGift"));
	}

	[Fact]
	public void Gifts_AtMostTen_IdKeptUpToTheEleventh()
	{
		// Builds twelve gift requests with IDs 100 to 111, each payload a nested JSON string
		// (hence the escaped quotes), and puts them ahead of the server's existing requests.
		string gifts = string.Concat(Enumerable.Range(100, 12).Select(i =>
			"{\"ID\":" + i + ",\"Type\":3,\"SenderName\":\"Ana\",\"ReceiverName\":\"Racer\",\"Payload\":\"{\\\"Text\\\":\\\"gift " + i + "\\\"}\"},"));
		StartServer(data => data.Replace("\"Requests\": [", "\"Requests\": [" + gifts));
		Build("gifts");
		string shown = Run("show gifts");

		// Only ten are listed, "gift 109" among them, yet the stored ID is 110, the eleventh.
		Assert.Equal(10, Count(shown, "FBRecieveGift(Clone)"));
		Assert.Contains("\"gift 109\"", shown);
		Assert.Equal(110, PlayerPrefs.GetInt("Racer_LastGiftID"));
	}

	[Fact]
	public void Facebook_LogInFillsFriendsAndGamePlayers_AchievementOnce_LogOutClears()
	{
		// Signing out first makes the LogInButton click a fresh sign-in.
		FB.Logout();
		StartServer();
		Build("facebook");
		int status = 0, info = 0;
		Profile.OnFacebookLogInStatusChanged += () => status++;
		Profile.OnFacebookInfoChanged += () => info++;
		// Garage performance 95.7 shows as "garage 2 (95)", cut to a whole number rather than
		// rounded.
		Profile.Snapshot.LastGarage = 2;
		Profile.Snapshot.LastGaragePerformance = 95.7;
		string shown = Run("click LogInButton", "wait 3", "profile");

		Assert.Contains("facebook me 100001 Local Racer  hood 0 (0)  garage 2 (95)  game 0 (0)  picture 128x128", shown);
		Assert.Contains("facebook friend 200002 Sara Kowalski  picture http://127.0.0.1/pictures/200002.png", shown);
		Assert.Contains("game friend 100002 Ana Lima  hood 2 (640)  garage 1 (610)  game 2 (655)  profile Ana  trophies 31  league 2", shown);
		Assert.Equal(3, Count(shown, "\ngame friend "));
		Assert.Contains("achievement FacebookLoginTelvabex 1/1", shown);
		// One sign-in fires the status and info events once each and grants the achievement once;
		// signing out fires status a second time and removes every Facebook and game-friend line.
		Assert.Equal((1, 1), (status, info));

		shown = Run("click LogOutButton", "wait 0.5", "profile");
		Assert.DoesNotContain("facebook", shown);
		Assert.DoesNotContain("game friend", shown);
		Assert.Equal(2, status);
	}

	[Fact]
	public void SessionRestoredAtInit_LoadsFriends_NoAchievementOnceLoginRewardTaken()
	{
		StartServer();
		// Claiming the Facebook login reward and signing in before Build makes the session exist
		// at start-up, so friends load without a click and no achievement is granted; FB.Logout
		// afterwards keeps the session out of later tests.
		WizardManager.Current.SocialReward(V0_SocialReward.SocialRewardTypes.LoginFacebook, DateTime.UtcNow);
		FB.Login("", r => { });
		Build("facebook");
		string shown = Run("wait 3", "profile");
		FB.Logout();

		Assert.Contains("game friend 100003 Ben Okafor  hood 1 (410)", shown);
		Assert.DoesNotContain("achievement FacebookLoginTelvabex", shown);
	}

	[Fact]
	public void FriendsServer_KnowsFewer_ReplacesList_Unreachable_KeepsGraphFriends_BothFireStatus()
	{
		// Points FB at a temporary friends file listing 100002 and 999; finally signs out and
		// restores the original path.
		string file = FB.FriendsFile;
		FB.FriendsFile = Path.Combine(Application.persistentDataPath, "friends.json");
		File.WriteAllText(FB.FriendsFile, "{\"friends\":[{\"id\":\"100002\",\"name\":\"Ana\"},{\"id\":\"999\",\"name\":\"Zed\"}]}");
		try
		{
			FB.Logout();
			StartServer();
			Build("facebook");
			int status = 0;
			Profile.OnFacebookLogInStatusChanged += () => status++;
			string shown = Run("click LogInButton", "wait 3", "profile");
			// The server knows only 100002, so the list becomes that one friend under the server's
			// name "Ana Lima" rather than the file's "Ana".
			Assert.Equal(1, Count(shown, "\ngame friend "));
			Assert.Contains("game friend 100002 Ana Lima  hood 2 (640)", shown);
			Assert.Contains("server friends count = 1", shown);

			StopServer();
			// With the server stopped, a second sign-in keeps both friends from the file, Zed with
			// zero scores, and still fires the status event, making 2.
			shown = Run("click LogInButton", "wait 3", "profile");
			Assert.Equal(2, Count(shown, "\ngame friend "));
			Assert.Contains("game friend 999 Zed  hood 0 (0)", shown);
			Assert.Equal(2, status);
		}
		finally
		{
			FB.Logout();
			FB.FriendsFile = file;
		}
	}
}
