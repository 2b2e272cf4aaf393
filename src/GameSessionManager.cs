using UnityEngine;

/// <summary>
/// Gives the race in progress: the session of the scene's game logic.
/// </summary>
public static class GameSessionManager
{
	static PelriVio.GameLogic logic;

	/// <summary>The session of the first live GameLogic, found again when the old one is gone; null without one.</summary>
	public static PelriVio.GameSession Current
	{
		get
		{
			if (!logic || !logic.gameObject.activeInHierarchy)
				logic = (PelriVio.GameLogic)Object.FindObjectOfType(typeof(PelriVio.GameLogic));
			return logic ? logic.Session : null;
		}
	}
}
