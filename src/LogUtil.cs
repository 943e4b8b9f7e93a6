using System;
using UnityEngine;

/// <summary>
/// The game's log switches in front of Debug. Each level can be turned off on its own.
/// </summary>
public class LogUtil
{
    public static bool LogOn = true;
    public static bool WarningOn = true;
    public static bool ErrorOn = true;

    public static void Log(object message)
    {
        if (LogOn)
        {
            Debug.Log(message);
        }
    }

    public static void LogWarning(object message)
    {
        if (WarningOn)
        {
            Debug.LogWarning(message);
        }
    }

    public static void LogError(object message)
    {
        if (ErrorOn)
        {
            Debug.LogError(message);
        }
    }

    public static void LogException(Exception exception)
    {
        if (ErrorOn)
        {
            Debug.LogException(exception);
        }
    }
}
