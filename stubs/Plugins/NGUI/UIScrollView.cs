// Stand-in for NGUI's UIScrollView: a touch on it drags its content, which runs on after release and is kept inside the panel.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public enum Movement
    {
        Horizontal,
        Vertical,
    }

    public enum DragEffect
    {
        None,
        MomentumAndSpring,
    }

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool restrictWithinPanel = true;
    public bool disableDragIfFits;
    public OnDragNotification onDragStarted;
    public OnDragNotification onMomentumMove;
    public OnDragNotification onDragFinished;

    Vector3 mStartPos;
    bool mPressed;
    bool mDragStarted;
    // The last step of the drag, in the view's space; it carries on, dying away, after release.
    Vector3 mMomentum;

    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }

    // Bounds of the content widgets in the scroll view's space.
    public Bounds bounds
    {
        get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
    }

    public Vector3 currentMomentum
    {
        get { return mMomentum; }
        set { mMomentum = value; }
    }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal; }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical; }
    }

    void Awake()
    {
        mStartPos = transform.localPosition;
    }

    // Sent by NGUI's camera for a touch on the scroll view.
    void OnPress(bool pressed)
    {
        mPressed = pressed;
        if (pressed)
        {
            DisableSpring();
            mMomentum = Vector3.zero;
            mDragStarted = false;
            return;
        }
        if (dragEffect == DragEffect.None)
        {
            mMomentum = Vector3.zero;
        }
        if (mMomentum.sqrMagnitude < 0.0001f)
        {
            Settle();
        }
        // After the settle, as NGUI's, so a listener's own spring (UICenterOnChild) wins.
        if (mDragStarted && onDragFinished != null)
        {
            onDragFinished();
        }
    }

    // Moves the content with the touch along the view's axis: the delta in pixels, in UI units.
    void OnDrag(Vector2 delta)
    {
        if (!mDragStarted)
        {
            mDragStarted = true;
            if (onDragStarted != null)
            {
                onDragStarted();
            }
        }
        UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
        float scale = root != null ? root.pixelSizeAdjustment : 1f;
        mMomentum = new Vector3(canMoveHorizontally ? delta.x * scale : 0f, canMoveVertically ? delta.y * scale : 0f, 0f);
        MoveRelative(mMomentum);
    }

    // After release, the last step goes on, shrinking by e^(-9 dt) a frame; when it dies out the
    // content is brought back inside the panel.
    void Update()
    {
        if (mPressed || mMomentum.sqrMagnitude < 0.0001f)
        {
            return;
        }
        mMomentum = mMomentum * (float)System.Math.Exp(-9f * Time.deltaTime);
        MoveRelative(mMomentum);
        if (onMomentumMove != null)
        {
            onMomentumMove();
        }
        if (mMomentum.sqrMagnitude < 0.0001f)
        {
            Settle();
        }
    }

    void Settle()
    {
        if (restrictWithinPanel)
        {
            RestrictWithinBounds(dragEffect == DragEffect.None, canMoveHorizontally, canMoveVertically);
        }
    }

    public void MoveRelative(Vector3 relative)
    {
        panel.MoveBy(relative);
    }

    // Stops a running spring, leaving the view where it is.
    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null)
        {
            sp.enabled = false;
        }
    }

    // Brings the content back inside the clip region on the allowed axes, at once or by spring.
    public void RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        Bounds b = bounds;
        Vector3 constraint = panel.CalculateConstrainOffset(b.min, b.max);
        if (!horizontal) constraint.x = 0f;
        if (!vertical) constraint.y = 0f;
        if (constraint.sqrMagnitude <= 0.01f)
        {
            return;
        }
        if (instant)
        {
            MoveRelative(constraint);
        }
        else
        {
            SpringPanel.Begin(gameObject, transform.localPosition + constraint, 13f);
        }
    }

    // Puts the view back at the position it started from.
    public void ResetPosition()
    {
        DisableSpring();
        MoveRelative(mStartPos - transform.localPosition);
    }
}
