// Stand-in for the NGUI toolkit: UICamera, which finds the widget under the pointer. There is no
// screen here: the host says which object is under the pointer by setting hoveredObject.
using UnityEngine;

/// <summary>
/// Answers which NGUI object with a collider is under the pointer; fallThrough gets the events
/// that hit no NGUI object.
/// </summary>
public class UICamera : MonoBehaviour
{
	/// <summary>
	/// Host setting: the object under the pointer, or null for none.
	/// </summary>
	public static GameObject hoveredObject;

	public static GameObject fallThrough;

	/// <summary>
	/// True, with hit.collider set, when hoveredObject is active and has an enabled collider.
	/// </summary>
	public static bool Raycast(Vector3 inPos, ref RaycastHit hit)
	{
		if (hoveredObject == null || !hoveredObject.activeInHierarchy)
		{
			return false;
		}
		Collider c = hoveredObject.collider;
		if (c == null || !c.enabled)
		{
			return false;
		}
		hit = new RaycastHit { collider = c };
		return true;
	}
}
