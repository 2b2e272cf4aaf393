// Stand-in for the NGUI toolkit: UIButtonTween (plays a tween when a button is clicked); the game only looks it up.
using UnityEngine;

/// <summary>
/// NGUI's UIButtonTween: plays a tween when a button is clicked. No members are used by the game.
/// </summary>
public class UIButtonTween : MonoBehaviour
{
}
