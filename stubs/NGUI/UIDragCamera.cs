// Stand-in for the NGUI toolkit: UIDragCamera, which passes drags on its collider to a draggable camera.
using UnityEngine;

/// <summary>
/// Passes drags on its object to draggableCamera, along dragDir; shoudFade is its fading setting.
/// </summary>
public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
	public bool shoudFade;
	public UIGridSelected.Alighnment dragDir;
}
