/*
 * Sends funcName to target each time it is enabled, skipping a missing target.
 */
using UnityEngine;

public class CarTractionInfo : MonoBehaviour
{
    public GameObject target;
    public string funcName;

    void OnEnable()
    {
        if (target)
        {
            target.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
        }
    }
}
