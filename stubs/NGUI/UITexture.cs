// Stand-in for the NGUI toolkit: UITexture, a widget that draws a whole texture.

/// <summary>
/// An NGUI widget that draws a texture; nothing is drawn here.
/// </summary>
public class UITexture : UIWidget
{
}
