// Stand-in for NGUI's UILabel: keeps the text and the widget state; lays out glyph quads only when asked.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline,
    }

    protected UIFont mFont;
    protected Vector2 mEffectDistance = new Vector2(1f, 1f);
    string mText = "";
    Effect mEffectStyle = Effect.None;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    // No wrapping or encoding is applied, so the processed text is the text.
    public string processedText
    {
        get { return mText; }
    }

    public Effect effectStyle
    {
        get { return mEffectStyle; }
        set { mEffectStyle = value; }
    }

    // No font is needed to lay out the placeholder glyphs.
    public bool isValid
    {
        get { return true; }
    }

    // The text settings live in the label; there is no shared font state to load.
    public void UpdateNGUIText()
    {
    }

    // Moves the vertices from start on so the text block sits on the pivot; returns the shift.
    public Vector2 ApplyOffset(BetterList<Vector3> verts, int start)
    {
        Vector2 po = pivotOffset;
        Vector2 offset = new Vector2(-po.x * width, (1f - po.y) * height);
        for (int i = start; i < verts.size; ++i)
        {
            Vector3 v = verts[i];
            verts[i] = new Vector3(v.x + offset.x, v.y + offset.y, v.z);
        }
        return offset;
    }

    // Appends a copy of the vertices [start, end) moved by (x, y), with the same UVs, in black.
    public void ApplyShadow(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols, int start, int end, float x, float y)
    {
        Color32 shadow = new Color(0f, 0f, 0f, finalAlpha);
        for (int i = start; i < end; ++i)
        {
            Vector3 v = verts[i];
            verts.Add(new Vector3(v.x + x, v.y + y, v.z));
            if (uvs != null && i < uvs.size)
            {
                uvs.Add(uvs[i]);
            }
            if (cols != null)
            {
                cols.Add(shadow);
            }
        }
    }
}
