using UnityEngine;

namespace PelriVio
{
	/// <summary>
	/// Base of the race's game logic components. Has no behaviour of its own.
	/// </summary>
	public class GameLogic : MonoBehaviour
	{
	}
}
