using System;
using System.Collections.Generic;

/// <summary>
/// Keeps the reminders the game schedules (a job finishing, friends' news, gifts).
/// The device part is a plain stand-in: nothing is sent to a device; the scheduled reminders are
/// only kept in <see cref="Scheduled"/>, where a host or a test can read them.
/// </summary>
public static class NotificationManager
{
	public enum NotificationType { WhatFriendsUpto, ReceiveGift, Paint, Neon, Tire, Smoke }

	/// <summary>What a reminder is about: the car key and its index.</summary>
	public class NotificationPayload
	{
		public string Key;
		public int Index;
	}

	/// <summary>The reminders scheduled and not cancelled, in the order they were scheduled.</summary>
	public static readonly List<(NotificationType Type, NotificationPayload Payload, DateTime When)> Scheduled =
		new List<(NotificationType Type, NotificationPayload Payload, DateTime When)>();

	public static void ScheduleNotification(NotificationType type, NotificationPayload payload, DateTime when)
	{
		Scheduled.Add((type, payload, when));
	}

	/// <summary>Removes the reminders of that type with the same payload Key and Index.</summary>
	public static void CancelNotification(NotificationType type, NotificationPayload payload)
	{
		Scheduled.RemoveAll(n => n.Type == type && (n.Payload == payload
			|| (n.Payload != null && payload != null && n.Payload.Key == payload.Key && n.Payload.Index == payload.Index)));
	}
}
