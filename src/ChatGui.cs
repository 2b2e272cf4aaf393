using UnityEngine;

/// <summary>
/// The chat panel, hidden while the mechanic screen is open.
/// </summary>
public class ChatGui : MonoBehaviour
{
	public void HideChat()
	{
		gameObject.SetActive(false);
	}

	public void ShowChat()
	{
		gameObject.SetActive(true);
	}
}
