/*
 * Loads the friend-activity list into a scrollable grid. Start loads the entry prefab and shows a
 * loading message. The coroutine then posts the profile name and last request id to the
 * GetRequests endpoint, adds one entry per friend activity and closes the message. When the grid
 * is still empty after a reply or a network error, a placeholder entry is added instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FriendsLog : MonoBehaviour
{
    private string PrefabName = "FBFriendActivity";
    private GameObject Prefab;
    public UIGrid Offset;
    public UIDraggableCamera DragCamera;
    private int lastID = 0;

    // Use this for initialization
    void Start()
    {
        Prefab = (GameObject)Resources.Load(PrefabName);
        GuiManager.ShowMessage(this.gameObject, "Loading...");
        StartCoroutine(GetFriendsLogFromServer());
    }

    IEnumerator GetFriendsLogFromServer()
    {
        var form = new WWWForm();
        form.AddField("name", WizardManager.Current.Profile.Name);
        form.AddField("last_request_id", lastID);
        var www = new WWW(Config.ProfileServerUrl + "/Api/GetRequests", form);
        yield return www;
        if (www.error == null)
        {
            try
            {
                Debug.Log("Recieve Friends log reply from server : " + www.text);
                var reply = LitJson.JsonMapper.ToObject<TelvabexProfile.Wizard.GetRequestsReply>(www.text);
                if (reply.Error == null)
                {
                    int count = 0;
                    foreach (TelvabexProfile.Wizard.Request req in reply.Requests)
                    {

                        // Only request types 1 and 8 count as activity, and requests sent by this
                        // player are skipped.
                        if (req.Type == 1 || req.Type == 8)
                        {
                            if (req.SenderName == WizardManager.Current.Profile.Name)
                                continue;

                            // The WhatFriendsUpto notification is scheduled two days out, only
                            // when the first entry of a reply is shown.
                            if (count == 0)
                            {
                                NotificationManager.ScheduleNotification(NotificationManager.NotificationType.WhatFriendsUpto, null, System.DateTime.Now.AddDays(2));
                            }

                            count++;
                            GameObject go = Instantiate(Prefab) as GameObject;
                            // After reparenting under the grid, the position is reset and the
                            // prefab's scale restored, so the grid alone decides the layout.
                            go.transform.parent = Offset.transform;
                            go.transform.localPosition = Vector3.zero;
                            go.transform.localScale = Prefab.transform.localScale;
                            // Each entry gets the drag camera, so dragging an entry scrolls the
                            // list.
                            go.GetComponent<UIDragCamera>().draggableCamera = DragCamera;
                            go.GetComponent<FBFriendActivity>().Setup(req);

                        }
                    }
                    // Lays out all added children once, after the loop.
                    Offset.Reposition();
                    GuiManager.DestroyMessage();
                }
                else
                {
                    Debug.LogError(reply.Error);
                    GuiManager.DestroyMessage();
                    GuiManager.ShowOKMessage(this.gameObject, "oops!", "Generic/dialogues/pr_manager", reply.Error);
                }
            }
            catch (System.Exception e)
            {
                GuiManager.DestroyMessage();
                Debug.LogError(e.Message + "request result is : " + www.text);
                // A parse failure ends the coroutine here, so no placeholder is added and no
                // dialog is shown.
                yield break;
            }
        }
        else
        {
            Debug.LogError(www.error);
            GuiManager.DestroyMessage();
            GuiManager.ShowOKMessage(this.gameObject, "oops!", "Generic/dialogues/pr_manager", www.error);
        }
        // With no children, a NoFBFriendActivity entry is built from a synthetic request whose
        // payload is a NotifyFriendPayload carrying a fixed text.
        if (Offset.transform.childCount == 0)
        {
            GameObject NoActivityPrefab = (GameObject)Resources.Load("NoFBFriendActivity");
            GameObject go = Instantiate(NoActivityPrefab) as GameObject;
            go.transform.parent = Offset.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = NoActivityPrefab.transform.localScale;
            go.GetComponent<UIDragCamera>().draggableCamera = DragCamera;

            TelvabexProfile.Wizard.NotifyFriendPayload payload = new TelvabexProfile.Wizard.NotifyFriendPayload();
            payload.Key = string.Empty;
            payload.Text = "No friend activity recorded yet";

            TelvabexProfile.Wizard.Request req = new TelvabexProfile.Wizard.Request();
            req.SenderFacebookID = string.Empty;
            req.SenderName = string.Empty;
            req.SenderNickname = string.Empty;
            req.Payload = LitJson.JsonMapper.ToJson(payload);

            go.GetComponent<FBFriendActivity>().Setup(req);

            // Moves the drag camera's local y to 180 for the single placeholder, keeping x and z.
            DragCamera.transform.localPosition = new Vector3(DragCamera.transform.localPosition.x, 180f, DragCamera.transform.localPosition.z);
        }
    }
}
