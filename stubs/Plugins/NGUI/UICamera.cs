// Stand-in for NGUI's UICamera: the event entry point; the host calls Notify to deliver a touch event.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public delegate bool GetKeyStateFunc(KeyCode key);
    public delegate float GetAxisFunc(string name);
    public delegate bool GetAnyKeyFunc();
    public delegate void OnScreenResize();
    public delegate void OnCustomInput();
    public delegate void OnSchemeChange();
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
    public delegate void MoveDelegate(Vector2 delta);
    public delegate int GetTouchCountCallback();
    public delegate Touch GetTouchCallback(int index);

    public class Touch
    {
    }

    public class MouseOrTouch
    {
        public Vector2 pos;
    }

    // The touch being processed; set by Notify.
    public static MouseOrTouch currentTouch;
    public static VoidDelegate onClick;
    // Set by the game; no drag events are sent, so they never run.
    public static VoidDelegate onDragStart;
    public static VoidDelegate onDragEnd;

    static readonly List<UICamera> mList = new List<UICamera>();

    // The camera of the first live UICamera.
    public static Camera mainCamera
    {
        get
        {
            UICamera cam = mList.Find(c => c != null);
            return cam != null ? cam.GetComponent<Camera>() : null;
        }
    }

    void Awake()
    {
        mList.Add(this);
    }

    void OnDestroy()
    {
        mList.Remove(this);
    }

    // Delivers one event to go, as the camera does for a touch: the touch position is taken from
    // the mouse, the global onClick handler runs first for a click, then the message goes to every
    // component on go. An object that is not active in the hierarchy gets nothing.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            if (!t.gameObject.activeSelf)
            {
                return;
            }
        }
        Vector3 mouse = Input.mousePosition;
        currentTouch = new MouseOrTouch();
        currentTouch.pos = new Vector2(mouse.x, mouse.y);
        if (funcName == "OnClick" && onClick != null)
        {
            onClick(go);
        }
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
