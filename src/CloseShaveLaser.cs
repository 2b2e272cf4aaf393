/*
 * Casts a 10-unit ray forward every frame, in edit mode too, and when it hits a CloseShave
 * collider sets the manager's meter higher the closer the hit is. The debug ray is drawn green on
 * such a hit and red otherwise.
 */
using UnityEngine;
[ExecuteInEditMode]
public class CloseShaveLaser : MonoBehaviour 
{
  public CloseShaveManager closeShaveManager;

	// Use this for initialization
	void Start () 
  {
    closeShaveManager = (CloseShaveManager)FindObjectOfType(typeof(CloseShaveManager));
	}
	
	// Update is called once per frame
	void Update () 
  {
    Color rayColor = Color.red;

    RaycastHit hit;
    bool isHit = Physics.Raycast(transform.position, transform.forward, out hit, 10.0f);
    if (isHit && hit.collider.tag == "CloseShave")
    {
      Debug.Log("Hit the shave: " + hit.point);
      float distance = Vector3.Distance(transform.position, hit.point);
      rayColor = Color.green;
      if (distance <= 10.0f)
      {
        // A hit 2.5 units away gives 1 - 2.5 / 10 = 0.75.
        closeShaveManager.meter.sliderValue = 1.0f - ((1.0f * distance) / 10.0f);
      }
    }
    Debug.DrawRay(transform.position, transform.forward * 10.0f, rayColor);
	}
}
