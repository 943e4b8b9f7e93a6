/// <summary>
/// Wraps input events in one type the game can handle alike: a touch kind plus a finger index and
/// the object under the touch. The base class reports index 0 and no object. TouchEvent reads both
/// from a finger event, and TouchGestureEvent from a gesture's first finger and selection.
/// DragGestureEvent adds the drag phase and movement.
/// </summary>
public enum E_TouchType
{
    //按下 左键
    Pressed,
    //弹起 左键
    Released,
    //开始拖拽
    DragStart,
    //拖拽中
    Dragging,
    //结束拖拽
    DragEnd,

    //滚轮
    Scoller,
    //滑动
    Swipe,
}

public class TouchEventBase
{
    private E_TouchType touchType;
    public TouchEventBase(E_TouchType touchType)
    {
        this.touchType = touchType;
    }

    public E_TouchType TouchType
    {
        get { return touchType; }
    }
    /// <summary>
    /// Subclasses override these defaults of 0 and null.
    /// </summary>
    public virtual int TouchIndex { get { return 0; } }
    public virtual UnityEngine.GameObject TouchObject { get { return null; } }
}

public class TouchEvent : TouchEventBase
{
    private FingerEvent fingerEvent;
    public TouchEvent(FingerEvent fingerEvent, E_TouchType touchType) : base(touchType)
    {
        this.fingerEvent = fingerEvent;
    }

    public override int TouchIndex { get { return fingerEvent.Finger.Index; } }
    public override UnityEngine.GameObject TouchObject { get { return fingerEvent.Selection; } }
}

public class TouchGestureEvent : TouchEventBase
{
    private DiscreteGesture gesture;
    public TouchGestureEvent(DiscreteGesture gesture, E_TouchType touchType) : base(touchType)
    {
        this.gesture = gesture;
    }

    public override int TouchIndex
    {
        get
        {
            // Only the first finger is reported for gestures with several fingers.
            return gesture.Fingers[0].Index;
        }
    }

    public override UnityEngine.GameObject TouchObject
    {
        get
        {
            return gesture.Selection;
        }
    }
}



/// <summary>
/// TouchIndex is not overridden, so drag events always report index 0.
/// </summary>
public class DragGestureEvent : TouchEventBase
{
    private DragGesture gesture;
    public DragGestureEvent(DragGesture gesture, E_TouchType touchType) : base(touchType)
    {
        this.gesture = gesture;
    }

    public override UnityEngine.GameObject TouchObject
    {
        get
        {
            return gesture.Selection;
        }
    }

    public ContinuousGesturePhase Phase()
    {
        return gesture.Phase;
    }

    public UnityEngine.Vector2 DeltaMove()
    {
        return gesture.DeltaMove;
    }

    public UnityEngine.Vector2 TotalMove()
    {
        return gesture.TotalMove;
    }
}
