// Stand-in for the NGUI toolkit: UIDragCamera, which passes drags on its collider to a draggable camera.
using UnityEngine;

/// <summary>
/// Passes drags on its object to draggableCamera, along dragDir; shoudFade fades the list at its ends.
/// </summary>
public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
	public bool shoudFade = true;
	public UIGridSelected.Alighnment dragDir;
}
