using UnityEngine;

/// <summary>
/// Keeps the news state: whether there is unseen news and whether its slider shows; closes the news window.
/// </summary>
public class PRManagerListener : MonoBehaviour
{
	public bool HasNotification;
	public bool SliderShown = true;

	public void RemovePRManagerGUI()
	{
		PRManagerGUI gui = FindObjectOfType(typeof(PRManagerGUI)) as PRManagerGUI;
		if (gui != null)
			gui.Close();
	}

	public void PRManagerNotification(bool show)
	{
		HasNotification = show;
	}

	public void HideSlider()
	{
		SliderShown = false;
	}
}
