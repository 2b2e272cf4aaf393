using System.Linq;
using TelvabexProfile;
using UnityEngine;
using Xunit;

/// <summary>
/// The PDA: its inbox from the profile server stand-in, the news clicks, and the achievements, battle log,
/// news and events tabs.
/// </summary>
public class PdaTests : WorldTest
{


	/// <summary>
	/// Tests that need the inbox start the server before calling this, because the inbox is read
	/// when the pda opens.
	/// </summary>
	string Open()
	{
		Build("pda");
		return Run("click pdaButton", "show pda");
	}

	[Fact]
	public void Pda_OpensOnTheInboxWithTheServersNews_CountsThemOnce_AndCloseGivesTheCameraBack()
	{
		StartServer();
		string shown = Open();

		// The default server data gives four rows, and a fresh player has seen none of them, so
		// the badge also reads 4.
		Assert.Equal(4, Count(shown, "InboxNotification(Clone)"));
		Assert.Contains("Label  label \"Take a car for a test drive\"", shown);
		Assert.Contains("inboxBadge\n      notificationLabel  label \"4\"", shown);
		Assert.DoesNotContain("lowerPart", Run("show topMenu"));
		Assert.Contains("garageCamera  CameraRotate (off)", Run("show garageCamera"));
		// After closing, the dump no longer marks CameraRotate as off, so the garage camera turns
		// again.
		Assert.Equal("garageCamera\n", Run("click closeButton", "show garageCamera"));
		// Opening stored the newest id as seen, so the reopened inbox has no badge.
		Assert.DoesNotContain("inboxBadge", Run("click pdaButton", "show Inbox"));
	}

	[Fact]
	public void Inbox_CountsOnlyIdsAboveThePlayersLastSeen_InAnyOrder_AfreshOnEachLoad()
	{
		StartServer(d => d.Replace("\"ID\": \"1\"", "\"ID\": \"9\""));
		Build("pda");
		// Ids are compared against the last one seen, not against row order. With 2 seen and id 1
		// replaced by 9, the badge reads 3 and the stored value becomes 9.
		PlayerPrefs.SetInt("Racer_LastInboxNotificationID", 2);

		Assert.Contains("notificationLabel  label \"3\"", Run("click pdaButton", "show Inbox"));
		Assert.Equal(9, PlayerPrefs.GetInt("Racer_LastInboxNotificationID"));
		StopServer();
		// After the restart, only id 10 lies above 9, so the badge reads 1. Reopening the Inbox
		// tab recounts it.
		StartServer(d => d.Replace("\"ID\": \"1\"", "\"ID\": \"10\""));
		Assert.Contains("notificationLabel  label \"1\"", Run("click AchievementsButton", "click Inbox", "show Inbox"));
	}

	[Fact]
	public void StoppedServer_ShowsTheWelcomeRowOnly()
	{
		StartServer();
		StopServer();
		string shown = Open();

		Assert.Equal(1, Count(shown, "InboxNotification(Clone)"));
		Assert.Contains("label \"Welcome to TelvabexGarage, Have fun and don't forget to invite your friends.\"", shown);
		// The welcome row shown when the server is down never counts as news.
		Assert.DoesNotContain("inboxBadge", shown);
	}

	[Fact]
	public void NewsClicks_LoadCarSetsUpTheCalendarGameOfItsHood_LoadDriverPlaysTheDriver_LoadMarketOpensTheMarket()
	{
		StartServer();
		Open();
		// This LoadCar row selects hood 0, garage 1, game 0. It plays car 0 with no driver (-1)
		// and limits the market to that car.
		Run("click inboxRows#3");
		SnapshotV0 s = Profile.Snapshot;
		GamePropertyV0 game = Profile.Areas[0].Garages[1].Games[0];
		Assert.Equal((0, 1, 0), (s.LastHood, s.LastGarage, s.LastGame));
		Assert.Equal(new[] { -1 }, s.PlayingDrivers);
		Assert.Equal(new[] { 0 }, s.PlayingCars);
		Assert.Equal(new[] { "Car_Coupe_1" }, game.MarketRestriction);
		Assert.True(game.CareerAI);
		Assert.Same(game, ((TeamVSTeam)Object.FindObjectOfType(typeof(TeamVSTeam))).overrideGame);

		// A LoadDriver row does the reverse: driver 0 plays, the car slot becomes -1, and the play
		// type becomes Crew.
		Run("click inboxRows#4");
		Assert.Equal(new[] { 0 }, s.PlayingDrivers);
		Assert.Equal(new[] { -1 }, s.PlayingCars);
		Assert.Equal(ProfileV0.PlayType.Crew, Profile.playType);

		Assert.Contains("Screen requested: Market", Run("click inboxRows#1"));
		Assert.Null(GameObject.Find("newsWindow"));
	}

