// Stand-in for the NGUI toolkit: UIAnchor (keeps its object at a side or corner of the screen); the game only looks it up.
using UnityEngine;

/// <summary>
/// NGUI's UIAnchor: keeps its object at a side or corner of the screen. No members are used by the game.
/// </summary>
public class UIAnchor : MonoBehaviour
{
}
