using UnityEngine;

/// <summary>
/// Asks the player to confirm buying a number plate; the confirm button sends functionName with the plate
/// number to target.
/// </summary>
public class AlertSellPopup : MonoBehaviour
{
	public void BuyNumberPlateMessage(string number, string price, GameObject target, string functionName = "BuyNumber")
	{
		GuiManager.ShowMessageTwoButtons("Generic/dialogues/pr_manager", target, "Number plate", "Buy the plate " + number + " for " + price + "?", "Cancel", "Buy", string.Empty, functionName, number);
	}
}
