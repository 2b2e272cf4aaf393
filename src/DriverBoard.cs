/*
 * Shows a driver's three ratings as slider bars. Each Update method scales a driver value out of
 * 100 by the driver's level and sets the main bar, shows it and hides its companion bar. A null
 * driver or a missing bar leaves the board untouched.
 */
using UnityEngine;

public class DriverBoard : MonoBehaviour {
     public UISlider powerBar;
    public UISlider power_dBar;
    public UILabelDynamic powerLabel;
    public UISlider gripBar;
    public UISlider grip_dBar;
    public UILabelDynamic gripLabel;
    public UISlider weightBar;
    public UISlider weight_dBar;
    public UILabelDynamic weightLabel;
	
	public void UpdateAccuracyInfo(TelvabexProfile.DriverItemV0 driver)
    {
		if (driver != null && gripBar != null)
       {			
            // For example, accuracy 50 at level 2 gives 0.5 × 2 = 1.0, and accuracy 80 at level 2
            // gives 1.6.
            gripBar.sliderValue = ((float)driver.accuracy / 100) * driver.level;            
            gripBar.gameObject.SetActive(true);
            grip_dBar.gameObject.SetActive(false);
        }     
    }
    public void UpdateAggressionInfo(TelvabexProfile.DriverItemV0 driver)
    {
		if (driver != null && powerBar != null && power_dBar != null)
       {			
            // Uses AttackEnemyMinDist in the same way, so a value of 25 at level 3 gives 0.75.
            powerBar.sliderValue = ((float)driver.AttackEnemyMinDist / 100) * driver.level;          
            powerBar.gameObject.SetActive(true);
            power_dBar.gameObject.SetActive(false);
        }     
    }
    public void UpdateReflexesInfo(TelvabexProfile.DriverItemV0 driver)
    {
		if (driver != null && weightBar != null && weight_dBar != null)
		{			
		     // Uses distance in the same way, so a value of 40 at level 1 gives 0.4.
		     weightBar.sliderValue = ((float)driver.distance / 100) * driver.level;          
		     weightBar.gameObject.SetActive(true);
		     weight_dBar.gameObject.SetActive(false);
		 }
    }
}
