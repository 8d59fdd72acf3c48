// Stand-in for the device's notification tray behind Assets.SimpleAndroidNotifications: it keeps
// what is scheduled.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        Heart
    }

    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public string Ticker;
        public bool Sound;
        public bool Vibrate;
        public bool Light;
        public NotificationIcon SmallIcon;
        public Color SmallIconColor;
        public string LargeIcon;
    }

    public static class NotificationManager
    {
        public static List<NotificationParams> scheduled = new List<NotificationParams>();

        public static void CancelAll()
        {
            scheduled.Clear();
        }

        /// <summary>
        /// Only appends to scheduled. Unlike the library, nothing reaches Android and Delay is
        /// never applied.
        /// </summary>
        public static void SendCustom(NotificationParams notificationParams)
        {
            scheduled.Add(notificationParams);
        }
    }
}
