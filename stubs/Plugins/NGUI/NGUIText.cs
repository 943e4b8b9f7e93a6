// Stand-in for NGUI's NGUIText: prints text as one quad per visible character, with no font.
using UnityEngine;

public static class NGUIText
{
    const float GlyphSize = 16f;

    public static Color tint = Color.white;

    // Characters advance along x; '\n' starts the next line below. Spaces advance without a quad.
    public static void Print(string text, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        Color32 c = tint;
        float x = 0f;
        float y = 0f;
        for (int i = 0; i < text.Length; ++i)
        {
            char ch = text[i];
            if (ch == '\n')
            {
                x = 0f;
                y -= GlyphSize;
                continue;
            }
            if (!char.IsWhiteSpace(ch))
            {
                verts.Add(new Vector3(x, y - GlyphSize, 0f));
                verts.Add(new Vector3(x, y, 0f));
                verts.Add(new Vector3(x + GlyphSize, y, 0f));
                verts.Add(new Vector3(x + GlyphSize, y - GlyphSize, 0f));
                if (uvs != null)
                {
                    uvs.Add(new Vector2(0f, 0f));
                    uvs.Add(new Vector2(0f, 1f));
                    uvs.Add(new Vector2(1f, 1f));
                    uvs.Add(new Vector2(1f, 0f));
                }
                if (cols != null)
                {
                    cols.Add(c);
                    cols.Add(c);
                    cols.Add(c);
                    cols.Add(c);
                }
            }
            x += GlyphSize;
        }
    }
}
