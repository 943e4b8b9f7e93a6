using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Schedules the game's local notifications. The device shows them; here each request is kept by
/// id (a new request with the same id replaces the old one) and logged. Nothing is scheduled while
/// NotificationStatus (the player's notification setting) is off.
/// </summary>
public class LocalNotificationCS
{
    public enum NotificationExecuteMode
    {
        Inexact = 0,
        Exact = 1,
        ExactAndAllowWhileIdle = 2,
    }

    class Notification
    {
        public int id;
        public DateTime fireTime;
        public long repeatSeconds;
        public string title;
        public string message;
        public string ticker;
        public string icon;
        public bool sound;
        public bool vibrate;
        public bool lights;
        public NotificationExecuteMode executeMode;
    }

    const long MaxDelaySeconds = 100L * 365 * 24 * 3600;

    public static bool NotificationStatus = true;

    static readonly Dictionary<int, Notification> mPending = new Dictionary<int, Notification>();

    /// <summary>
    /// Delays and repeat intervals are in seconds.
    /// </summary>
    public static void SendNotification(int id, long delay, string title, string message, string ticker, string icon)
    {
        SendNotificationCustom(id, delay, title, message, ticker, icon, true, true, true, NotificationExecuteMode.Inexact);
    }

    public static void SendRepeatingNotification(int id, long delay, long repeat, string title, string message, string ticker, string icon)
    {
        SendRepeatingNotificationCustom(id, delay, repeat, title, message, ticker, icon, true, true, true);
    }

    public static void SendNotificationCustom(int id, long delay, string title, string message, string ticker, string icon,
        bool sound, bool vibrate, bool lights, NotificationExecuteMode executeMode)
    {
        Schedule(id, delay, 0, title, message, ticker, icon, sound, vibrate, lights, executeMode);
    }

    public static void SendRepeatingNotificationCustom(int id, long delay, long repeat, string title, string message, string ticker, string icon,
        bool sound, bool vibrate, bool lights)
    {
        Schedule(id, delay, repeat, title, message, ticker, icon, sound, vibrate, lights, NotificationExecuteMode.Inexact);
    }

    public static void CancelNotification(int id)
    {
        if (mPending.Remove(id))
        {
            Debug.Log("LocalNotification cancel " + id);
        }
    }

    public static void CancelAllNotifications()
    {
        mPending.Clear();
        Debug.Log("LocalNotification cancel all");
    }

    static void Schedule(int id, long delay, long repeat, string title, string message, string ticker, string icon,
        bool sound, bool vibrate, bool lights, NotificationExecuteMode executeMode)
    {
        if (!NotificationStatus)
        {
            return;
        }
        Notification n = new Notification();
        n.id = id;
        // Capped at about a century so a wild value cannot overflow the date.
        n.fireTime = DateTime.Now.AddSeconds(Math.Min(Math.Max(0, delay), MaxDelaySeconds));
        n.repeatSeconds = Math.Max(0, repeat);
        n.title = title;
        n.message = message;
        n.ticker = ticker;
        n.icon = icon;
        n.sound = sound;
        n.vibrate = vibrate;
        n.lights = lights;
        n.executeMode = executeMode;
        mPending[id] = n;
        Debug.Log("LocalNotification " + id + " at " + n.fireTime.ToString("yyyy-MM-dd HH:mm:ss")
            + (n.repeatSeconds > 0 ? " every " + n.repeatSeconds + "s" : "") + ": " + title + " - " + message);
    }
}
