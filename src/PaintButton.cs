/// <summary>
/// A paint or tire colour button: selection and owned marks as NeonButton.
/// </summary>
public class PaintButton : NeonButton
{
}
