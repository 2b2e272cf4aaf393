// Stand-in for the FingerGestures input plug-in: the tap event only; the host delivers taps.
using UnityEngine;

/// <summary>
/// Raises OnFingerTap for each tap the host delivers through FireTap.
/// </summary>
public class FingerGestures
{
	public delegate void FingerTapEventHandler(int fingerIndex, Vector2 fingerPos);

	public static event FingerTapEventHandler OnFingerTap;

	/// <summary>
	/// Host call: a finger tapped the screen at pos.
	/// </summary>
	public static void FireTap(int fingerIndex, Vector2 pos)
	{
		if (OnFingerTap != null)
		{
			OnFingerTap(fingerIndex, pos);
		}
	}
}
