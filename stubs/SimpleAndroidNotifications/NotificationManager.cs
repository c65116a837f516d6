// Stand-in for the local notifications plugin (Assets.SimpleAndroidNotifications): it records and
// prints what is scheduled and cancelled.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell, Heart }

    public static class NotificationManager
    {
        /// <summary>Host side: the notifications scheduled and not cancelled, as (delay, title, message).</summary>
        public static readonly List<Tuple<TimeSpan, string, string>> Scheduled = new List<Tuple<TimeSpan, string, string>>();

        public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon icon)
        {
            Scheduled.Add(Tuple.Create(delay, title, message));
            Console.WriteLine("[notification in " + delay + ": " + title + " - " + message + "]");
            return Scheduled.Count;
        }

        public static void CancelAll()
        {
            Scheduled.Clear();
            Console.WriteLine("[notifications cancelled]");
        }
    }
}
