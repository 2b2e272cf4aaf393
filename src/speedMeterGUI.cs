/*
 * Drives a dashboard of segmented bars and a speed counter. Every frame, speedMeterGUI clamps its
 * values and copies them to the referenced progressBarGUI bars and speedoCounterGUI. Each bar
 * colors its child sprites from two palettes according to its progress. Both components run in
 * edit mode, so the display also updates in the editor.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class progressBarGUI : MonoBehaviour
{
    private int lastprogress;
    public int progress = 100;


    public Color[] colors = new Color[] { Color.white };

    public Color[] dcolors = new Color[] { Color.black };

    public bool smoothColoring = true;
    private bool lastSmoothColoring = true;

    /// <summary>
    /// Maps a child index onto the palette as index × palette length / child count, clamped. With
    /// 10 children and 3 colors, child 5 gives 1.5, so palette[1] without smoothing. With
    /// smoothing, 1.3 blends palette[1] 30% toward palette[2]. At child 0 the -0.2 shift gives a
    /// negative t, which Color.Lerp clamps to palette[0].
    /// </summary>
    Color getObjectColor(int childIndex, Color[] palette)
    {

        if (palette.Length == 0)
        {
            return Color.white;
        }
        float palettePos = Mathf.Clamp(((float)childIndex * palette.Length) / transform.childCount, 0, palette.Length - 1);
        if (smoothColoring == false)
        {
            return palette[(int)palettePos];
        }

        palettePos -= 0.2f;
        int c1 = Mathf.Clamp((int)(palettePos), 0, palette.Length - 1);
        int c2 = Mathf.Clamp(c1 + 1, 0, palette.Length - 1);
        float p = palettePos - c1;
        return Color.Lerp(palette[c1], palette[c2], p);
    }

    private void refreshChildren()
    {
        // Uses integer division: 10 children at progress 47 gives 4 lit segments, children 0 to 3.
        // The rest take the dcolors palette.
        int active = (progress * transform.childCount) / 100;
        for (int i = 0; i < transform.childCount; i++)
        {
            bool isActive = i < active;
            Transform child = transform.GetChild(i);
            UISprite sp = child.GetComponent<UISprite>();
            if (sp)
            {
                if (isActive)
                {
                    sp.color = getObjectColor(i, colors);
                }
                else
                {
                    sp.color = getObjectColor(i, dcolors);
                }
            }
        }
    }

    private void Update()
    {
        progress = Mathf.Clamp(progress, 0, 100);
        // Recolors only when progress or smoothColoring changes, so editing the palettes alone
        // does not refresh the sprites. lastprogress starts at 0, so a bar left at 0 is not
        // colored until progress moves.
        if (lastprogress != progress || smoothColoring != lastSmoothColoring)
        {
            lastSmoothColoring = smoothColoring;
            lastprogress = progress;
            refreshChildren();
        }
    }
}

[Serializable]
public class speedMeterObjects
{
    public progressBarGUI leftRPMBar;
    public progressBarGUI rightRPMBar;
    public progressBarGUI petrolBar;
    public progressBarGUI batteryBar;
    public progressBarGUI tempratureBar;
    public speedoCounterGUI speedCounter;
    public UISprite rpmSprite;
    public GameObject rpmMeter;
    public GameObject rpmNeedle;
}

[ExecuteInEditMode]
public class speedMeterGUI : MonoBehaviour
{

    public int rpmValue;

    public int petrolValue;

    public int batteryValue;

    public int tempratureValue;

    public speedMeterObjects objects = new speedMeterObjects();

    public int speedValue;
    public int gearValue;

    void Update()
    {
        rpmValue = Mathf.Clamp(rpmValue, 0, 100);
        petrolValue = Mathf.Clamp(petrolValue, 0, 100);
        batteryValue = Mathf.Clamp(batteryValue, 0, 100);
        tempratureValue = Mathf.Clamp(tempratureValue, 0, 100);
        // Speed is clamped to 0–999, the range three digits can show. Gear is passed through
        // unclamped.
        speedValue = Mathf.Clamp(speedValue, 0, 999);

        // Each reference is tested with Unity's object check, so unassigned parts are skipped.
        if (objects.leftRPMBar)
        {
            objects.leftRPMBar.progress = rpmValue;
        }

        if (objects.rightRPMBar)
        {
            objects.rightRPMBar.progress = rpmValue;
        }

        if (objects.rpmSprite)
        {
            // The red overlay fades as rpm rises: alpha is 0.5 at rpm 0, 0.3 at 40 and 0 at 100.
            objects.rpmSprite.color = new Color(1, 0, 0, 0.5f - 0.5f * rpmValue / 100.0f);
        }

        if (objects.petrolBar)
        {
            objects.petrolBar.progress = petrolValue;
        }

        if (objects.batteryBar)
        {
            objects.batteryBar.progress = batteryValue;
        }

        if (objects.tempratureBar)
        {
            objects.tempratureBar.progress = tempratureValue;
        }

        if (objects.speedCounter)
        {
            objects.speedCounter.speedValue = speedValue;
            objects.speedCounter.gearValue = gearValue;
        }

    }

    /// <summary>
    /// Hide and Show do not test references, so every field of objects must be assigned before
    /// calling them.
    /// </summary>
    public void Hide()
    {
        objects.leftRPMBar.gameObject.SetActive(false);
        objects.rightRPMBar.gameObject.SetActive(false);
        objects.petrolBar.gameObject.SetActive(false);
        objects.batteryBar.gameObject.SetActive(false);
        objects.tempratureBar.gameObject.SetActive(false);
        objects.speedCounter.gameObject.SetActive(false);
        objects.rpmSprite.gameObject.SetActive(false);
        objects.rpmMeter.SetActive(false);
        objects.rpmNeedle.SetActive(false);
    }

    public void Show()
    {
        objects.leftRPMBar.gameObject.SetActive(true);
        objects.rightRPMBar.gameObject.SetActive(true);
        objects.petrolBar.gameObject.SetActive(true);
        objects.batteryBar.gameObject.SetActive(true);
        objects.tempratureBar.gameObject.SetActive(true);
        objects.speedCounter.gameObject.SetActive(true);
        objects.rpmSprite.gameObject.SetActive(true);
        objects.rpmMeter.SetActive(true);
        objects.rpmNeedle.SetActive(true);
    }
}
