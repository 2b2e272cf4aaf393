using UnityEngine;

/// <summary>
/// An image loaded by path: File is a Resources path such as "Generic/money_icon" ("" for none), drawn
/// from atlas when one is set.
/// </summary>
public class UITextureDynamic : MonoBehaviour
{
	public string File = string.Empty;
	public UIAtlas atlas;
}
