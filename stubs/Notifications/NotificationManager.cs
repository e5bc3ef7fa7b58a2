// Stand-in for the Simple Android Notifications plug-in's Assets.SimpleAndroidNotifications.NotificationManager; scheduled notifications are kept in Scheduled and printed.
using System;
using System.Collections.Generic;
using StandIns;

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        private static int lastId;

        // The notifications waiting to be shown, one line each: "notification: #id in d.hh:mm:ss "title" "message"".
        public static readonly List<string> Scheduled = new List<string>();

        // No notification's tap opened the app.
        public static NotificationCallback GetNotificationCallback()
        {
            return null;
        }

        // Returns the new notification's id.
        public static int Send(TimeSpan delay, string title, string message)
        {
            lastId++;
            StandInLog.Record(Scheduled, string.Format("notification: #{0} in {1:c} \"{2}\" \"{3}\"", lastId, delay, title, message));
            return lastId;
        }

        public static void CancelAll()
        {
            lock (Scheduled)
            {
                Scheduled.Clear();
            }
            UnityEngine.Debug.Log("notification: cancel all");
        }
    }
}
