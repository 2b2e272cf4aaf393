// Stand-in for the NGUI toolkit: UIEventListener (forwards NGUI events to delegates); the game only looks it up.
using UnityEngine;

/// <summary>
/// NGUI's UIEventListener: forwards NGUI events to delegates. No members are used by the game.
/// </summary>
public class UIEventListener : MonoBehaviour
{
}
