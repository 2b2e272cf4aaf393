// Stand-in for the Facebook SDK for Unity: FB, sign-in and the Graph API. The signed-in user is
// the local one named by LocalUserId and LocalUserName; the two friends queries are answered from
// the JSON file FriendsFile: {"friends":[{"id","name"}],"invitable_friends":[{"id","name","picture"}]}.
using System;
using System.Collections.Generic;
using System.IO;
using Facebook;
using Facebook.MiniJSON;
using LitJson;

/// <summary>
/// Signs the local user in and out and answers Graph API queries from the local friends file.
/// </summary>
public static class FB
{
	public static string LocalUserId = "100001";
	public static string LocalUserName = "Local Racer";
	public static string FriendsFile = Path.Combine(AppContext.BaseDirectory, "FacebookFriends.json");

	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; } = "";

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
	{
		onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		UserId = LocalUserId;
		callback(new FBResult("{\"is_logged_in\":true,\"user_id\":\"" + UserId + "\"}", null));
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		UserId = "";
	}

	/// <summary>
	/// Answers "me" with id and name, plus the friends or invitable_friends list the query asks for,
	/// in the Graph API's shape.
	/// </summary>
	public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
	{
		if (!IsLoggedIn)
		{
			callback(new FBResult(null, "The user is not logged in"));
			return;
		}
		Dictionary<string, object> file = (Dictionary<string, object>)Json.Deserialize(File.ReadAllText(FriendsFile));
		Dictionary<string, object> reply = new Dictionary<string, object> { { "id", UserId }, { "name", LocalUserName } };
		List<object> data = new List<object>();
		if (query.Contains("invitable_friends"))
		{
			foreach (Dictionary<string, object> f in List(file, "invitable_friends"))
			{
				Dictionary<string, object> url = new Dictionary<string, object> { { "url", f["picture"] } };
				data.Add(new Dictionary<string, object> { { "id", f["id"] }, { "name", f["name"] }, { "picture", new Dictionary<string, object> { { "data", url } } } });
			}
			reply["invitable_friends"] = new Dictionary<string, object> { { "data", data } };
		}
		else if (query.Contains("friends"))
		{
			foreach (Dictionary<string, object> f in List(file, "friends"))
			{
				data.Add(new Dictionary<string, object> { { "name", f["name"] }, { "id", f["id"] } });
			}
			reply["friends"] = new Dictionary<string, object> { { "data", data } };
		}
		callback(new FBResult(JsonMapper.ToJson(reply), null));
	}

	static List<object> List(Dictionary<string, object> file, string key)
	{
		object list;
		return file.TryGetValue(key, out list) ? (List<object>)list : new List<object>();
	}
}
