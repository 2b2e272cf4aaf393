using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the garage view between named cameras through CameraTransition, destroying superseded
/// transition cameras once a move finishes.
/// </summary>
public class GarageCameraManager : MonoBehaviour
{
	/// <summary>
	/// Target of the transition in flight; stays set after completion, so repeating the last target
	/// is ignored.
	/// </summary>
	string onDoneCamera;
	// public
	public string currentCamera = "Main Camera";
	
	// cameras that need to destroy after transition physically
	List<Camera>				toDestroy = new List<Camera>();

	// private
	CameraTransition			lastCameraTrans = null;

	// Use this for initialization
	void Start () {
	}
	
	/////////////////////////////////////////
	// switch from currentCamera to cameraName
	public void SwitchToCamera(string cameraName, float seconds, CameraTransitionType transitionType)
	{
		// already heading to this camera
		if(onDoneCamera == cameraName) return;
		
		// A new switch mid-transition stops the old transition and queues its camera for
		// destruction in onTransitionDone, not now.
		if(lastCameraTrans != null)
		{
			lastCameraTrans.enabled = false;
			
			toDestroy.Add((Camera)lastCameraTrans.GetComponent(typeof(Camera)));
		}
		
		// disable mechanic gui buttons
		if(currentCamera == "Main Camera")
		{
			TelvabexGUI.MainGui.ToggleMechanicButton(false);
			TelvabexGUI.MainGui.ToggleDriverButton(false);
		}
			
		// get transition
		lastCameraTrans = CameraTransition.Trans(currentCamera, cameraName, seconds, transitionType, onTransitionUpdate, onTransitionDone, null);
		// The transition camera becomes currentCamera, so a following switch starts from where the
		// camera currently is.
		if(lastCameraTrans != null)
		{
			lastCameraTrans.camera.depth = -1;
			// The queue count keeps names distinct while several interrupted transition cameras
			// still exist.
			lastCameraTrans.name = "TransCamera" + toDestroy.Count;
			currentCamera = lastCameraTrans.name;
		}
		
		onDoneCamera = cameraName;
	}
	
	void onTransitionUpdate (float dt) {
	}

	/// <summary>
	/// Only the last transition calls this usefully; cameras it superseded are removed here
	/// together.
	/// </summary>
	void onTransitionDone () {
		currentCamera = onDoneCamera;
		
		// destroy cameras
		for(int i = 0; i < toDestroy.Count; i++)
		{
			if(toDestroy[i] != null)
			{
				DestroyImmediate (toDestroy[i].gameObject, true);
			}
		}
		toDestroy.Clear();
		
		// Buttons return only when arriving at the main camera, matching their removal when
		// leaving it.
		if(currentCamera == "Main Camera")
		{
			// enable mechanic gui buttons
			TelvabexGUI.MainGui.ToggleMechanicButton(true);
			TelvabexGUI.MainGui.ToggleDriverButton(true);
		}
	}
}
