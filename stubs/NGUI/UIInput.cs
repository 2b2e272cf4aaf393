// Stand-in for the NGUI toolkit: UIInput, a text input field.
using UnityEngine;

/// <summary>
/// An NGUI input field; text is what the player typed.
/// </summary>
public class UIInput : MonoBehaviour
{
	public string text = "";
}
