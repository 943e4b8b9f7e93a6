// Stand-in for the local-notification plug-in com.solvelix.unity_localnotification.LocalNotification: keeps and logs what is scheduled and what is cancelled; nothing is shown.
using System.Collections.Generic;
using UnityEngine;

namespace com.solvelix.unity_localnotification
{
    public class LocalNotification
    {
        // By id: a request with the same id replaces the one scheduled before it.
        public static readonly Dictionary<int, Notification> scheduled = new Dictionary<int, Notification>();
        // The ids cancelled, in order.
        public static readonly List<int> cancelled = new List<int>();

        public static void SendNotification(int id, long delay, string title, string message, string ticker, string icon)
        {
            Schedule(id, delay, 0, title, message);
        }

        public static void SendRepeatingNotification(int id, long delay, long repeat, string title, string message, string ticker, string icon)
        {
            Schedule(id, delay, repeat, title, message);
        }

        public static void SendNotificationCustom(int id, long delay, string title, string message, string ticker, string icon,
            bool sound, bool vibrate, bool lights, int executeMode)
        {
            Schedule(id, delay, 0, title, message);
        }

        public static void SendRepeatingNotificationCustom(int id, long delay, long repeat, string title, string message, string ticker, string icon,
            bool sound, bool vibrate, bool lights)
        {
            Schedule(id, delay, repeat, title, message);
        }

        public static void CancelNotification(int id)
        {
            scheduled.Remove(id);
            cancelled.Add(id);
            Debug.Log("notification " + id + " cancelled");
        }

        public static void CancelAllNotifications()
        {
            cancelled.AddRange(scheduled.Keys);
            scheduled.Clear();
            Debug.Log("all notifications cancelled");
        }

        static void Schedule(int id, long delay, long repeat, string title, string message)
        {
            scheduled[id] = new Notification { delay = delay, repeat = repeat, title = title, message = message };
            Debug.Log("notification " + id + " scheduled in " + delay + "s" + (repeat > 0 ? ", every " + repeat + "s" : "") + ": " + title + " - " + message);
        }
    }

    // Delay and repeat interval in seconds; a repeat of 0 fires once.
    public class Notification
    {
        public long delay;
        public long repeat;
        public string title;
        public string message;
    }
}
