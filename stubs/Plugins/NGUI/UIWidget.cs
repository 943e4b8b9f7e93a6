// Stand-in for NGUI's UIWidget: keeps size and colour, centred on its position, measures itself; draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public delegate void OnDimensionsChanged();
    public delegate void OnPostFillCallback(UIWidget widget, int bufferOffset, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols);
    public delegate bool HitCheck(Vector3 worldPos);

    // Nothing is drawn, so no draw call is ever assigned.
    public UIDrawCall drawCall;
    public Color color = Color.white;

    protected int mWidth = 100;
    protected int mHeight = 100;

    public GameObject cachedGameObject
    {
        get { return gameObject; }
    }

    public Transform cachedTransform
    {
        get { return transform; }
    }

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    // Panels keep no alpha of their own, so this is the widget's alpha.
    public float finalAlpha
    {
        get { return color.a; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    // Pivot as a fraction of the size from the bottom-left corner; widgets are centred.
    public Vector2 pivotOffset
    {
        get { return new Vector2(0.5f, 0.5f); }
    }

    // Left, bottom, right and top of the widget's rectangle in its own space.
    public virtual Vector4 drawingDimensions
    {
        get { return new Vector4(-0.5f * mWidth, -0.5f * mHeight, 0.5f * mWidth, 0.5f * mHeight); }
    }

    // Visible unless it is transparent or lies outside its panel's clip region.
    public bool isVisible
    {
        get
        {
            UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
            return finalAlpha >= 0.001f && (panel == null || panel.IsVisible(this));
        }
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
        float x = 0.5f * mWidth;
        float y = 0.5f * mHeight;
        return new Vector3[] { new Vector3(-x, -y, 0f), new Vector3(-x, y, 0f), new Vector3(x, y, 0f), new Vector3(x, -y, 0f) };
    }
}
