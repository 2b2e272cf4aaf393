using UnityEngine;

/// <summary>
/// The news window.
/// </summary>
public class PRManagerGUI : MonoBehaviour
{
	public void Close()
	{
		gameObject.SetActive(false);
	}
}
