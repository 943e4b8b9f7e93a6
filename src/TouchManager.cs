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
    private Dictionary<GameObject, Dictionary<E_TouchType, Action<TouchEvent>>> mObjectListeners =
        new Dictionary<GameObject, Dictionary<E_TouchType, Action<TouchEvent>>>();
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
        if (mInstance == null)
        {
            mInstance = this;
        }
        touchManagerObj = gameObject;
        rayCaster = GetComponent<ScreenRaycaster>();
        if (rayCaster == null)
        {
            rayCaster = gameObject.AddComponent<ScreenRaycaster>();
        }
        dragRecognizer = GetComponent<DragRecognizer>();
        if (dragRecognizer == null)
        {
            dragRecognizer = gameObject.AddComponent<DragRecognizer>();
        }
    }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    /// <summary>
    /// Switches the drag recognizer on or off; while it is off no drag event is sent.
    /// </summary>
    public void EnableDragEvent(bool enable)
    {
        if (dragRecognizer != null)
        {
            dragRecognizer.enabled = enable;
        }
    }

    public void AddObjectListener(GameObject go, Action<TouchEvent> listener, E_TouchType touchType)
    {
        if (go == null || listener == null)
        {
            return;
        }
        Dictionary<E_TouchType, Action<TouchEvent>> byType;
        if (!mObjectListeners.TryGetValue(go, out byType))
        {
            byType = new Dictionary<E_TouchType, Action<TouchEvent>>();
            mObjectListeners[go] = byType;
        }
        Action<TouchEvent> current;
        byType.TryGetValue(touchType, out current);
        byType[touchType] = current + listener;
    }

    public void RemoveObjectListener(GameObject go, Action<TouchEvent> listener, E_TouchType touchType)
    {
        Dictionary<E_TouchType, Action<TouchEvent>> byType;
        if (go == null || !mObjectListeners.TryGetValue(go, out byType))
        {
            return;
        }
        Action<TouchEvent> current;
        if (byType.TryGetValue(touchType, out current))
        {
            current -= listener;
            if (current == null)
            {
                byType.Remove(touchType);
            }
            else
            {
                byType[touchType] = current;
            }
        }
        if (byType.Count == 0)
        {
            mObjectListeners.Remove(go);
        }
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
        int layer = LayerMask.NameToLayer(layerName);
        if (layer >= 0)
        {
            mIgnoreLayerMask |= 1 << layer;
        }
    }

    public void RemoveIgnoreLayer(string layerName)
    {
        int layer = LayerMask.NameToLayer(layerName);
        if (layer >= 0)
        {
            mIgnoreLayerMask &= ~(1 << layer);
        }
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
        if (gesture == null || (dragRecognizer != null && !dragRecognizer.enabled))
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
        if (mGestureObservers != null)
        {
            mGestureObservers(new DragGestureEvent(gesture, touchType));
        }
    }

    void OnFingerEvent(FingerEvent e, E_TouchType touchType)
    {
        if (e == null)
        {
            return;
        }
        e.Selection = VisibleSelection(e.Selection);
        TouchEvent touchEvent = new TouchEvent(e, touchType);
        if (mTouchObservers != null)
        {
            mTouchObservers(touchEvent);
        }

        GameObject go = e.Selection;
        Dictionary<E_TouchType, Action<TouchEvent>> byType;
        Action<TouchEvent> listeners;
        if (go != null && mObjectListeners.TryGetValue(go, out byType) && byType.TryGetValue(touchType, out listeners))
        {
            listeners(touchEvent);
        }
        PruneDestroyedListeners();
    }

    GameObject VisibleSelection(GameObject go)
    {
        if (go != null && (mIgnoreLayerMask & (1 << go.layer)) != 0)
        {
            return null;
        }
        return go;
    }

    // Listeners of destroyed objects are dropped.
    void PruneDestroyedListeners()
    {
        List<GameObject> dead = null;
        foreach (GameObject key in mObjectListeners.Keys)
        {
            if (key == null)
            {
                if (dead == null)
                {
                    dead = new List<GameObject>();
                }
                dead.Add(key);
            }
        }
        if (dead != null)
        {
            for (int i = 0; i < dead.Count; i++)
            {
                mObjectListeners.Remove(dead[i]);
            }
        }
    }
}
