using UnityEngine;

/// <summary>
/// Marks a sprite that an icon's UITextureDynamic stands beside; "FREE" prices remove it.
/// </summary>
public class UISpritDynamic : MonoBehaviour
{
}
