// Stands in for RGPlugins' RGPlugins.PushNotification (RGPushNotification, PushNotificationData): local notifications are recorded, not shown.
using System.Collections.Generic;

namespace RGPlugins.PushNotification
{
	public class PushNotificationData
	{
		public string message;
		public string imageUrl;
		public int pnid;
		public string DataForDeveloper;
	}

	public static class RGPushNotification
	{
		/// Every local notification scheduled, in order, with its delay in milliseconds.
		public static readonly List<KeyValuePair<PushNotificationData, long>> ScheduledNotifications = new List<KeyValuePair<PushNotificationData, long>>();

		public static void ScheduleLocalNotification(PushNotificationData data, long delayMilliseconds)
		{
			ScheduledNotifications.Add(new KeyValuePair<PushNotificationData, long>(data, delayMilliseconds));
		}
	}
}
