// Stand-in for NGUI's UILabel: keeps the text and the widget state; lays out no glyphs.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Outline,
    }

    protected UIFont mFont;
    protected Vector2 mEffectDistance = new Vector2(1f, 1f);
    public Effect effectStyle = Effect.None;
    string mText = "";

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

    // No font is needed, as no glyphs are laid out.
    public bool isValid
    {
        get { return true; }
    }

    // The text settings live in the label; there is no shared font state to load.
    public void UpdateNGUIText()
    {
    }

    // NGUIText.Print lays out no vertices, so there are none to move.
    public Vector2 ApplyOffset(BetterList<Vector3> verts, int start)
    {
        return new Vector2(0f, 0f);
    }

    // NGUIText.Print lays out no vertices, so there are none to copy.
    public void ApplyShadow(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols, int start, int end, float x, float y)
    {
    }
}
