using System;
using UnityEngine;

/// <summary>
/// Schedules and cancels the device reminders the game sets (a job finishing, friends' news, gifts).
/// No device here: each call is written to the log ("Reminder Paint for Car_Coupe_1 (0) at ...").
/// </summary>
public static class NotificationManager
{
	public enum NotificationType { WhatFriendsUpto, ReceiveGift, Paint, Neon, Tire, Smoke }

	/// <summary>What a reminder is about: the car key and its index.</summary>
	public class NotificationPayload
	{
		public string Key;
		public int Index;

		public override string ToString()
		{
			return " for " + Key + " (" + Index + ")";
		}
	}

	public static void ScheduleNotification(NotificationType type, NotificationPayload payload, DateTime when)
	{
		Debug.Log("Reminder " + type + payload + " at " + when.ToString("u"));
	}

	public static void CancelNotification(NotificationType type, NotificationPayload payload)
	{
		Debug.Log("Reminder " + type + payload + " cancelled");
	}
}
