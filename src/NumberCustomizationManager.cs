using UnityEngine;

/// <summary>
/// The number plate screen's manager; its "no plate" entry takes the plate off the primary car.
/// </summary>
public class NumberCustomizationManager : MonoBehaviour
{
	/// <summary>An Action's click handler (also called with nulls): removes the primary car's plate.</summary>
	public void StartNoCustomCoRoutine(Action self, object data)
	{
		WizardManager.Current.SetCarNumberPlate(WizardManager.Current.Profile.Garage.PrimaryCar, -1);
	}
}
