using System.Collections.Generic;

namespace TelvabexProfile.Wizard
{
	/// <summary>
	/// The server's reply to /Api/GetRequests: the player's friend activities and gifts (Error null = OK).
	/// </summary>
	public class GetRequestsReply
	{
		public string Error;
		public List<Request> Requests = new List<Request>();
	}
}
