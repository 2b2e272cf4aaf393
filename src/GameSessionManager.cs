/// <summary>
/// Holds the race in progress; the race scene sets it.
/// </summary>
public static class GameSessionManager
{
	public static PelriVio.GameSession Current { get; set; }
}
