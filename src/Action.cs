using UnityEngine;

/// <summary>
/// The game's button: the NGUI click ("OnClick" message) raises OnClicked with this button and its Data.
/// </summary>
public class Action : MonoBehaviour
{
	public delegate void OnClickedHandler(Action self, object data);

	public event OnClickedHandler OnClicked;

	/// <summary>Handed to every OnClicked handler, e.g. a tab's index.</summary>
	public object Data;

	public void OnClick()
	{
		if (OnClicked != null)
			OnClicked(this, Data);
	}
}
