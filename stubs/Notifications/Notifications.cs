// Stand-in for Unity's mobile notifications package (Android local notifications): keeps and prints what is scheduled and cancelled.
using System;
using System.Collections.Generic;

namespace Unity.Notifications.Android
{
    public class AndroidNotification
    {
        public string Title;
        public string Text;
        public DateTime FireTime;
    }

    public static class AndroidNotificationCenter
    {
        public static readonly List<AndroidNotification> Scheduled = new List<AndroidNotification>();

        /// <summary>
        /// Scheduling only records and prints here, and unlike the package, no notification is ever
        /// delivered.
        /// </summary>
        public static int SendNotification(AndroidNotification notification, string channelId)
        {
            Scheduled.Add(notification);
            Console.WriteLine("[notifications] scheduled in " + Math.Round((notification.FireTime - DateTime.Now).TotalSeconds) + " s on " + channelId + ": " + notification.Title + ": " + notification.Text);
            return Scheduled.Count;
        }

        public static void CancelAllNotifications()
        {
            Console.WriteLine("[notifications] cancelled " + Scheduled.Count);
            Scheduled.Clear();
        }
    }
}
