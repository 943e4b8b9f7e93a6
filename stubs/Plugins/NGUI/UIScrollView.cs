// Stand-in for NGUI's UIScrollView: moves its panel and keeps the content inside; no touch dragging.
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

    Vector3 mStartPos;

    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }

    // Bounds of the content widgets in the scroll view's space.
    public Bounds bounds
    {
        get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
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
