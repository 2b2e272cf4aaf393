// Stand-in for the NGUI toolkit: UIDraggableCamera, a camera moved by dragging.
using UnityEngine;

/// <summary>
/// A camera that scrolls a list when dragged; mPressed is true while a drag holds it.
/// </summary>
public class UIDraggableCamera : MonoBehaviour
{
	public bool mPressed;
}
