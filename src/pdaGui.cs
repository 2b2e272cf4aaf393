/*
 * Runs the PDA panel with its inbox, achievements, battle-log and more-games tabs and their
 * notification badges. Show finds unassigned tab buttons by child name, subscribes the handlers,
 * hides the top menu's lower part and reopens the last clicked tab, the inbox by default. Each tab
 * handler hides the other tabs before showing its own and stores its button in lastClickedAction,
 * so the next Show returns to it. Hide and OnDestroy close every tab and give the top menu back
 * its lower part.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TelvabexProfile;

public class PdaGUI : MonoBehaviour {
    public Action inboxButton;
    public Action acheivementButton;
    public Action logsButton;
    public Action newsLog;

    public UITable AchievmentTable;
    public Camera AchievmentDragabbleCamera;
    public UIDraggableCamera InboxDragabbleCamera;
    
    public Inbox InboxTab;

    public UIAnchor MoreGamesTab;
    public Action MoreGamesAction;

    public GameObject loadingObject;
    public GameObject AchievementNotificationObject;
    public GameObject BattleNotificationObject;
    /// <summary>
    /// Battle-log panel created from the Resources prefab by onLogsClicked.
    /// </summary>
    battleLogsGui _battleLogsGui;
    top_menu_gui topGui;
    /// <summary>
    /// Tab button to reopen on the next Show.
    /// </summary>
    Action lastClickedAction;

    void Awake() {
        loadingObject.SetActive(false);
    }

    void Start () {
        
    }


	public void Show () 
    {
        if(inboxButton == null)
            inboxButton = utiles.findChildByName<Action>(this.gameObject, "Inbox");
        if(acheivementButton == null)
            acheivementButton = utiles.findChildByName<Action>(this.gameObject, "AchievementsButton");
        if(logsButton == null)
            logsButton = utiles.findChildByName<Action>(this.gameObject, "BattlelogButton");
        if (newsLog == null)
            newsLog = utiles.findChildByName<Action>(this.gameObject, "MoreGames");
        Action closeBtn = utiles.findChildByName<Action>(this.gameObject, "closeButton");

        // Removing each handler before adding it means repeated Show calls leave one subscription
        // each; removing a handler that was never added does nothing.
        WizardManager.Current.Profile.OnGemsChanged -= UpdateAchievementNotification;
        inboxButton.OnClicked -= HandleInboxButtonOnClicked;
        acheivementButton.OnClicked -=  onAcheivmentClicked;
        logsButton.OnClicked -=  onLogsClicked;
        newsLog.OnClicked -= onNewsClicked;
        closeBtn.OnClicked -= onCloseClicked;
        MoreGamesAction.OnClicked -= onMoreGamesButtonClicked;

        WizardManager.Current.Profile.OnGemsChanged += UpdateAchievementNotification;
        inboxButton.OnClicked += HandleInboxButtonOnClicked;
        acheivementButton.OnClicked += onAcheivmentClicked;
        logsButton.OnClicked +=  onLogsClicked;
        newsLog.OnClicked += onNewsClicked;
        closeBtn.OnClicked +=  onCloseClicked;
        MoreGamesAction.OnClicked += onMoreGamesButtonClicked;
	
        topGui = FindObjectOfType(typeof(top_menu_gui)) as top_menu_gui;
        topGui.HideLowerPart();
	
        if (lastClickedAction == null)
            lastClickedAction = inboxButton;
        this.gameObject.SetActive(true);
        // Opens the remembered tab through its button's click.
        lastClickedAction.OnClick();
        UpdateAchievementNotification();
        UpdateBattleNotificationCount();
	}


    #region updateAchievement notification
    public void UpdateAchievementNotification() {
        // The badge starts hidden and is shown only for a positive count.
        if(AchievementNotificationObject!=null)
            AchievementNotificationObject.SetActive(false);
        top_menu_gui topMenu = FindObjectOfType(typeof(top_menu_gui)) as top_menu_gui;
        if (topMenu == null) return;
        int notificationCount = topMenu.checkAchievementNotification();
        if(notificationCount > 0) {
            AchievementNotificationObject.SetActive(true);
            utiles.findChildByName<UILabel>(AchievementNotificationObject, "notificationLabel").text = notificationCount + "";
        }
        
    }

    #endregion
    #region updateBattleNotification
    public void UpdateBattleNotificationCount() {
        if (BattleNotificationObject != null)
            BattleNotificationObject.SetActive(false);
        top_menu_gui topMenu = FindObjectOfType(typeof(top_menu_gui)) as top_menu_gui;
        if (topMenu == null) return;
        ProfileV0 p = WizardManager.Current.Profile;
        // Defence battles not yet notified: 7 battles with 4 counted show "3"; zero or less keeps
        // the badge hidden.
        int unseenCount = p.GetDefenceBattleCount() - p.BattleLogsNotificationsCount;
        if (unseenCount > 0)
        {
            BattleNotificationObject.SetActive(true);
            utiles.findChildByName<UILabel>(BattleNotificationObject, "notificationLabel").text = unseenCount + "";
        }
    }
    #endregion
    public void Hide()
    {
        loadingObject.SetActive(false);
        GuiManager.DestroyMessage();
        hideEvents();
        hideAchievment();
        hideLogs();
        hideNews();
        hideInbox();
        if(topGui!=null) topGui.ShowLowerPart();
        this.gameObject.SetActive(false);
    }
    #region button handlers
    void onMoreGamesButtonClicked(Action self, object data) {
        AdManager.ShowMoreGames();
    }

    void HandleInboxButtonOnClicked(Action self, object data) {
        hideEvents();
        hideLogs();
        hideNews();
        hideAchievment();
        InboxTab.gameObject.SetActive(true);
        lastClickedAction = self;
        InboxTab.Load();
    }

    /// <summary>
    /// Only deactivates the panel, so the handler subscriptions made in Show stay in place.
    /// </summary>
    public void onCloseClicked(Action self, object data) {
        if(_battleLogsGui!=null) Destroy(_battleLogsGui.gameObject);

        // update new notifications
        if(topGui!=null) topGui.updatePDANotifications(0);

        if(TelvabexGUI.MainGui.cameraRotate!=null)
            TelvabexGUI.MainGui.cameraRotate.EnableAll(this);
        this.gameObject.SetActive(false);
    }
    // load all items
    void onAcheivmentClicked(Action self, object data) {
        lastClickedAction = self;
        hideEvents();
        hideLogs();
        hideNews();
        hideInbox();
        // The list is built only while the panel is active.
        if (gameObject.activeSelf) {
            List<Achievement> all = WizardManager.Current.Profile.Achievements.achievements;
            List<Achievement> goldAchievements = new List<Achievement>();
            for (int i = 0; i < all.Count; i++) {
                // Only achievements that award gold are listed.
                if (all[i].Gold != 0) {
                    goldAchievements.Add(all[i]);
                }
            }
            // Completed but unclaimed achievements come first; within that group and among the
            // rest, higher progress ratios come first.
            goldAchievements.Sort(delegate(Achievement p1, Achievement p2) {
                float pc1 = p1.Count / p1.CountToDo;
                float pc2 = p2.Count / p2.CountToDo;
                if (p1.Count >= p1.CountToDo && !p1.Claimed) {
                    return (p2.Count >= p2.CountToDo && !p2.Claimed) ? pc2.CompareTo(pc1) : -1;
                }
                if (p2.Count >= p2.CountToDo && !p2.Claimed) {
                    return 1;
                }
                return pc2.CompareTo(pc1);
            });
            UIDraggableRoot achievementRoot = utiles.findChildByName<UIDraggableRoot>(gameObject, "offset");
            achievementRoot.Items = goldAchievements;
            AchievmentDragabbleCamera.gameObject.camera.enabled = true;
        }
    }
    // load battlelogs
    void onLogsClicked(Action self, object data) 
    {
        // At most one battle-log panel exists; if one is found, nothing changes, and
        // lastClickedAction is set only when a new one is made.
        _battleLogsGui = FindObjectOfType(typeof(battleLogsGui)) as battleLogsGui;
        if(_battleLogsGui == null) {
            lastClickedAction = self;
            hideEvents();
            hideAchievment();
            hideNews();
            hideInbox();
            // load
            
            GameObject pref = Resources.Load("battleLogsGui", typeof(GameObject)) as GameObject;
            GameObject obj = GameObject.Instantiate(pref) as GameObject;
            obj.name = "battleLogsGui";
            _battleLogsGui = obj.GetComponent<battleLogsGui>();
        }
    }

    void onNewsClicked(Action self, object data) {
        lastClickedAction = self;
        hideEvents();
        hideAchievment();
        hideLogs();
        hideInbox();
        MoreGamesTab.gameObject.SetActive(true);
        // Fires MoreGamesAction, whose OnClicked Show subscribed to onMoreGamesButtonClicked.
        MoreGamesAction.OnClick();
    }
    #endregion
    #region hide&show helpers

    void hideEvents()
    {
    }

    void hideInbox() {
        InboxTab.gameObject.SetActive(false);
    }

    void hideAchievment()
    {
        loadingObject.SetActive(false);
        GuiManager.DestroyMessage();
        AchievmentDragabbleCamera.gameObject.camera.enabled = false;
        StopCoroutine("LoadItems");
    }
    void hideLogs() {
        battleLogsGui logsGui = FindObjectOfType(typeof(battleLogsGui)) as battleLogsGui;
        if(logsGui != null) {
            // DestroyImmediate removes the panel at once, so a later FindObjectOfType in
            // onLogsClicked no longer finds it.
            DestroyImmediate(logsGui.gameObject,true); 
        }
    }

    void hideNews() {
        MoreGamesTab.gameObject.SetActive(false);
    }
    #endregion
    void OnDestroy()
    {
        Hide();
        // The gems event is left only while a WizardManager exists, so the profile drops its
        // delegate to this object.
        if (WizardManager.HasCurrent)
            WizardManager.Current.Profile.OnGemsChanged -= UpdateAchievementNotification;
    }
     IEnumerator LoadItems() {
        yield break;
    }
}
