/*
 * Logs the player into Facebook and fills the wizard profile with friend data. After login,
 * GetFriends sends two Graph requests. The invitable-friends reply replaces FacebookFriends and
 * builds FacebookMe with its photo. The game-friends reply collects player ids for RequestFriends,
 * which posts them to the profile server and rebuilds FacebookGamePlayers from its answer. Logout
 * polls until the SDK reports logged out, then resets the profile's Facebook fields. Profile
 * events fire with FirstTimeExecution set true, and the flag is cleared right after each batch.
 */
using System.Collections;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;
using LitJson;
using ModerationTool;
using UnityEngine;

public class FacebookManager : MonoBehaviour
{
    /// <summary>
    /// Graph query paths passed to FB.API. The limit of 9999 asks for the whole friend list in one
    /// reply, and no paging is followed.
    /// </summary>
    private string gameFriendsApi = "me?fields=id,name,friends.fields(name,id).limit(9999)";
    private string invitableFriendsApi = "me?fields=id,name,invitable_friends.fields(name,id,picture).limit(9999)";

    /// <summary>
    /// Set in Awake, so it holds the last instance whose Awake ran and stays null before that.
    /// </summary>
    public static FacebookManager Instance = null;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        FB.Init(OnFbInitComplete, OnHideUnity);
    }

    private void OnFbInitComplete()
    {
        Debug.Log("FBInit complete");
        // Friends are fetched at init only if the SDK already reports a login. Otherwise they wait
        // for LogInCallBack.
        if (FB.IsLoggedIn)
        {
            StartCoroutine(GetFriends());
        }
    }

    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Is game showing? " + isGameShown);
    }

    public void LogIn()
    {
        MemoryManager.DoCleanup();
        FB.Login("public_profile,email,user_friends,publish_actions,user_photos", LogInCallBack);
    }

    public void LogOut()
    {
        Debug.Log("Logging out");
        FB.Logout();
        // Started by method name, so this string must follow any rename of
        // CheckForSuccussfulLogout.
        StartCoroutine("CheckForSuccussfulLogout");
    }

    private IEnumerator CheckForSuccussfulLogout()
    {
        if (FB.IsLoggedIn)
        {
            yield return new WaitForSeconds(0.1f);
            // Polls every 0.1 s by starting a fresh copy of itself until FB.IsLoggedIn turns
            // false. There is no limit on attempts.
            StartCoroutine("CheckForSuccussfulLogout");
        }
        else
        {
            var p = WizardManager.Current.Profile;
            // FacebookMe is replaced and both friend lists are emptied before the status and
            // avatar events fire, so listeners see the logged-out state.
            p.FacebookMe = new TelvabexProfile.FacebookFriend();
            p.FacebookFriends.Clear();
            p.FacebookGamePlayers.Clear();
            p.FirstTimeExecution = true;
            p.OnFacebookLogInStatusChangedFire();
            p.OnAvatarChangedFire();
            p.FirstTimeExecution = false;
        }
    }

    private void LogInCallBack(FBResult result)
    {

        // The two-button dialog is closed on every path. The plain message is closed here only
        // when login was cancelled.
        GuiManager.DestroyMessageTwoButtons();
        if (result.Error != null)
        {
            Debug.LogError("Error Response:\n" + result.Error);
        }
        else if (FB.IsLoggedIn)
        {
            Debug.Log("---Calling friends for id : " + FB.UserId);
            StartCoroutine(GetFriends());
        }
        else
        {
            GuiManager.DestroyMessage();
            Debug.Log("Login cancelled by Player " + result.Text);
        }
    }

    public IEnumerator GetFriends()
    {
        // Waits 2 s before querying. Both requests are then sent together, and their replies may
        // arrive in either order.
        yield return new WaitForSeconds(2.0f);
        Debug.Log("Getting friends");
        FB.API(invitableFriendsApi, HttpMethod.GET, invitable_friendsRequestResponse, new Dictionary<string, string>());
        FB.API(gameFriendsApi, HttpMethod.GET, gameFriendsRequestResponse, new Dictionary<string, string>());
    }

    private void gameFriendsRequestResponse(FBResult response)
    {
        if (!string.IsNullOrEmpty(response.Error))
        {
            Debug.LogWarning(response.Error);
            return;
        }
        Debug.Log("Facebook gameFriendsRequestResponse : " + response.Text);


        var profile = FBUtil.DeserializeJSONProfile(response);
        string name = profile["name"];
        var p = WizardManager.Current.Profile;
        List<object> friends = FBUtil.DeserializeJSONFriends(response);
        // The id array is sized from the friend count and filled in loop order, so rq.Friends[k]
        // matches the k-th friend.
        TelvabexProfile.Wizard.FriendsRequest rq = new TelvabexProfile.Wizard.FriendsRequest
        {
            Friends = new string[friends.Count]
        };

        int i = 0;
        Debug.Log(" game friends.Count : " + friends.Count);
        // Cleared before refilling from the Graph reply. RequestFriends clears it again and
        // rebuilds it from the server answer.
        p.FacebookGamePlayers.Clear();
        foreach (object item in friends)
        {
            Dictionary<string, object> friend = (Dictionary<string, object>)item;
            string id = (string)friend["id"];
            rq.Friends[i++] = id;
            WizardManager.Current.Profile.FacebookGamePlayers.Add(new TelvabexProfile.FacebookFriend
            {
                FBId = id,
                FBName = (string)friend["name"],
                FBPhotoUrl = "http://graph.facebook.com/" + id + "/picture"
            });
        }
        Debug.Log(" FacebookGamePlayers count : " + WizardManager.Current.Profile.FacebookGamePlayers.Count);

        StartCoroutine(RequestFriends(rq));
    }

    private void invitable_friendsRequestResponse(FBResult response)
    {
        if (!string.IsNullOrEmpty(response.Error))
        {
            Debug.LogWarning(response.Error);
            return;
        }
        Debug.Log("Facebook invitable_friendsRequestResponse : " + response.Text);


        Dictionary<string, object> dict = Json.Deserialize(response.Text) as Dictionary<string, object>;
        object obj;
        List<object> friendsList = new List<object>();
        // A reply without an invitable_friends key yields an empty list, so FacebookFriends ends
        // up empty rather than unchanged.
        if (dict.TryGetValue("invitable_friends", out obj))
        {
            friendsList = (List<object>)((Dictionary<string, object>)obj)["data"];
        }

        Debug.Log(" invitable friends.Count : " + friendsList.Count);

        List<TelvabexProfile.FacebookFriend> invitableFriends = new List<TelvabexProfile.FacebookFriend>();
        for (int i = 0; i < friendsList.Count; i++)
        {
            Dictionary<string, object> friendData = (Dictionary<string, object>)friendsList[i];
            invitableFriends.Add(new TelvabexProfile.FacebookFriend
            {
                FBId = (string)friendData["id"],
                FBName = (string)friendData["name"],
            });

            // Reads picture.data.url. A picture object without a url leaves FBPhotoUrl at its
            // default for that friend.
            Dictionary<string, object> picture = (Dictionary<string, object>)((Dictionary<string, object>)friendData["picture"])["data"];

            // i indexes the entry added just above.
            object o = string.Empty;
            if (picture.TryGetValue("url", out o))
            {
                invitableFriends[i].FBPhotoUrl = (string)o;
            }
        }

        var p = WizardManager.Current.Profile;
        // FacebookFriends is replaced by a new, empty list before serverUtiles.AddRange is given
        // it together with the invitable friends.
        p.FacebookFriends = new List<TelvabexProfile.FacebookFriend>();
        serverUtiles.AddRange(p.FacebookFriends, invitableFriends);

        Debug.Log(" WizardManager.Current.Profile.FacebookFriends.Count : " + WizardManager.Current.Profile.FacebookFriends.Count);

        // The player's own entry takes FB.UserId and the name from this reply (null if absent).
        // The last hood, garage and game come from the profile snapshot, with their performances
        // truncated to int.
        var s = p.Snapshot;
        object n;
        string name = null;
        if (dict.TryGetValue("name", out n))
        {
            name = (string)n;
        }

        p.FacebookMe = new TelvabexProfile.FacebookFriend
        {
            FBId = FB.UserId,
            FBName = name,
            LastHood = s.LastHood,
            LastHoodPerformance = (int)s.LastHoodPerformance,
            LastGarage = s.LastGarage,
            LastGaragePerformance = (int)s.LastGaragePerformance,
            LastGame = s.LastGame,
            LastGamePerformance = (int)s.LastGamePerformance
        };



        // Requests the player's picture at 128 by 128. The callback stores its size, PNG bytes and
        // texture before firing the image and info events.
        StartCoroutine(FBUtil.GetPictureTexture(p.FacebookMe.FBId, 128, 128, null, true, delegate (Texture2D t)
        {
            p.FacebookMe.photoWidth = t.width;
            p.FacebookMe.photoHeight = t.height;
            p.FacebookMe.Photo = t.EncodeToPNG();
            p.FacebookMe.photoTexture = t;

            p.FirstTimeExecution = true;
            p.OnFacebookImageChangedFire();
            p.OnFacebookInfoChangedFire();
            p.FirstTimeExecution = false;
        }));
    }

    /// <summary>
    /// Posts the profile name and the JSON of rq to the server's Friends endpoint. A valid reply
    /// without error rebuilds FacebookGamePlayers from server data. A network error or unparsable
    /// reply keeps the list built from the Graph reply.
    /// </summary>
    public IEnumerator RequestFriends(TelvabexProfile.Wizard.FriendsRequest rq)
    {
        Debug.Log("Request GamePlayer Friends: " + JsonMapper.ToJson(rq));
        string url = Config.ProfileServerUrl + "/Api/Friends";

        WWWForm form = new WWWForm();
        form.AddField("name", WizardManager.Current.Profile.Name);
        form.AddField("req", JsonMapper.ToJson(rq));

        WWW www = new WWW(url, form);
        yield return www;

        if (www.error != null)
        {
            Debug.LogWarning(www.error, this);
        }
        else
        {
            TelvabexProfile.Wizard.FriendsReply reply = null;
            try
            {
                // Parse failures are logged and leave reply null, which the check below treats
                // like a server error.
                reply = JsonMapper.ToObject<TelvabexProfile.Wizard.FriendsReply>(www.text);
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
            }

            if (reply != null && reply.Error == null)
            {
                var p = WizardManager.Current.Profile;
                int oldCount = p.FacebookGamePlayers.Count;
                // A count mismatch is only logged. The server list still replaces the local one.
                if (reply.Friends.Length != oldCount)
                {
                    Debug.LogError("Game Friends from server is not corret game friends count is " + oldCount + " our server friends count = " + reply.Friends.Length);
                }
                p.FacebookGamePlayers.Clear();

                Debug.Log(" FacebookGamePlayers : -------------------------------------------------");
                foreach (TelvabexProfile.Wizard.FriendInfo fi in reply.Friends)
                {
                    Debug.Log(" facebook friend: " + fi.FBID);
                    TelvabexProfile.FacebookFriend friend = new TelvabexProfile.FacebookFriend
                    {
                        FBId = fi.FBID,
                        ProfileId = fi.Name,
                        FBName = fi.Nickname,
                        LastHood = fi.LastHood,
                        LastHoodPerformance = (int)fi.LastHoodPerformance,
                        LastGarage = fi.LastGarage,
                        LastGaragePerformance = (int)fi.LastGaragePerformance,
                        LastGame = fi.LastGame,
                        LastGamePerformance = (int)fi.LastGamePerformance,
                        Trophies = fi.Trophies,
                        League = fi.League,
                        FBPhotoUrl = "http://graph.facebook.com/" + fi.FBID + "/picture",
                    };
                    p.FacebookGamePlayers.Add(friend);
                    p.SetFaceBookFriendProfileId(fi.FBID, fi.Name);

                }
                Debug.Log(" FacebookGamePlayers : " + p.FacebookGamePlayers.Count);
            }
        }
        // Runs after every outcome, including network and parse failures, so the login status
        // event fires once the request ends.
        WizardManager.Current.Profile.FirstTimeExecution = true;
        WizardManager.Current.Profile.OnFacebookLogInStatusChangedFire();
        WizardManager.Current.Profile.FirstTimeExecution = false;
        // The achievement is granted only while FBLoginCount is zero, and this code does not
        // change that count.
        if (WizardManager.Current.Profile.FBLoginCount == 0)
        {
            WizardManager.Current.AchievementCompleted("FacebookLoginTelvabex", 1);
        }
    }

#region gifts
    /// <summary>
    /// Grants the Facebook login social reward, stamped with the current UTC time. Its parameters
    /// match the Action.OnClicked handler shape used in RecieveGifts.
    /// </summary>
    void Collect(Action self, object data)
    {
        WizardManager.Current.SocialReward(TelvabexProfile.V0_SocialReward.SocialRewardTypes.LoginFacebook, System.DateTime.UtcNow);
    }
#endregion
}
