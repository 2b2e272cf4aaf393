using UnityEngine;

/// <summary>
/// Marks a car object with the session's player index and that player's car index.
/// </summary>
public class CarOwner : MonoBehaviour
{
	public int UserIndex;
	public int CarIndex;
}
