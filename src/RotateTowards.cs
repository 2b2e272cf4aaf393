using UnityEngine;

public class RotateTowards : MonoBehaviour 
{
	public Transform target;
	// Use this for initialization
	void Start () 
  {
	
	}
	
	// Update is called once per frame
	void Update ()
  {

    if (target == null)
    {
      return;
    }

    // Aims at the rigidbody's centre of mass when there is one, otherwise at the pivot.
    Vector3 targetCenter;
    if (target.rigidbody)
    {
      targetCenter = target.rigidbody.worldCenterOfMass;
    }
    else
    {
      targetCenter = target.position;
    }

    transform.rotation = Quaternion.LookRotation(targetCenter - transform.position);	
	}

  /// <summary>
  /// Turns at once so there is no one-frame lag. newTarget must not be null.
  /// </summary>
  public void UpdateTarget(Transform newTarget)
  {
    target = newTarget;

    Vector3 targetCenter;
    if (target.rigidbody)
    {
      targetCenter = target.rigidbody.worldCenterOfMass;
    }
    else
    {
      targetCenter = target.position;
    }

    transform.rotation = Quaternion.LookRotation(targetCenter - transform.position);
  }
}
