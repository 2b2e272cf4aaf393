namespace TelvabexProfile.Wizard
{
	/// <summary>
	/// A friend activity (types 1 and 8) or gift (types 3 to 6) between two players; Payload is the
	/// JSON text of a NotifyFriendPayload.
	/// </summary>
	public class Request
	{
		public int ID;
		public int Type;
		public string SenderName;
		public string SenderNickname;
		public string SenderFacebookID;
		public string Payload;
		public bool Accepted;
		public bool Declined;
		public bool Used;
	}
}
