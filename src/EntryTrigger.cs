/*
 * Acts once when an object whose name equals tagToCheck enters the trigger. A funcName of enable
 * or disable switches target on or off, and any other funcName is sent to target as a message
 * followed by a cone-focus update. The trigger object then deactivates itself.
 */
using UnityEngine;

public class EntryTrigger : MonoBehaviour {
  public string tagToCheck;
  public GameObject target;
  public string funcName;

  public bool didEnter = false;
	
	void Start () {

    if (target == null)
    {
      target = GameObject.Find("MAIN");
    }

    if (target != null)
    {
      // Start puts target in the opposite state so that the entry flips it; the comparison ignores
      // case.
      if (funcName.ToLower() == "enable")
      {
        target.SetActive(false);
      }
      else if (funcName.ToLower() == "disable")
      {
        target.SetActive(true);
      }
    }

  }

	void OnTriggerEnter (Collider collider) {
    if (didEnter)
    {
      return;
    }

    if (collider.name == tagToCheck)
    {
      didEnter = true;
      if (target != null)
      {
        if (funcName.ToLower() == "enable")
        {
          target.SetActive(true);
        }
        else if (funcName.ToLower() == "disable")
        {
          target.SetActive(false);
        }
        else
        {
          target.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
          GameSessionManager.Current.UpdateConeFocus();
        }
      }

      this.gameObject.SetActive(false);
    }
  }
}
