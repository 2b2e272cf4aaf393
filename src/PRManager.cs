using System;

/// <summary>
/// The news ("PR") notifications shown in the inbox.
/// </summary>
public class PRManager
{
	/// <summary>
	/// One news item: Action is what a click does ("LoadMarket", "LoadCalendar", "LoadDriver", "LoadCar"),
	/// ID names its item and is an integer for ordering.
	/// </summary>
	public class Notification
	{
		public string ID;
		public string Text;
		public string Icon;
		public string SpeakerIcon;
		public string Action;
		public string Data;
		public DateTime ValidFrom;
		public DateTime ValidTo;
	}
}
