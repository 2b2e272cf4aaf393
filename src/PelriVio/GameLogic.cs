using UnityEngine;

namespace PelriVio
{
	/// <summary>
	/// Base of the race's game logic components: holds the race's session, which GameSessionManager.Current gives.
	/// </summary>
	public class GameLogic : MonoBehaviour
	{
		public GameSession Session = new GameSession();
	}
}
