namespace TelvabexProfile.Wizard
{
	/// <summary>
	/// The server's reply to /Api/Friends: the friends who play the game (Error null = OK).
	/// </summary>
	public class FriendsReply
	{
		public string Error;
		public FriendInfo[] Friends = new FriendInfo[0];
	}
}
