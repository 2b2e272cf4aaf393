// Stand-in for the NGUI toolkit: UIButtonOffset (moves a button on hover and press); the game only looks it up.
using UnityEngine;

/// <summary>
/// NGUI's UIButtonOffset: moves a button on hover and press. No members are used by the game.
/// </summary>
public class UIButtonOffset : MonoBehaviour
{
}
