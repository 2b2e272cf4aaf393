using UnityEngine;

public class speedoNumber : MonoBehaviour
{
    bool[] logged = new bool[3];

    /// <summary>
    /// Picks the child of sourceObject whose sprite matches one decimal digit. Place 3 is hundreds, 2
    /// is tens, anything else is ones. sourceObject must have children for digits 0 to 9, in order.
    /// </summary>
    GameObject getObject(GameObject sourceObject, int speedVal, int place)
    {
        speedVal = Mathf.Clamp(speedVal, 0, 999);
        // For example, 457 gives 4, then 5, then 7.
        int digit1 = speedVal / 100;
        if (place == 3)
        {
            return sourceObject.transform.GetChild(digit1).gameObject;
        }
        int digit2 = (speedVal - digit1 * 100) / 10;
        if (place == 2)
        {
            return sourceObject.transform.GetChild(digit2).gameObject;
        }
        int digit3 = speedVal - digit1 * 100 - digit2 * 10;
        return sourceObject.transform.GetChild(digit3).gameObject;
    }
    public void setNumberSpeed(int speedVal, GameObject sourceObject)
    {
        for (int i = 1; i < 4; i++)
        {
            Transform digit = transform.FindChild("digit" + i);
            if (digit == null)
            {
                // A missing digit child is reported once per slot, not every frame.
                if (logged[i - 1] == false)
                {
                    logged[i - 1] = true;
                    Debug.LogError("digit not exist type : " + "digit" + i);
                }
                continue;
            }

            UISprite sp = digit.GetComponent<UISprite>();
            if (sp == null)
            {
                Debug.Log("wrong digit type : " + digit);
                continue;
            }
            else if (sp)
            {
                GameObject go = getObject(sourceObject, speedVal, i);
                UISprite src = go.GetComponent<UISprite>();
                sp.spriteName = src.spriteName;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
