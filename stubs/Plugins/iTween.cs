// Stand-in for the iTween animation plug-in: only its loop type enum is used.

/// <summary>
/// iTween's tween component; the game uses only its LoopType as a field type.
/// </summary>
public class iTween
{
	/// <summary>
	/// How a tween repeats.
	/// </summary>
	public enum LoopType
	{
		none,
	}
}
