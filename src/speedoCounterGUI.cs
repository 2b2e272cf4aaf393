/*
 * Shows a rolling speed readout. Each frame with a sourceObject set, the center number shows the
 * speed, the up and down numbers show values in steps of 5 above and below it, and the gear number
 * shows the gear.
 */
using UnityEngine;

[ExecuteInEditMode]
public class speedoCounterGUI : MonoBehaviour
{

    private void Start()
    {
    }

    public speedoNumber[] upNumbers;
    public speedoNumber currentNumber;
    public speedoNumber[] downNumbers;

    public GameObject sourceObject;
    public int speedValue = 100;
    public int gearValue;

    public speedoNumber gear;
    public Color color;

    void updateSpeed()
    {
        speedValue = Mathf.Clamp(Mathf.Abs(speedValue), 0, 999);
        currentNumber.setNumberSpeed(speedValue, sourceObject);
        for (int i = 0; i < upNumbers.Length; i++)
        {
            // For example, speed 50 with two up numbers shows 55 and 60. Down values below 0 are
            // clamped to 0 when digits are picked.
            upNumbers[i].setNumberSpeed(speedValue + (i + 1) * 5, sourceObject);
        }
        for (int i = 0; i < downNumbers.Length; i++)
        {
            downNumbers[i].setNumberSpeed(speedValue - (i + 1) * 5, sourceObject);
        }
        gear.setNumberSpeed(gearValue, sourceObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (sourceObject != null)
        {
            updateSpeed();
        }

    }
}
