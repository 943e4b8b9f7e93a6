using System.Collections.Generic;
using UnityEngine;
using ZenroZa.Game;

/// <summary>
/// In-game log console on the debug panel (UIDebugInfo). It catches the engine's log messages and
/// adds each one, as "[Type] message", to its UITextList, unless printOpen switches that log type
/// off. With restrictLogCount the list keeps only the last maxLogs lines. On_Off shows or hides the
/// console's LogGameObject; SendGmMessage hands a GM command to the Lua side, which sends it to the
/// server. The Draw* methods draw debug outlines of skill areas on the ground (the XZ plane).
/// </summary>
public class GameConsole : MonoBehaviour
{
    // The Lua function that sends a GM command to the server: GameConsole_SendGmMessage(text).
    const string GmLuaFunction = "GameConsole_SendGmMessage";

    // Kept for scripts; this build reads no keyboard or accelerometer.
    public KeyCode toggleKey;
    public bool shakeToOpen;
    public float shakeAcceleration;

    public bool restrictLogCount = false;
    // A log type missing from the table is shown.
    public Dictionary<LogType, bool> printOpen = new Dictionary<LogType, bool>();
    public int maxLogs = 1000;
    public GameObject LogGameObject;
    public UITextList textList;

    const int CircleSegments = 36;

    /// <summary>
    /// Makes the debug console if there is none: switching the debug panel on brings its console,
    /// which becomes CGameApp.gameDebug.
    /// </summary>
    public static void InitGameConsole()
    {
        if (CGameApp.gameDebug == null)
        {
            UIDebugInfo.isOn = true;
        }
    }

    void Awake()
    {
        textList = GetComponentsInChildren<UITextList>(true)[0];
        LogGameObject = textList.gameObject;
        Application.RegisterLogCallback(HandleLog);
    }

    void OnDestroy()
    {
        Application.RegisterLogCallback(null);
    }

    void HandleLog(string condition, string stackTrace, LogType type)
    {
        bool open;
        if (printOpen.TryGetValue(type, out open) && !open)
        {
            return;
        }
        AddLine("[" + type + "] " + condition);
    }

    void AddLine(string line)
    {
        if (restrictLogCount)
        {
            textList.paragraphHistory = maxLogs;
        }
        textList.Add(line);
    }

    /// <summary>
    /// Shows the console if it is hidden, hides it if it is shown.
    /// </summary>
    public void On_Off()
    {
        LogGameObject.SetActive(!LogGameObject.activeSelf);
    }

    /// <summary>
    /// Echoes the command in the console and calls the Lua function GmLuaFunction with it.
    /// </summary>
    public void SendGmMessage(string text)
    {
        AddLine("> " + text);
        CGameApp.GetApp().scriptLua.GetLuaFunction(GmLuaFunction).Call(text);
    }

    /// <summary>
    /// A sector from origin towards forward: radius long, angle degrees wide in all, its arc drawn
    /// in steps of stepAngle degrees.
    /// </summary>
    public void DrawSector(Vector3 origin, Vector3 forward, float radius, float angle, float stepAngle)
    {
        Vector3 dir = Flat(forward);
        float half = angle / 2f;
        Vector3 first = origin + Quaternion.Euler(0f, -half, 0f) * dir * radius;
        Vector3 last = origin + Quaternion.Euler(0f, half, 0f) * dir * radius;
        Debug.DrawLine(origin, first);
        Debug.DrawLine(origin, last);
        Vector3 prev = first;
        for (float a = -half + stepAngle; a < half; a += stepAngle)
        {
            Vector3 p = origin + Quaternion.Euler(0f, a, 0f) * dir * radius;
            Debug.DrawLine(prev, p);
            prev = p;
        }
        Debug.DrawLine(prev, last);
    }

    public void DrawCircle(Vector3 center, float radius)
    {
        Vector3 prev = center + new Vector3(radius, 0f, 0f);
        for (int i = 1; i <= CircleSegments; i++)
        {
            float a = 2f * Mathf.PI * i / CircleSegments;
            Vector3 p = center + new Vector3(Mathf.Cos(a) * radius, 0f, Mathf.Sin(a) * radius);
            Debug.DrawLine(prev, p);
            prev = p;
        }
    }

    /// <summary>
    /// The area that CallLuaScript.IsInMatrix tests: from origin, length ahead along forward and
    /// halfWidth to each side.
    /// </summary>
    public void DrawRect(Vector3 origin, float halfWidth, float length, Vector3 forward)
    {
        Vector3 dir = Flat(forward);
        Vector3 side = Vector3.Cross(Vector3.up, dir) * halfWidth;
        Vector3 far = origin + dir * length;
        Debug.DrawLine(origin - side, origin + side);
        Debug.DrawLine(origin + side, far + side);
        Debug.DrawLine(far + side, far - side);
        Debug.DrawLine(far - side, origin - side);
    }

    // The direction on the ground.
    static Vector3 Flat(Vector3 v)
    {
        v.y = 0f;
        return v.normalized;
    }
}
