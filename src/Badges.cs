using UnityEngine;

/// <summary>
/// The badge display, hidden while the mechanic screen is open.
/// </summary>
public class Badges : MonoBehaviour
{
	public void HideBadge()
	{
		gameObject.SetActive(false);
	}

	public void ShowBadge()
	{
		gameObject.SetActive(true);
	}
}
