/*
 * Stand-in for SimpleAndroidNotifications' NotificationManager: no device, so a notification is
 * printed to the game's log and kept in the list of scheduled ones until CancelAll.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon
	{
		Bell,
		Star,
		Heart
	}

	public static class NotificationManager
	{
		/// <summary>The notifications scheduled and not cancelled: when, title and message.</summary>
		public static readonly List<string> Scheduled = new List<string>();

		public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
		{
			string line = "in " + delay + ": " + title + ": " + message;
			Scheduled.Add(line);
			Debug.Log("[notification] " + line);
			return Scheduled.Count;
		}

		public static void CancelAll()
		{
			Scheduled.Clear();
		}
	}
}
