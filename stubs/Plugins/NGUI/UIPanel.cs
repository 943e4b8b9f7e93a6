// Stand-in for NGUI's UIPanel: keeps depth, the clip region that a view sets and the clip offset that scrolling moves; draws nothing.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public delegate void OnGeometryUpdated();
    public delegate void OnClippingMoved(UIPanel panel);

    public enum RenderQueue
    {
        Automatic,
    }

    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    // Centre x, y and size z, w of a clipping panel's region, before scrolling moves it.
    public Vector4 baseClipRegion;
    public bool cullWhileDragging;
    public RenderQueue renderQueue = RenderQueue.Automatic;
    public OnClippingMoved onClipMove;

    // Moves opposite to the panel's transform while scrolling, so the clip region stays put.
    Vector2 mClipOffset;

    public GameObject cachedGameObject
    {
        get { return gameObject; }
    }

    public Transform cachedTransform
    {
        get { return transform; }
    }

    public int depth { get; set; }

    // Centre x, y and size z, w of the clip region in the panel's space. Without clipping the
    // region is the screen in UI units: the UIRoot's active height and the matching width.
    public Vector4 finalClipRegion
    {
        get
        {
            if (clipping != UIDrawCall.Clipping.None)
            {
                return new Vector4(baseClipRegion.x + mClipOffset.x, baseClipRegion.y + mClipOffset.y, baseClipRegion.z, baseClipRegion.w);
            }
            float h = Screen.height;
            float w = Screen.width;
            UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
            if (root != null && h > 0f)
            {
                w = w * root.activeHeight / h;
                h = root.activeHeight;
            }
            return new Vector4(mClipOffset.x, mClipOffset.y, w, h);
        }
    }

    // Bottom-left, top-left, top-right and bottom-right corners of the clip region in world space.
    public Vector3[] worldCorners
    {
        get
        {
            Vector4 r = finalClipRegion;
            float x0 = r.x - r.z * 0.5f;
            float y0 = r.y - r.w * 0.5f;
            float x1 = x0 + r.z;
            float y1 = y0 + r.w;
            Transform t = transform;
            return new Vector3[]
            {
                t.TransformPoint(new Vector3(x0, y0, 0f)),
                t.TransformPoint(new Vector3(x0, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y0, 0f)),
            };
        }
    }

    // Whether the widget's rectangle overlaps the clip region; a panel without clipping shows all.
    internal bool IsVisible(UIWidget w)
    {
        if (clipping == UIDrawCall.Clipping.None)
        {
            return true;
        }
        Vector4 r = finalClipRegion;
        Vector3[] corners = w.GetLocalCorners();
        Vector3 a = transform.InverseTransformPoint(w.cachedTransform.TransformPoint(corners[0]));
        Vector3 b = transform.InverseTransformPoint(w.cachedTransform.TransformPoint(corners[2]));
        return Mathf.Max(a.x, b.x) > r.x - r.z * 0.5f && Mathf.Min(a.x, b.x) < r.x + r.z * 0.5f &&
            Mathf.Max(a.y, b.y) > r.y - r.w * 0.5f && Mathf.Min(a.y, b.y) < r.y + r.w * 0.5f;
    }

    // The shift that brings the box [min, max] (panel space) inside the clip region: a box that
    // fits is pushed in from the edge it crosses, a larger box is pulled back to cover the region.
    public Vector3 CalculateConstrainOffset(Vector3 min, Vector3 max)
    {
        Vector4 r = finalClipRegion;
        float x = ConstrainAxis(min.x, max.x, r.x - r.z * 0.5f, r.x + r.z * 0.5f);
        float y = ConstrainAxis(min.y, max.y, r.y - r.w * 0.5f, r.y + r.w * 0.5f);
        return new Vector3(x, y, 0f);
    }

    static float ConstrainAxis(float min, float max, float regionMin, float regionMax)
    {
        if (max - min <= regionMax - regionMin)
        {
            if (min < regionMin) return regionMin - min;
            if (max > regionMax) return regionMax - max;
        }
        else
        {
            if (min > regionMin) return regionMin - min;
            if (max < regionMax) return regionMax - max;
        }
        return 0f;
    }

    // Moves the panel by the offset while its clip region stays where it was, then reports it.
    internal void MoveBy(Vector3 offset)
    {
        Transform t = transform;
        t.localPosition = t.localPosition + offset;
        mClipOffset = new Vector2(mClipOffset.x - offset.x, mClipOffset.y - offset.y);
        if (onClipMove != null)
        {
            onClipMove(this);
        }
    }
}
