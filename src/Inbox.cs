/*
 * Load clears the inbox table and starts a coroutine that posts the profile name to the profile
 * server and turns each returned notification into a prefab row under Table. Rows whose numeric ID
 * is above the last ID stored in PlayerPrefs for this profile raise NotificationCount and the
 * badge. If the table is still empty afterwards, a single welcome row is added. The drag camera is
 * turned off while loading and back on when rows are shown. Load must run before the coroutine
 * because it loads the row prefab.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class Inbox : MonoBehaviour
{
    public UITable Table;
    public UIDraggableCamera DragCamera;
    public GameObject NotificationObject;
    /// <summary>
    /// Count of notifications newer than the stored ID in the current load; Load resets it to 0.
    /// </summary>
    public int NotificationCount;

    /// <summary>
    /// Highest notification ID seen so far, persisted per profile under
    /// "&lt;name&gt;_LastInboxNotificationID".
    /// </summary>
    private int lastNotificationID = 0;

    private GameObject Prefab;
    
    // Use this for initialization
    void Start()
    {

    }

    public void Load()
    {
        Prefab = Resources.Load("InboxNotification") as GameObject;
        
        // GetInt returns 0 for a missing key, so on a new profile every notification with a
        // positive ID counts as new.
        lastNotificationID = PlayerPrefs.GetInt(WizardManager.Current.Profile.Name + "_LastInboxNotificationID");
        NotificationCount = 0;
        
        // Destroy takes effect at the end of the frame; the coroutine checks childCount only after
        // yielding on the request, so the old rows are gone by then.
        foreach (Transform child in Table.transform)
            Destroy(child.gameObject);
        Table.children.Clear();
        NotificationObject.gameObject.SetActive(false);
        Hide();
        // Stopping by name matches the name-based StartCoroutine below, so a repeated Load cancels
        // a pending request before starting another.
        StopCoroutine("LoadNotificationsFromServer");
        GuiManager.ShowMessage(gameObject, "Processing...");
        StartCoroutine("LoadNotificationsFromServer");
    }

    public IEnumerator LoadNotificationsFromServer()
    {
        WWWForm form = new WWWForm();
        form.AddField("name", WizardManager.Current.Profile.Name);

        WWW www = new WWW(Config.ProfileServerUrl + "/Api/GetNotifications", form);
        yield return www;

        // On a network error, parsing is skipped but the welcome fallback below still runs.
        if (www.error == null)
        {
            try
            {
                var reply = JsonMapper.ToObject<TelvabexProfile.Wizard.NotificationsReply>(www.text);

                if (reply.error == null)
                {
                    // Snapshot of the stored ID, so raising lastNotificationID in the loop does
                    // not change which items count as new. Example: stored 5, server sends 7, 6,
                    // 3; 7 and 6 are counted (count 2) and 7 is saved.
                    int lastSeenID = lastNotificationID;
                    foreach (var notifReply in reply.notifications)
                    {
                        if (notifReply == null) continue;

                        var notif = new PRManager.Notification()
                        {
                            ID = notifReply.ID,
                            Text = notifReply.Message,
                            Icon = notifReply.Icon,
                            SpeakerIcon = notifReply.SpeakerIcon,
                            Action = notifReply.Action,
                            Data = notifReply.Data,
                            ValidFrom = notifReply.After,
                            ValidTo = notifReply.Before
                        };
                        var go = Instantiate(Prefab) as GameObject;
                        go.transform.parent = Table.transform;
                        go.transform.localPosition = Vector3.zero;
                        go.transform.localScale = Prefab.transform.localScale;
                        
                        go.GetComponent<InboxNotification>().Setup(notif);

                        go.GetComponent<UIDragCamera>().draggableCamera = DragCamera;

                        // int.Parse throws on a non-numeric ID, which lands in the catch below.
                        if (int.Parse(notif.ID) > lastSeenID)
                        {
                            NotificationCount++;
                            UpdateNotification();
                        }
                        lastNotificationID = Mathf.Max(lastNotificationID, int.Parse(notif.ID));
                        PlayerPrefs.SetInt(WizardManager.Current.Profile.Name + "_LastInboxNotificationID", lastNotificationID);
                    }
                    Table.Reposition();
                    Show();

                }
            }
            catch (System.Exception e)
            {
                // Rows already added stay, but Show and the welcome fallback are skipped.
                GuiManager.DestroyMessage();
                Debug.LogError(e.Message + "request result is : " + www.text);
                yield break;

            }
        }

        // Shows a local welcome row with ID "0" when the server gave nothing usable.
        if (Table.transform.childCount == 0)
        {
            GameObject go = Instantiate(Prefab) as GameObject;
            go.transform.parent = Table.transform;
            go.transform.localPosition = Vector3.zero;

            go.transform.localScale = Prefab.transform.localScale;

            PRManager.Notification notif = new PRManager.Notification
            {
                ID = "0",
                Action = string.Empty,
                Text = "Welcome to " + Config.AppName + ", Have fun and don't forget to invite your friends."
            };

            go.GetComponent<InboxNotification>().Setup(notif);

            Table.Reposition();

            Show();

        }

        GuiManager.DestroyMessage();
    }
    
    public void UpdateNotification()
    {
        NotificationObject.gameObject.SetActive(true);
        // Writes the count into the child label named "notificationLabel".
        utiles.findChildByName<UILabel>(NotificationObject, "notificationLabel").text = NotificationCount.ToString();
    }

    private void Hide()
    {
        DragCamera.gameObject.camera.enabled = false;
    }

    private void Show()
    {
        DragCamera.gameObject.camera.enabled = true;
    }


	// Update is called once per frame
	void Update () {
	
	}


}
