// Stand-in for NGUI's UICamera: the event entry point; it follows the device's touch, and the host may call Notify to deliver one event.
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
    public static VoidDelegate onDragStart;
    public static VoidDelegate onDragEnd;

    static readonly List<UICamera> mList = new List<UICamera>();
    // The object that the device's touch went down on, and whether the touch has moved since.
    static GameObject mPressed;
    static bool mDragStarted;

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

    // The first camera sends the device's touch to the object under it (PlayerLoop.TouchTarget):
    // OnPress, then at each move OnDragStart once and OnDrag with the pixel delta; at release
    // OnDragEnd if it moved, OnPress(false), then OnDrop if it moved, else OnClick. A touch on the
    // bare screen reaches no object.
    void Update()
    {
        if (mList.Find(c => c != null) != this || Input.touchCount == 0)
        {
            return;
        }
        UnityEngine.Touch touch = Input.GetTouch(0);
        if (touch.phase == TouchPhase.Began)
        {
            mPressed = PlayerLoop.TouchTarget;
            mDragStarted = false;
            if (mPressed != null)
            {
                Notify(mPressed, "OnPress", true);
            }
            return;
        }
        GameObject go = mPressed;
        if (go == null)
        {
            return;
        }
        if (touch.phase == TouchPhase.Moved)
        {
            if (!mDragStarted)
            {
                mDragStarted = true;
                Notify(go, "OnDragStart", null);
            }
            Notify(go, "OnDrag", touch.deltaPosition);
        }
        else if (touch.phase == TouchPhase.Ended)
        {
            mPressed = null;
            if (mDragStarted)
            {
                Notify(go, "OnDragEnd", null);
            }
            Notify(go, "OnPress", false);
            Notify(go, mDragStarted ? "OnDrop" : "OnClick", mDragStarted ? go : null);
        }
    }

    // Delivers one event to go, as the camera does for a touch: the touch position is taken from
    // the mouse, the global onClick, onDragStart or onDragEnd handler runs first for its event, then
    // the message goes to every component on go. An object that is not active in the hierarchy gets
    // nothing.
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
        else if (funcName == "OnDragStart" && onDragStart != null)
        {
            onDragStart(go);
        }
        else if (funcName == "OnDragEnd" && onDragEnd != null)
        {
            onDragEnd(go);
        }
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
