// Stand-in for NGUI's UIWidget: keeps size, colour and pivot, measures itself; draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public delegate void OnDimensionsChanged();
    public delegate void OnPostFillCallback(UIWidget widget, int bufferOffset, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols);
    public delegate bool HitCheck(Vector3 worldPos);

    // Nothing is drawn, so no draw call is ever assigned.
    public UIDrawCall drawCall;

    protected int mWidth = 100;
    protected int mHeight = 100;
    Color mColor = Color.white;
    Vector2 mPivotOffset = new Vector2(0.5f, 0.5f);

    public GameObject cachedGameObject
    {
        get { return gameObject; }
    }

    public Transform cachedTransform
    {
        get { return transform; }
    }

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    // Panels keep no alpha of their own, so this is the widget's alpha.
    public float finalAlpha
    {
        get { return mColor.a; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value < 0 ? 0 : value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value < 0 ? 0 : value; }
    }

    // Pivot as a fraction of the size from the bottom-left corner; widgets are centred.
    public Vector2 pivotOffset
    {
        get { return mPivotOffset; }
    }

    // Left, bottom, right and top of the widget's rectangle in its own space.
    public virtual Vector4 drawingDimensions
    {
        get
        {
            float left = -mPivotOffset.x * mWidth;
            float bottom = -mPivotOffset.y * mHeight;
            return new Vector4(left, bottom, left + mWidth, bottom + mHeight);
        }
    }

    // Panels do not clip here, so a widget is visible unless it is transparent.
    public bool isVisible
    {
        get { return finalAlpha >= 0.001f; }
    }

    public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
    }

    // Geometry is never built, so there is nothing to mark for rebuild.
    public void Invalidate(bool includeChildren)
    {
    }

    // The panel is looked up on each use, so a new parent needs no bookkeeping.
    public void ParentHasChanged()
    {
    }

    // Bottom-left, top-left, top-right and bottom-right corners in the widget's own space.
    internal Vector3[] GetLocalCorners()
    {
        float left = -mPivotOffset.x * mWidth;
        float bottom = -mPivotOffset.y * mHeight;
        float right = left + mWidth;
        float top = bottom + mHeight;
        return new Vector3[]
        {
            new Vector3(left, bottom, 0f),
            new Vector3(left, top, 0f),
            new Vector3(right, top, 0f),
            new Vector3(right, bottom, 0f),
        };
    }
}
