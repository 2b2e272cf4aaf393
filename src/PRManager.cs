using System;

/// <summary>
/// The news ("PR") notifications shown in the inbox.
/// </summary>
public class PRManager
{
	/// <summary>
	/// One news item: Action is what a click does ("LoadMarket", "LoadCalendar", "LoadDriver", "LoadCar"),
	/// ID is an integer for ordering, Data names the item of LoadCar and LoadDriver (a car or driver market key).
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
