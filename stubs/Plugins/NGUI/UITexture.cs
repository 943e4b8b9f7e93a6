// Stand-in for NGUI's UITexture: a widget that keeps its texture and UV rectangle; draws nothing.
using UnityEngine;

public class UITexture : UIWidget
{
    protected Vector4 mDrawRegion = new Vector4(0f, 0f, 1f, 1f);

    public Texture mainTexture { get; set; }

    public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);

    // No shader is bound, so colours are never premultiplied.
    public bool premultipliedAlpha
    {
        get { return false; }
    }
}
