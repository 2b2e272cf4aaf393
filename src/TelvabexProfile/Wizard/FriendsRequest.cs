namespace TelvabexProfile.Wizard
{
	/// <summary>
	/// The Facebook ids of the player's friends, sent to /Api/Friends.
	/// </summary>
	public class FriendsRequest
	{
		public string[] Friends;
	}
}
