// Stand-in for NGUI's UITexture: a widget that keeps its texture and UV rectangle; draws nothing.
using UnityEngine;

public class UITexture : UIWidget
{
    protected Vector4 mDrawRegion = new Vector4(0f, 0f, 1f, 1f);
    Texture mTexture;
    Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    public Rect uvRect
    {
        get { return mRect; }
        set { mRect = value; }
    }

    // No shader is bound, so colours are never premultiplied.
    public bool premultipliedAlpha
    {
        get { return false; }
    }
}
