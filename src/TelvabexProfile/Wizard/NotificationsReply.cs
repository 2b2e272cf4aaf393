using System;
using System.Collections.Generic;

namespace TelvabexProfile.Wizard
{
	/// <summary>
	/// The server's reply to /Api/GetNotifications: the inbox news (error null = OK).
	/// </summary>
	public class NotificationsReply
	{
		public string error;
		public List<Notification> notifications = new List<Notification>();

		/// <summary>
		/// One news item, shown between After and Before; ID is an integer.
		/// </summary>
		public class Notification
		{
			public string ID;
			public string Message;
			public string Icon;
			public string SpeakerIcon;
			public string Action;
			public string Data;
			public DateTime After;
			public DateTime Before;
		}
	}
}
