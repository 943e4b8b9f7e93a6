using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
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
    public const string GmLuaFunction = "GameConsole_SendGmMessage";

    // Kept for scripts; this build reads no keyboard or accelerometer.
    public KeyCode toggleKey;
    public bool shakeToOpen = true;
    public float shakeAcceleration = 3f;

    public bool restrictLogCount = false;
    // A log type missing from the table is shown.
    public Dictionary<LogType, bool> printOpen = new Dictionary<LogType, bool>();
    public int maxLogs = 1000;
    public GameObject LogGameObject;
    public UITextList textList;

    const int CircleSegments = 36;

    // The engine keeps one log callback; this is the console that holds it.
    static GameConsole sListening = null;

    /// <summary>
    /// Makes the debug console if there is none: switches the debug panel on, which brings its
    /// console, or else puts a bare console on a "GameConsole" object. Either way it becomes
    /// CGameApp.gameDebug.
    /// </summary>
    public static void InitGameConsole()
    {
        if (CGameApp.gameDebug != null)
        {
            return;
        }
        try
        {
            UIDebugInfo.isOn = true;
        }
        catch (Exception e)
        {
            // No usable debug panel (prefab or "UIRoot" missing): the bare console below stands in.
            LogUtil.LogException(e);
        }
        if (CGameApp.gameDebug == null)
        {
            GameObject go = new GameObject("GameConsole");
            DontDestroyOnLoad(go);
            CGameApp.gameDebug = go.AddComponent<GameConsole>();
        }
    }

    void Awake()
    {
        if (textList == null)
        {
            UITextList[] lists = GetComponentsInChildren<UITextList>(true);
            textList = lists.Length > 0 ? lists[0] : null;
        }
        if (LogGameObject == null && textList != null)
        {
            LogGameObject = textList.gameObject;
        }
        sListening = this;
        Application.RegisterLogCallback(HandleLog);
    }

    void OnDestroy()
    {
        if (sListening == this)
        {
            sListening = null;
            Application.RegisterLogCallback(null);
        }
    }

    void HandleLog(string condition, string stackTrace, LogType type)
    {
        bool open;
        if (printOpen != null && printOpen.TryGetValue(type, out open) && !open)
        {
            return;
        }
        AddLine("[" + type + "] " + condition);
    }

    void AddLine(string line)
    {
        if (textList == null)
        {
            return;
        }
        if (restrictLogCount)
        {
            textList.paragraphHistory = Mathf.Max(1, maxLogs);
        }
        textList.Add(line);
    }

    /// <summary>
    /// Shows the console if it is hidden, hides it if it is shown.
    /// </summary>
    public void On_Off()
    {
        if (LogGameObject == null)
        {
            return;
        }
        LogGameObject.SetActive(!LogGameObject.activeSelf);
    }

    /// <summary>
    /// Echoes the command in the console and calls the Lua function GmLuaFunction with it. An
    /// empty command is ignored.
    /// </summary>
    public void SendGmMessage(string text)
    {
        if (text == null || text.Trim().Length == 0)
        {
            return;
        }
        text = text.Trim();
        AddLine("> " + text);

        CGameApp app = CGameApp.GetApp();
        LuaFunction func = (app != null && app.scriptLua != null) ? app.scriptLua.GetLuaFunction(GmLuaFunction) : null;
        if (func == null)
        {
            LogUtil.LogWarning("GameConsole: no Lua function " + GmLuaFunction + ", GM command not sent: " + text);
            return;
        }
        func.Call(text);
    }

    /// <summary>
    /// A sector from origin towards forward: radius long, angle degrees wide in all, its arc drawn
    /// in steps of stepAngle degrees (10 if not positive).
    /// </summary>
    public void DrawSector(Vector3 origin, Vector3 forward, float radius, float angle, float stepAngle)
    {
        Vector3 dir = Flat(forward);
        if (stepAngle <= 0f)
        {
            stepAngle = 10f;
        }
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
        Vector3 p1 = origin - side;
        Vector3 p2 = origin + side;
        Vector3 p3 = far + side;
        Vector3 p4 = far - side;
        Debug.DrawLine(p1, p2);
        Debug.DrawLine(p2, p3);
        Debug.DrawLine(p3, p4);
        Debug.DrawLine(p4, p1);
    }

    // The direction on the ground; no direction counts as world forward.
    static Vector3 Flat(Vector3 v)
    {
        v.y = 0f;
        if (v.sqrMagnitude < 1e-6f)
        {
            return Vector3.forward;
        }
        return v.normalized;
    }
}
