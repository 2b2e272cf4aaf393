// Stand-in for the NGUI toolkit: UIButtonMessage, which turns a click into a message.
using UnityEngine;

/// <summary>
/// On click, sends functionName (with this object as the argument) to target, or to its own
/// object when target is not set.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (string.IsNullOrEmpty(functionName))
		{
			return;
		}
		GameObject to = target != null ? target : gameObject;
		to.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
