using UnityEngine;

/// <summary>
/// The garage camera's rotation; a panel turns it off while open and gives control back when it closes.
/// </summary>
public class CameraRotate : MonoBehaviour
{
	/// <summary>Called by a closing panel (MechanicGUI, PdaGUI): rotation on.</summary>
	public void EnableAll(MonoBehaviour caller)
	{
		enabled = true;
	}

	/// <summary>The "EnableGUI" message a closing GUI object sends with itself.</summary>
	void EnableGUI(GameObject closed)
	{
		enabled = true;
	}
}
