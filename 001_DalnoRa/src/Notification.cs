using System;
using System.Globalization;
using DalnoRa.Core;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// The game's local notifications: the seven days of the daily reward and the lives reminder,
    /// scheduled through the plug-in's NotificationManager.
    /// </summary>
    public static class Notification
    {
        /// <summary>
        /// Starts a new week of daily rewards: day 1 is due today, each next day one day later.
        /// </summary>
        public static void dayNotification()
        {
            var days = new string[7];
            for (int i = 0; i < 7; i++)
            {
                days[i] = DateTime.Today.AddDays(i).ToString(CultureInfo.InvariantCulture);
            }
            Variables.dayNotificationArray = days;
        }

        /// <summary>
        /// Marks every day of the week as not claimed yet.
        /// </summary>
        public static void dayNotificationActivation()
        {
            Variables.dayNotificationActivationArray = new bool[7];
        }

        public static void addAll()
        {
            dailyReward();
            life();
        }

        /// <summary>
        /// One reminder for each day of the week that is still to come.
        /// </summary>
        public static void dailyReward()
        {
            if (!notificationsStatus())
            {
                return;
            }
            var days = Variables.dayNotificationArray;
            for (int i = 0; i < days.Length; i++)
            {
                var delay = DateTime.Parse(days[i], CultureInfo.InvariantCulture) - DateTime.Now;
                if (delay > TimeSpan.Zero)
                {
                    NotificationManager.Send(delay, LocalizationSupport.GetString("notification_title"), LocalizationSupport.GetString("notification_daily"));
                }
            }
        }

        public static void cancelAll()
        {
            NotificationManager.CancelAll();
        }

        /// <summary>
        /// True while the player allows notifications (the unset value 2 counts as allowed).
        /// </summary>
        public static bool notificationsStatus()
        {
            return Variables.NotificationsEnabled != 0;
        }

        /// <summary>
        /// A reminder when the lives are full again.
        /// </summary>
        public static void life()
        {
            if (Variables.TotalLives >= Variables.MaxLives || !ZPlayerPrefs.HasKey("next_life_time"))
            {
                return;
            }
            var next = DateTime.FromBinary(Convert.ToInt64(Variables.NextLifeTime));
            var missing = Variables.MaxLives - Variables.TotalLives - 1;
            var delay = next - DateTime.Now + TimeSpan.FromSeconds(missing * Variables.TimeToNextLife);
            NotificationManager.Send(delay, LocalizationSupport.GetString("notification_title"), LocalizationSupport.GetString("notification_lives"));
        }
    }
}
