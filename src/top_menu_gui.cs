using UnityEngine;

/// <summary>
/// The top menu: its lower part hides while the PDA is open, and it shows the PDA's count of news.
/// </summary>
public class top_menu_gui : MonoBehaviour
{
	public GameObject lowerPart;
	/// <summary>Badge shown while there is PDA news; its child "notificationLabel" shows the count.</summary>
	public GameObject pdaNotification;

	public void HideLowerPart()
	{
		lowerPart.SetActive(false);
	}

	public void ShowLowerPart()
	{
		lowerPart.SetActive(true);
	}

	/// <summary>How many achievements are complete but not yet claimed.</summary>
	public int checkAchievementNotification()
	{
		int count = 0;
		foreach (TelvabexProfile.Achievement a in WizardManager.Current.Profile.Achievements.achievements)
		{
			if (a.Count >= a.CountToDo && !a.Claimed)
				count++;
		}
		return count;
	}

	public void updatePDANotifications(int count)
	{
		if (pdaNotification == null)
			return;
		pdaNotification.SetActive(count > 0);
		UILabel label = utiles.findChildByName<UILabel>(pdaNotification, "notificationLabel");
		if (label != null)
			label.text = count.ToString();
	}
}
