/*
 * Sends funcName to target whenever this component is enabled.
 */
using UnityEngine;

public class CarStiffnessInfo : MonoBehaviour
{
    public GameObject target;
    public string funcName;

    void OnEnable()
    {
        target.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
    }
}
