// Stand-in for the NGUI toolkit: UISprite, a widget that draws one sprite of an atlas.

/// <summary>
/// An NGUI widget that draws the atlas sprite named by spriteName.
/// </summary>
public class UISprite : UIWidget
{
	public string spriteName = "";
}
