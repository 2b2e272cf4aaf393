/*
 * Each frame, points the object's forward axis along the line from the MainCamera object to it,
 * using MainConeCamera instead while time is paused, and disables itself if MainCamera isn't
 * found.
 */
using UnityEngine;

public class billboard : MonoBehaviour
{
	Vector3 forward;
	GameObject mainCamera;
  GameObject mainConeCamera;
	void Start ()
	{
		mainCamera = GameObject.Find("MainCamera");
    mainConeCamera = GameObject.Find("MainConeCamera");
	}

	void Update ()
	{
		if(mainCamera != null)
		{
			forward = transform.position - mainCamera.transform.position;
            if (mainConeCamera != null && Time.timeScale == 0.0f)
            {
                forward = transform.position - mainConeCamera.transform.position;
            }
			forward.Normalize();
			transform.forward = forward;			
		}
		else
		{
			enabled = false;
		}
	}
  
}
