using UnityEngine;

/// <summary>
/// Schedules the game's local notifications. The device shows them; here each request is only
/// logged. Nothing is scheduled while NotificationStatus (the player's notification setting) is
/// off. Delays and repeat intervals are in seconds.
/// </summary>
public class LocalNotificationCS
{
    // Lua passes the mode by number; no device honours it here.
    public enum NotificationExecuteMode
    {
    }

    public static bool NotificationStatus = true;

    public static void SendNotification(int id, long delay, string title, string message, string ticker, string icon)
    {
        Schedule(id, delay, 0, title, message);
    }

    public static void SendRepeatingNotification(int id, long delay, long repeat, string title, string message, string ticker, string icon)
    {
        Schedule(id, delay, repeat, title, message);
    }

    public static void SendNotificationCustom(int id, long delay, string title, string message, string ticker, string icon,
        bool sound, bool vibrate, bool lights, NotificationExecuteMode executeMode)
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
        Debug.Log("LocalNotification cancel " + id);
    }

    public static void CancelAllNotifications()
    {
        Debug.Log("LocalNotification cancel all");
    }

    static void Schedule(int id, long delay, long repeat, string title, string message)
    {
        if (NotificationStatus)
        {
            Debug.Log("LocalNotification " + id + " in " + delay + "s" + (repeat > 0 ? ", every " + repeat + "s" : "") + ": " + title + " - " + message);
        }
    }
}
