/*
 * Builds the garage top menu with its PDA button and hidden badge, a news window with its
 * listener, and an inactive "pda" root holding PdaGUI. The PDA root carries the tab buttons,
 * badges, the inbox with its drag camera and rows, an achievements view, and news, battle log and
 * events lists with sample rows. Tab makes each tab button send Activate to its own list and
 * DeActivate to the rest. The final step wires pdaButton to MainGui, which is left holding both
 * the camera rotation and this PdaGUI.
 */
using UnityEngine;

/// <summary>
/// The PDA: the top menu's "pdaButton" opens it (camera rotation off); its tabs Inbox (server news with its badge),
/// AchievementsButton, BattlelogButton, MoreGames (news with a row) and EventsButton, and closeButton; beside it
/// the news window and its listener.
/// </summary>
[Screen("pda")]
public static class PdaScreen
{
	public static void Build()
	{
		GameObject cam = Scene.Make("garageCamera");
		TelvabexGUI.MainGui.cameraRotate = cam.AddComponent<CameraRotate>();
		top_menu_gui top = Scene.Make<top_menu_gui>("topMenu");
		top.lowerPart = Scene.Make("lowerPart", top.gameObject);
		top.pdaNotification = Badge("pdaBadge", top.gameObject);
		Action pdaButton = Button("pdaButton", top.gameObject, "PDA");
		Scene.Make<PRManagerListener>("prManager");
		Scene.Make<UILabel>("prNews", Scene.Make<PRManagerGUI>("newsWindow").gameObject).text = "Today's news";

		GameObject root = Scene.Make("pda");
		// The root stays inactive for the rest of Build, so nothing under it can be found by name
		// until the PDA is opened.
		root.SetActive(false);
		// The chained assignment stores the same PdaGUI in both the local and MainGui.pdaGui.
		PdaGUI pda = TelvabexGUI.MainGui.pdaGui = root.AddComponent<PdaGUI>();
		Action inbox = Button("Inbox", root, "Inbox");
		Action ach = Button("AchievementsButton", root, "Achievements");
		Action logs = Button("BattlelogButton", root, "Battle log");
		Action news = Button("MoreGames", root, "News");
		Action events = Button("EventsButton", root, "Events");
		Button("closeButton", root, "Close");
		pda.loadingObject = Scene.Make("loading", root);
		pda.AchievementNotificationObject = Badge("achievementBadge", ach.gameObject);
		pda.BattleNotificationObject = Badge("battleBadge", logs.gameObject);

		pda.InboxTab = Scene.Make<Inbox>("inboxTab", root);
		pda.InboxTab.DragCamera = Scene.Make<UIDraggableCamera>("InboxCamera", pda.InboxTab.gameObject);
		pda.InboxTab.DragCamera.gameObject.AddComponent<Camera>();
		pda.InboxTab.Table = Scene.Make<UITable>("inboxRows", pda.InboxTab.gameObject);
		pda.InboxTab.NotificationObject = Badge("inboxBadge", inbox.gameObject);

		GameObject achTab = Scene.Make("achievementsTab", root);
		pda.AchievmentDragabbleCamera = Scene.Make<Camera>("AchievementCamera", achTab);
		Scene.Make<UIDraggableRoot>("offset", achTab);

		pda.MoreGamesTab = Scene.Make<UIAnchor>("moreGamesTab", root);
		pda.MoreGamesAction = Button("MoreGamesAction", pda.MoreGamesTab.gameObject, "More games");
		// LoadNews sits on the moreGamesTab object itself, so newsList.gameObject is that tab and
		// its DeActivate messages reach the whole tab.
		LoadNews newsList = pda.MoreGamesTab.gameObject.AddComponent<LoadNews>();
		newsList.ItemTable = Scene.Make<UITable>("newsRows", newsList.gameObject);
		Scene.Make<UILabel>("newsRow", newsList.ItemTable.gameObject).text = "Win a race this weekend";

		LoadBattlelog logList = Scene.Make<LoadBattlelog>("battlelogTab", root);
		logList.ItemTable = Scene.Make<UITable>("logRows", logList.gameObject);
		Scene.Make<UILabel>("logRow", logList.ItemTable.gameObject).text = "Defended your garage";

		GameObject ev = Scene.Make("eventsTab", root);
		LoadEvents evTab = ev.AddComponent<LoadEvents>();
		evTab.EventsPanel = Scene.Make<UILabel>("EventsPanel", ev).gameObject;
		evTab.EventsPanel.GetComponent<UILabel>().text = "Weekend event: hood 1";
		// The events panel starts hidden while the fallback panel stays visible.
		evTab.EventsPanel.SetActive(false);
		evTab.OtherPanel = Scene.Make<UILabel>("OtherPanel", ev).gameObject;
		evTab.OtherPanel.GetComponent<UILabel>().text = "No event chosen";

		// Inbox and achievements activate no list and deactivate news, battle log and events; the
		// other three tabs activate their own list and deactivate the remaining two.
		Tab(inbox, null, newsList.gameObject, logList.gameObject, ev);
		Tab(ach, null, newsList.gameObject, logList.gameObject, ev);
		Tab(logs, logList.gameObject, newsList.gameObject, ev);
		Tab(news, newsList.gameObject, logList.gameObject, ev);
		Tab(events, ev, newsList.gameObject, logList.gameObject);
		pdaButton.OnClicked += TelvabexGUI.MainGui.onPdaClicked;
	}

	static Action Button(string name, GameObject parent, string label)
	{
		Action a = Scene.Make<Action>(name, parent);
		Scene.Make<UILabel>("Label", a.gameObject).text = label;
		return a;
	}

	static GameObject Badge(string name, GameObject parent)
	{
		GameObject badge = Scene.Make(name, parent);
		Scene.Make<UILabel>("notificationLabel", badge);
		// Badges start hidden and show only when something activates them.
		badge.SetActive(false);
		return badge;
	}

	/// <summary>A tab button sends Activate to its list and DeActivate to the others.</summary>
	static void Tab(Action button, GameObject on, params GameObject[] off)
	{
		// A null target means the button only hides lists and sends no Activate.
		if (on != null)
			Message(button, on, "Activate");
		foreach (GameObject o in off)
			Message(button, o, "DeActivate");
	}

	static void Message(Action button, GameObject target, string function)
	{
		// A new UIButtonMessage is added for every target, so a tab carries several, one per list
		// it switches.
		UIButtonMessage m = button.gameObject.AddComponent<UIButtonMessage>();
		m.target = target;
		m.functionName = function;
	}
}
