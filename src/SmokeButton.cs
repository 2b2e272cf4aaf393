/// <summary>
/// A tire smoke button: selection and owned marks as NeonButton.
/// </summary>
public class SmokeButton : NeonButton
{
}
