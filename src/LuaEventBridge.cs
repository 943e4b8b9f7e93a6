using UnityEngine;

/// <summary>
/// Carries UI events from C# to Lua. UIEventSender sends "UI_EVENT_..." ids with the object that
/// fired them; Lua installs the one receiving handler with SetEventHandler.
/// </summary>
public class LuaEventBridge
{
    public delegate void OnReceiveEventHandler(string eventId, GameObject go);

    private static LuaEventBridge mInstance = null;

    public static LuaEventBridge Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new LuaEventBridge();
            }
            return mInstance;
        }
    }

    private OnReceiveEventHandler mHandler = null;

    /// <summary>
    /// Replaces the previous handler; null stops the forwarding.
    /// </summary>
    public void SetEventHandler(OnReceiveEventHandler handler)
    {
        mHandler = handler;
    }

    /// <summary>
    /// Events sent before Lua has installed its handler are dropped.
    /// </summary>
    public void SendToLuaEvent(string eventId, GameObject go)
    {
        mHandler?.Invoke(eventId, go);
    }
}
