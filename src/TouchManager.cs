using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's front for the touch-gesture library. It lives on its own "TouchManager" object with
/// the library's ScreenRaycaster and DragRecognizer; the library delivers finger and drag events
/// to it as the messages OnFingerDown, OnFingerUp and OnDrag. It hands them on as TouchEvent /
/// DragGestureEvent:
/// - finger presses and releases go to the touch observers and to the listeners of the touched
///   object for that touch type (Pressed or Released);
/// - drags go to the gesture observers (DragStart, Dragging, DragEnd by phase), only while the
///   drag event is enabled.
/// A touched object on an ignored layer counts as no object: the raycaster sees through it.
/// </summary>
public class TouchManager : MonoBehaviour
{
    public GameObject touchManagerObj;
    public ScreenRaycaster rayCaster;
    public DragRecognizer dragRecognizer;

    private static TouchManager mInstance = null;

    private Action<TouchEventBase> mTouchObservers;
    private Action<TouchEventBase> mGestureObservers;
    private Dictionary<(GameObject, E_TouchType), Action<TouchEvent>> mObjectListeners =
        new Dictionary<(GameObject, E_TouchType), Action<TouchEvent>>();
    private int mIgnoreLayerMask = 0;

    public static TouchManager Instance()
    {
        if (mInstance == null)
        {
            GameObject go = new GameObject("TouchManager");
            DontDestroyOnLoad(go);
            mInstance = go.AddComponent<TouchManager>();
        }
        return mInstance;
    }

    void Awake()
    {
        touchManagerObj = gameObject;
        rayCaster = gameObject.AddComponent<ScreenRaycaster>();
        dragRecognizer = gameObject.AddComponent<DragRecognizer>();
    }

    /// <summary>
    /// Switches the drag recognizer on or off; while it is off no drag event is sent.
    /// </summary>
    public void EnableDragEvent(bool enable)
    {
        dragRecognizer.enabled = enable;
    }

    public void AddObjectListener(GameObject go, Action<TouchEvent> listener, E_TouchType touchType)
    {
        Action<TouchEvent> current;
        mObjectListeners.TryGetValue((go, touchType), out current);
        mObjectListeners[(go, touchType)] = current + listener;
    }

    public void RemoveObjectListener(GameObject go, Action<TouchEvent> listener, E_TouchType touchType)
    {
        Action<TouchEvent> current;
        mObjectListeners.TryGetValue((go, touchType), out current);
        mObjectListeners[(go, touchType)] = current - listener;
    }

    public void AddTouchEventObserver(Action<TouchEventBase> observer)
    {
        mTouchObservers += observer;
    }

    public void RemoveTouchEventObserver(Action<TouchEventBase> observer)
    {
        mTouchObservers -= observer;
    }

    public void AddGestureEventObserver(Action<TouchEventBase> observer)
    {
        mGestureObservers += observer;
    }

    public void RemoveGestureEventObserver(Action<TouchEventBase> observer)
    {
        mGestureObservers -= observer;
    }

    public void SetIgnoreLayerMask(LayerMask mask)
    {
        mIgnoreLayerMask = mask.value;
    }

    public void AddIgnoreLayer(string layerName)
    {
        mIgnoreLayerMask |= 1 << LayerMask.NameToLayer(layerName);
    }

    public void RemoveIgnoreLayer(string layerName)
    {
        mIgnoreLayerMask &= ~(1 << LayerMask.NameToLayer(layerName));
    }

    // The library's messages.

    public void OnFingerDown(FingerEvent e)
    {
        OnFingerEvent(e, E_TouchType.Pressed);
    }

    public void OnFingerUp(FingerEvent e)
    {
        OnFingerEvent(e, E_TouchType.Released);
    }

    public void OnDrag(DragGesture gesture)
    {
        if (!dragRecognizer.enabled)
        {
            return;
        }
        E_TouchType touchType;
        switch (gesture.Phase)
        {
            case ContinuousGesturePhase.Started:
                touchType = E_TouchType.DragStart;
                break;
            case ContinuousGesturePhase.Ended:
                touchType = E_TouchType.DragEnd;
                break;
            default:
                touchType = E_TouchType.Dragging;
                break;
        }
        gesture.Selection = VisibleSelection(gesture.Selection);
        mGestureObservers?.Invoke(new DragGestureEvent(gesture, touchType));
    }

    void OnFingerEvent(FingerEvent e, E_TouchType touchType)
    {
        e.Selection = VisibleSelection(e.Selection);
        TouchEvent touchEvent = new TouchEvent(e, touchType);
        mTouchObservers?.Invoke(touchEvent);

        Action<TouchEvent> listeners;
        if (e.Selection != null && mObjectListeners.TryGetValue((e.Selection, touchType), out listeners))
        {
            listeners?.Invoke(touchEvent);
        }
    }

    GameObject VisibleSelection(GameObject go)
    {
        if (go != null && (mIgnoreLayerMask & (1 << go.layer)) != 0)
        {
            return null;
        }
        return go;
    }
}
