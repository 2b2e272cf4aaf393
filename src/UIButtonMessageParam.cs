using UnityEngine;

/// <summary>
/// On the NGUI click, sends functionName with parameter to target (this object when unset), needing no receiver.
/// </summary>
public class UIButtonMessageParam : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	public string parameter;

	void OnClick()
	{
		(target != null ? target : gameObject).SendMessage(functionName, parameter, SendMessageOptions.DontRequireReceiver);
	}
}