	[Fact]
	public void NewsClick_UsesTheItemsLevelAsHood_AndDoesNothingWithoutAListener()
	{
		StartServer();
		Open();
		GameObject row = GameObject.Find("inboxRows").transform.GetChild(0).gameObject;
		// Row 0 is rewritten as a LoadCar for Car_Coupe_3. The hood then comes from that item's
		// level, giving hood 2.
		row.GetComponent<InboxNotification>().Setup(new PRManager.Notification { ID = "7", Action = "LoadCar", Data = "Car_Coupe_3" });
		Run("click inboxRows#1");
		Assert.Equal((2, 1), (Profile.Snapshot.LastHood, Profile.Snapshot.LastGarage));

		Object.DestroyImmediate(GameObject.Find("prManager"));
		// LastScreen is cleared first, so a null afterwards proves the click requested no screen.
		TelvabexGUI.MainGui.LastScreen = null;
		Assert.Contains("PRManageListener not found!", Run("click inboxRows#2"));
		Assert.Null(TelvabexGUI.MainGui.LastScreen);
	}

	[Fact]
	public void Achievements_GoldOnly_CompleteUnclaimedFirst_ThenByWholeProgress_AndBadgesCount()
	{
		Build("pda");
		Achievement[] a = Profile.Achievements.achievements.ToArray();
		// Rows show count/target. A complete, unclaimed row sorts first, then claimed ones, then
		// incomplete ones. Free has gold 0 and is hidden. The two complete, unclaimed rows make
		// the badge 2.
		a[0].Count = 2;
		a[1].Count = 2;
		a[2].Count = 5;
		Profile.Achievements.achievements.Add(new Achievement { Name = "Done", Gold = 1, Count = 1, Claimed = true });
		Profile.Achievements.achievements.Add(new Achievement { Name = "Free", Gold = 0 });
		Profile.Snapshot.NumOfDefenceWin = 2;
		Profile.Snapshot.NumOfDefenceLose = 1;
		Profile.BattleLogsNotificationsCount = 1;
		string shown = Run("click pdaButton", "show pda", "click AchievementsButton", "show offset");

		Assert.Contains("offset\n  row0  label \"Social racer  2/1  gold 5\"\n  row1  label \"Wall tapper  5/5  gold 3\"\n"
			+ "  row2  label \"Done  1/1  gold 1  claimed\"\n  row3  label \"Tuner  2/3  gold 10\"\n", shown);
		Assert.DoesNotContain("Free", shown);
		Assert.Contains("achievementBadge\n      notificationLabel  label \"2\"", shown);
		Assert.Contains("battleBadge\n      notificationLabel  label \"2\"", shown);
	}

	[Fact]
	public void DestroyedMenu_NeverShownRaisesNothing_ShownIsNoLongerCalledOnGemChanges()
	{
		Build("pda");
		TelvabexGUI.MainGui.pdaGui.gameObject.SetActive(true);
		Object.DestroyImmediate(TelvabexGUI.MainGui.pdaGui.gameObject);
		// Destroying a pda that was never shown must not throw. The second half passes only if a
		// gems change after destruction reaches no dead menu.
		Assert.DoesNotContain(Debug.Lines, l => l.StartsWith("[Exception]"));

		Engine.Reset();
		Open();
		Profile.Achievements.achievements[0].Count = 1;
		Object.DestroyImmediate(TelvabexGUI.MainGui.pdaGui.gameObject);
		Profile.OnGemsChangedFire();
	}

	[Fact]
	public void BattleLogTab_MakesOneViewHoweverOftenPressed_AnotherTabOrCloseDestroysIt()
	{
		Open();
		// Counting across all objects means a second press that stacked another view would show up
		// as 2.
		int Views() => Engine.AllObjects.Count(o => o.GetComponent<battleLogsGui>() != null);
		Run("click BattlelogButton", "click BattlelogButton");
		Assert.Equal(1, Views());
		Run("click Inbox");
		Assert.Equal(0, Views());
		Run("click BattlelogButton", "click closeButton");
		Assert.Equal(0, Views());
	}

	[Fact]
	public void NewsTab_ClearsItsRowsAndAsksForMoreGames_EventsTabSwapsPanelsUntilAnotherTab()
	{
		Open();
		// The news tab empties its rows and, with no apps offered, shows the no-apps message.
		string shown = Run("click MoreGames", "wait 0.1", "show");
		Assert.Contains("newsRows\n", shown);
		Assert.DoesNotContain("newsRow  label", shown);
		Assert.Contains("Message  label \"No More apps available now, Please try later\"", shown);

		Assert.Contains("EventsPanel", Run("click EventsButton", "wait 0.1", "show eventsTab"));
		// EventsPanel replaces OtherPanel until another tab is picked.
		Assert.DoesNotContain("OtherPanel", Run("show eventsTab"));
		shown = Run("click Inbox", "wait 0.1", "show eventsTab");
		Assert.Contains("OtherPanel", shown);
		Assert.DoesNotContain("EventsPanel", shown);
	}
}
