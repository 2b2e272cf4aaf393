using UnityEngine;

/// <summary>
/// The close-shave HUD: a meter of how near the car passes, and a label shown for a while after each close shave.
/// </summary>
public class CloseShaveManager : MonoBehaviour
{
	public UISlider meter;
	public GameObject label;

	/// <summary>Shows the label for that many seconds of game time; a new call restarts the time.</summary>
	public void ShowLabel(float seconds)
	{
		label.SetActive(true);
		CancelInvoke("HideLabel");
		Invoke("HideLabel", seconds);
	}

	void HideLabel()
	{
		label.SetActive(false);
	}
}
