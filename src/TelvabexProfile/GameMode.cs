namespace TelvabexProfile
{
	/// <summary>
	/// The kind of game a garage runs.
	/// </summary>
	public enum GameMode
	{
		Career,
		CalendarEvent
	}
}
