// Stand-in for the NGUI toolkit: UIPanel (the root of a set of widgets drawn together); the game only looks it up.
using UnityEngine;

/// <summary>
/// NGUI's UIPanel: the root of a set of widgets drawn together. No members are used by the game.
/// </summary>
public class UIPanel : MonoBehaviour
{
}
