// Stand-in for the NGUI toolkit: UILabel, a widget that shows text.

/// <summary>
/// An NGUI widget that shows a line of text.
/// </summary>
public class UILabel : UIWidget
{
	public string text = "";
}
