/*
 * Opens gui on Start and disables CameraRotate. Taps then decide whether to give control back to
 * the camera. HideAll re-enables CameraRotate and sends it EnableGUI with this object, without
 * deactivating gui itself. The tap handler stays subscribed only while the component is enabled.
 */
using UnityEngine;
public class DriverGUI : MonoBehaviour
{
	GameObject SelectedGUIObj = null;
	public GameObject gui;
	void Start () {
		gui.SetActive(false);
		Show();		
	}
	void OnEnable()
	{
		// Paired with the unsubscribe in OnDisable, so a disabled instance never handles taps.
		FingerGestures.OnFingerTap += FingerGestures_OnFingerTap;
	}
	
	void OnDisable()
	{
		FingerGestures.OnFingerTap -= FingerGestures_OnFingerTap;
	}
	void Show()
	{
		gui.SetActive(true);    
		CameraRotate cameraRotate = FindObjectOfType(typeof(CameraRotate)) as CameraRotate;
		if (cameraRotate != null)
		{
			cameraRotate.enabled = false;
		}
	}
	public void HideAll()
	{
		CameraRotate cameraRotate = FindObjectOfType(typeof(CameraRotate)) as CameraRotate;
		if (cameraRotate != null)
		{
            cameraRotate.SendMessage("EnableGUI", this.gameObject, SendMessageOptions.DontRequireReceiver);
			cameraRotate.enabled = true;
		}
	}
	void Update () {
		
	}
	/// <summary>
	/// A tap on an NGUI object under a different root, or on nothing NGUI, calls HideAll. A tap on
	/// NGUI under this object's own root does nothing.
	/// </summary>
	void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos)
	{
		// do not interfere with the interactions of any NGUI components
		if (checkIfNGUI(fingerPos)) {
			if (SelectedGUIObj.transform.root != transform.root)
			HideAll();        
			
		} else
			HideAll();                 
	}
	/// <summary>
	/// Static, so the last UI raycast hit is shared by every instance.
	/// </summary>
	public static RaycastHit lastHit;
	
	/// <summary>
	/// Raycasts through UICamera, falling back to UICamera.fallThrough when nothing is hit, and
	/// stores the result in SelectedGUIObj for the tap handler. It returns true when that object
	/// carries any of the listed NGUI or command components.
	/// </summary>
	private bool checkIfNGUI(Vector2 screenPos)
	{
		 SelectedGUIObj = UICamera.Raycast(screenPos, ref lastHit) ? lastHit.collider.gameObject : UICamera.fallThrough;
		
		if (SelectedGUIObj == null)
		return false;  
		
		if (SelectedGUIObj.GetComponent<UIButtonMessage>() != null)
		return true;  
		
		if (SelectedGUIObj.GetComponent<UIButtonScale>() != null)
		return true;     
		
		if (SelectedGUIObj.GetComponent<UIButtonOffset>() != null)
		return true;  
		
		if (SelectedGUIObj.GetComponent<UIButtonTween>() != null)
		return true;     
		
		if (SelectedGUIObj.GetComponent<UIEventListener>() != null)
		return true;     
		
		if (SelectedGUIObj.GetComponent<UIRadioButton>() != null)
		return true;
		
		if (SelectedGUIObj.GetComponent<UIPanel>() != null)
		return true;
		
		if (SelectedGUIObj.GetComponent<UITexture>() != null)
		return true;
		 
		if (SelectedGUIObj.GetComponent<UIWidget>() != null)
		return true;
		 
		if (SelectedGUIObj.GetComponent<UIDragCamera>() != null)
		return true;
		 
		if (SelectedGUIObj.GetComponent<CreatePrefabCommand>() != null)
		return true;     
		
		return false;
	}
}
