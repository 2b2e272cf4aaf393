// Stand-in for the Facebook SDK for Unity: FBUtil, the sample helpers that read Graph replies and
// fetch profile pictures. Pictures are blank textures.
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine;

/// <summary>
/// Reads profile and friends from Graph API replies, and gives profile pictures.
/// </summary>
public static class FBUtil
{
	/// <summary>
	/// The top-level string values of the reply, such as "id" and "name".
	/// </summary>
	public static Dictionary<string, string> DeserializeJSONProfile(FBResult result)
	{
		Dictionary<string, string> profile = new Dictionary<string, string>();
		foreach (KeyValuePair<string, object> pair in (Dictionary<string, object>)Json.Deserialize(result.Text))
		{
			if (pair.Value is string)
			{
				profile[pair.Key] = (string)pair.Value;
			}
		}
		return profile;
	}

	/// <summary>
	/// The entries of "friends"→"data" (each a Dictionary&lt;string,object&gt;), or an empty list.
	/// </summary>
	public static List<object> DeserializeJSONFriends(FBResult result)
	{
		Dictionary<string, object> reply = (Dictionary<string, object>)Json.Deserialize(result.Text);
		object friends;
		if (reply.TryGetValue("friends", out friends))
		{
			return (List<object>)((Dictionary<string, object>)friends)["data"];
		}
		return new List<object>();
	}

	/// <summary>
	/// Waits a frame, then calls back with a blank width×height texture.
	/// </summary>
	public static IEnumerator GetPictureTexture(string fbId, int width, int height, string type, bool useCache, System.Action<Texture2D> callback)
	{
		yield return null;
		callback(new Texture2D(width, height));
	}
}
