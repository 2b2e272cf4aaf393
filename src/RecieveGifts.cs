/*
 * Shows the player's pending gifts in a scrollable grid. Start hides the empty-state object, hooks
 * the request button and shows a loading message. The coroutine then fetches requests from
 * GetRequests, keeps only gift types, adds up to ten entries, and shows NoRequests when none
 * qualify. The grid is laid out twice: at once and again after 0.1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RecieveGifts : MonoBehaviour
{
    private string PrefabName = "FBRecieveGift";
    private GameObject Prefab;
    public UIGrid Offset;
    public UIDraggableCamera DragCamera;

    private int lastID = 0;
    public GameObject NoRequests;
    public Action RequestBtn;

    // Use this for initialization
    void Start()
    {
        Prefab = (GameObject)Resources.Load(PrefabName);

        NoRequests.SetActive(false);

        RequestBtn.OnClicked += OnRequestButton;

        GuiManager.ShowMessage(this.gameObject, "Loading...");
        StartCoroutine(GetGiftsFromServer());
    }

    /// <summary>
    /// Clicks the GiftButton of the first FBGUI found in the scene, and does nothing if none
    /// exists.
    /// </summary>
    private void OnRequestButton(Action self, object data)
    {
        FBGUI fbGUI = FindObjectOfType(typeof(FBGUI)) as FBGUI;
        if (fbGUI != null)
        {
            fbGUI.GiftButton.OnClick();
        }
    }

    IEnumerator GetGiftsFromServer()
    {
        var form = new WWWForm();
        form.AddField("name", WizardManager.Current.Profile.Name);
        // Always sends 0 as last_request_id, whatever lastID holds.
        form.AddField("last_request_id", 0);
        var www = new WWW(Config.ProfileServerUrl + "/Api/GetRequests", form);
        yield return www;
        if (www.error == null)
        {
            try
            {
                Debug.Log("Recieve gifts reply from server : " + www.text);
                var reply = LitJson.JsonMapper.ToObject<TelvabexProfile.Wizard.GetRequestsReply>(www.text);
                if (reply.Error == null)
                {
                    int count = 0;
                    foreach (TelvabexProfile.Wizard.Request req in reply.Requests)
                    {
                        // The highest id seen is saved under the profile name plus "_LastGiftID"
                        // for every scanned request, before the type filter. Requests after the
                        // loop breaks are not scanned.
                        lastID = Mathf.Max(lastID, req.ID);
                        PlayerPrefs.SetInt(WizardManager.Current.Profile.Name + "_LastGiftID", lastID);
                        // Types 3 to 6 are gifts. Kept are incoming ones not yet accepted and the
                        // player's own type 5 or 6 requests once accepted; declined or used ones
                        // are dropped. For example, an accepted incoming type 4 is skipped, while
                        // an accepted own type 6 is shown.
                        if (req.Type == 3 || req.Type == 4 || req.Type == 5 || req.Type == 6) 
                        {
                            if (req.Declined || req.Used)
                                continue;

                            if (req.SenderName != WizardManager.Current.Profile.Name && req.Accepted)
                                continue;

                            if (req.SenderName == WizardManager.Current.Profile.Name && (req.Type == 3 || req.Type == 4))
                                continue;

                            if (req.SenderName == WizardManager.Current.Profile.Name && (req.Type == 5 || req.Type == 6) && !req.Accepted)
                                continue;

                            if (count == 0)
                            {
                                NotificationManager.ScheduleNotification(NotificationManager.NotificationType.ReceiveGift, null, System.DateTime.Now.AddDays(2));
                            }

                            // Caps the list at ten: the eleventh qualifying request ends the loop.
                            if (count >= 10)
                            {
                                break;
                            }
                            count++;
                            // Entries are parented under the grid with position reset and the
                            // prefab scale restored, so the grid controls the layout.
                            GameObject go = Instantiate(Prefab) as GameObject;
                            go.transform.parent = Offset.transform;
                            go.transform.localPosition = Vector3.zero;
                            go.transform.localScale = Prefab.transform.localScale;
                            go.GetComponent<UIDragCamera>().draggableCamera = DragCamera;
                            go.GetComponent<FBRecieveGift>().Setup(req);
                        }
                    }
                    if (count == 0)
                    {
                        NoRequests.SetActive(true);
                    }
                    Offset.Reposition();
                    // Invoked by method name, so renaming Reposition breaks this delayed call.
                    Invoke("Reposition", 0.1f);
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
                Debug.LogError(e.Message + "request result is : " + www.text + "stack trace : " + e.StackTrace);
                yield break;
            }
        }
        else
        {
            Debug.LogError(www.error);
            GuiManager.DestroyMessage();
            GuiManager.ShowOKMessage(this.gameObject, "oops!", "Generic/dialogues/pr_manager", www.error);
        }
    }

    /// <summary>
    /// Sets repositionNow and lays out the grid again, as the delayed second pass.
    /// </summary>
    void Reposition()
    {
        Offset.repositionNow = true;
        Offset.Reposition();
    }
}
