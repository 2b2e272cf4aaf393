// Stand-in for the NGUI toolkit: UIRadioButton (a check box that may belong to a radio group); the game only looks it up.
using UnityEngine;

/// <summary>
/// NGUI's UIRadioButton: a check box that may belong to a radio group. No members are used by the game.
/// </summary>
public class UIRadioButton : MonoBehaviour
{
}
