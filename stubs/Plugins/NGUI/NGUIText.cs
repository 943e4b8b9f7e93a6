// Stand-in for NGUI's NGUIText: text is not drawn, so printing adds no glyphs.
using UnityEngine;

public static class NGUIText
{
    public static Color tint = Color.white;

    public static void Print(string text, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
    }
}
