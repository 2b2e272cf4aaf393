// Stand-in for the NGUI toolkit: UIDraggableCamera, a camera moved by dragging.
using UnityEngine;

/// <summary>
/// A camera that scrolls a list when dragged; mPressed is set when the list is pressed.
/// </summary>
public class UIDraggableCamera : MonoBehaviour
{
	public bool mPressed;
}
