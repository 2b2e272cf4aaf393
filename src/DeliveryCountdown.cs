using System;
using UnityEngine;

/// <summary>
/// The time left of a delivery dialog: counts secondsLeft down in game time and shows it on its UILabel as hh:mm:ss.
/// </summary>
public class DeliveryCountdown : MonoBehaviour
{
	public float secondsLeft;

	void Update()
	{
		secondsLeft = Mathf.Max(0f, secondsLeft - Time.deltaTime);
		Show();
	}

	public void Show()
	{
		TimeSpan t = TimeSpan.FromSeconds(Math.Ceiling(secondsLeft));
		GetComponent<UILabel>().text = ((int)t.TotalHours).ToString("00") + t.ToString(@"\:mm\:ss");
	}
}
