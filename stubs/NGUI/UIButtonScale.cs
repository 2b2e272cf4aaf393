// Stand-in for the NGUI toolkit: UIButtonScale (scales a button on hover and press); the game only looks it up.
using UnityEngine;

/// <summary>
/// NGUI's UIButtonScale: scales a button on hover and press. No members are used by the game.
/// </summary>
public class UIButtonScale : MonoBehaviour
{
}
