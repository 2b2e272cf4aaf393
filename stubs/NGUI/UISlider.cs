// Stand-in for the NGUI toolkit: UISlider, a bar filled from 0 to 1.
using UnityEngine;

/// <summary>
/// An NGUI slider or progress bar; sliderValue is kept within 0..1.
/// </summary>
public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
