using System.Collections;
using UnityEngine;

/// <summary>
/// Disables colliders, blinks the renderers and projected shadows, then deactivates the whole
/// object.
/// </summary>
public class BlinkCar : MonoBehaviour
{
    Collider[] allColliders;
    Renderer[] allRenderers;
    Projector[] shadows;

    public int blinkCount = 5;
    public float blinkSpeed = 0.5f;
    int count;

    bool state;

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

        // state starts false, so the first step shows the car.
        state = !state;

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
            ren.gameObject.SetActive(state);
        }

        foreach (Projector sh in shadows)
        {
            sh.gameObject.SetActive(state);
        }

        yield return new WaitForSeconds(blinkSpeed);

        // Runs blinkCount+1 steps of blinkSpeed seconds each; the default is 6 steps, about 3
        // seconds.
        if (count < blinkCount)
        {
            count++;
            state = !state;
            StartCoroutine(blink());
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
