namespace TelvabexProfile.Wizard
{
	/// <summary>
	/// What a request is about (Key) and the text shown for it.
	/// </summary>
	public class NotifyFriendPayload
	{
		public string Key;
		public string Text;
	}
}
