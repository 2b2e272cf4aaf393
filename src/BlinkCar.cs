/*
 * Blinks the object's renderers and shadow projectors, then deactivates it. Start caches child
 * colliders, renderers and projectors. Each blink step disables colliders, applies the current
 * visibility, waits blinkSpeed, then starts the next step.
 */
using System.Collections;
using UnityEngine;

public class BlinkCar : MonoBehaviour
{
    Collider[] allColliders;
    Renderer[] allRenderers;
    Projector[] shadows;

    public int blinkCount = 5;
    public float blinkSpeed = 0.5f;
    int count;

    bool visible;

    void Start()
    {
        allColliders = gameObject.GetComponentsInChildren<Collider>();
        allRenderers = gameObject.GetComponentsInChildren<Renderer>();
        shadows = gameObject.GetComponentsInChildren<Projector>();

        Init();
    }

    void Init()
    {
        count = 0;

        // visible starts false, so the first step shows the car.
        visible = !visible;

        StartCoroutine(blink());
    }

    IEnumerator blink()
    {
        foreach(Collider col in allColliders)
        {
            col.enabled = false;
        }

        foreach (Renderer ren in allRenderers)
        {
            ren.gameObject.SetActive(visible);
        }

        foreach (Projector shadow in shadows)
        {
            shadow.gameObject.SetActive(visible);
        }

        yield return new WaitForSeconds(blinkSpeed);

        // There are blinkCount + 1 steps. With 5, steps run at count 0 to 5, showing on, off, on,
        // off, on, off, and the object is deactivated after about 3 s at speed 0.5.
        if (count < blinkCount)
        {
            count++;
            visible = !visible;
            StartCoroutine(blink());
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
