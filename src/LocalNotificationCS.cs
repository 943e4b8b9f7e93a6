using UnityEngine;

/// <summary>
/// Schedules the game's local notifications. On Android each request goes to the notification
/// plug-in's Java class, whose static methods have the same names and arguments; the device shows
/// the notifications. Elsewhere each request is only logged. Nothing is scheduled while
/// NotificationStatus (the player's notification setting) is off. Delays and repeat intervals are
/// in seconds.
/// </summary>
public class LocalNotificationCS
{
    // Lua passes the mode by number; the plug-in gets that number.
    public enum NotificationExecuteMode
    {
    }

    const string PluginClass = "com.solvelix.unity_localnotification.LocalNotification";

    public static bool NotificationStatus = true;

    public static void SendNotification(int id, long delay, string title, string message, string ticker, string icon)
    {
        Schedule("SendNotification", id, delay, title, message, ticker, icon);
    }

    public static void SendRepeatingNotification(int id, long delay, long repeat, string title, string message, string ticker, string icon)
    {
        Schedule("SendRepeatingNotification", id, delay, repeat, title, message, ticker, icon);
    }

    public static void SendNotificationCustom(int id, long delay, string title, string message, string ticker, string icon,
        bool sound, bool vibrate, bool lights, NotificationExecuteMode executeMode)
    {
        Schedule("SendNotificationCustom", id, delay, title, message, ticker, icon, sound, vibrate, lights, (int)executeMode);
    }

    public static void SendRepeatingNotificationCustom(int id, long delay, long repeat, string title, string message, string ticker, string icon,
        bool sound, bool vibrate, bool lights)
    {
        Schedule("SendRepeatingNotificationCustom", id, delay, repeat, title, message, ticker, icon, sound, vibrate, lights);
    }

    public static void CancelNotification(int id)
    {
        Call("CancelNotification", id);
    }

    public static void CancelAllNotifications()
    {
        Call("CancelAllNotifications");
    }

    static void Schedule(string method, params object[] args)
    {
        if (NotificationStatus)
        {
            Call(method, args);
        }
    }

    static void Call(string method, params object[] args)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            Debug.Log("LocalNotification " + method + " " + string.Join(", ", args));
            return;
        }
        using (AndroidJavaClass plugin = new AndroidJavaClass(PluginClass))
        {
            plugin.CallStatic(method, args);
        }
    }
}
