using UnityEngine;

/// <summary>
/// The customization screen's shared parts, which the paint, neon, tire and smoke managers drive: the
/// garage cameras, the delivery progress bar, the upgrade and deliver buttons and the time-left label.
/// </summary>
public class CustomizationManager : MonoBehaviour
{
	public GarageCameraManager gcm;
	public UISlider progressBar;
	/// <summary>Has children "moneyLabel" and "moneyIcon".</summary>
	public GameObject upgradeButton;
	/// <summary>Has a child "priceLabel".</summary>
	public GameObject deliverButton;
	public UILabelDynamic timeLeftLabel;
}
