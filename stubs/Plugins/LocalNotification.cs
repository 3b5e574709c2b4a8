// Stand-in for the local notification plug-in: records scheduled notifications and logs them; nothing is shown.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
	public enum NotificationExecuteMode { Inexact }

	public class Scheduled
	{
		public int Id;
		public long DelaySeconds;
		public string Title;
		public string Text;
	}

	public static List<Scheduled> Notifications = new List<Scheduled>();

	public static void SendNotification(int id, long delaySeconds, string title, string message, Color color,
		bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
	{
		// Scheduling again with the same id replaces the earlier one.
		Notifications.RemoveAll(n => n.Id == id);
		Notifications.Add(new Scheduled { Id = id, DelaySeconds = delaySeconds, Title = title, Text = message });
		Debug.Log("LocalNotification: #" + id + " in " + delaySeconds + " s: " + title + " - " + message);
	}
}
