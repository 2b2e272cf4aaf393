// Stand-in for the NGUI toolkit: UIWidget, the base of every drawn NGUI element.
using UnityEngine;

/// <summary>
/// Base of NGUI labels, sprites and textures; holds the tint they are drawn with.
/// </summary>
public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}
