using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Schedules and cancels the device reminders the game sets (a job finishing, friends' news, gifts).
/// The device's part is a stand-in: reminders are kept in Scheduled and each call is written to the
/// log ("Reminder Paint for Car_Coupe_1 (0) at ..."); nothing reaches a device.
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

	/// <summary>The reminders scheduled and not cancelled: type, payload and time.</summary>
	public static readonly List<(NotificationType Type, NotificationPayload Payload, DateTime When)> Scheduled = new List<(NotificationType, NotificationPayload, DateTime)>();

	public static void ScheduleNotification(NotificationType type, NotificationPayload payload, DateTime when)
	{
		Scheduled.Add((type, payload, when));
		Debug.Log("Reminder " + type + payload + " at " + when.ToString("u"));
	}

	public static void CancelNotification(NotificationType type, NotificationPayload payload)
	{
		Scheduled.RemoveAll(r => r.Type == type && (r.Payload == null ? payload == null : payload != null && r.Payload.Key == payload.Key && r.Payload.Index == payload.Index));
		Debug.Log("Reminder " + type + payload + " cancelled");
	}
}
