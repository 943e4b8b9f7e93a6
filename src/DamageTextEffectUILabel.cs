using UnityEngine;

/// <summary>
/// Label that keeps a copy of the vertices and UVs it last produced and replays them while the
/// processed text stays the same, skipping layout and effect passes.
/// </summary>
public class DamageTextEffectUILabel : UILabel
{
    #region Fill
    string preFillText;
    BetterList<Vector3> cachedVerts = new BetterList<Vector3>();
    BetterList<Vector2> cachedUvs = new BetterList<Vector2>();
    BetterList<Color32> cachedCols = new BetterList<Color32>();
    int cachedMainCount;

    /// <summary>
    /// Virtual function called by the UIPanel that fills the buffers.
    /// </summary>

    override public void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        if (!isValid) return;

        int offset = verts.size;
        Color c = color;
        c.a = finalAlpha;

        if (mFont != null && mFont.premultipliedAlphaShader) c = NGUITools.ApplyPMA(c);
        string content = processedText;

        int start = verts.size;


        // Cache hit: geometry is reused as is, but the main text vertices take the current tint, so colour
        // and alpha changes still show without a rebuild; effect vertices keep their cached colour.
        // ApplyShadow moves the main text to the end, so it is the last cachedMainCount vertices.
        if (preFillText == content)
        {
            for (int i = 0; i < cachedVerts.size; i++)
                verts.Add(cachedVerts[i]);
            for (int j = 0; j < cachedUvs.size; j++)
                uvs.Add(cachedUvs[j]);
            for (int k = 0; k < cachedCols.size; k++)
                cols.Add(k >= cachedCols.size - cachedMainCount ? (Color32)c : cachedCols[k]);
        }
        else
        {
            // Buffer sizes before printing mark where this label's output starts, so only its own
            // vertices are copied into the cache.
            int vertsSize = verts.size;
            int uvsSize = uvs.size;
            int colsSize = cols.size;
            cachedVerts.Clear();
            cachedUvs.Clear();
            cachedCols.Clear();
            preFillText = content;
            UpdateNGUIText();
            NGUIText.tint = c;
            NGUIText.Print(content, verts, uvs, cols);
            cachedMainCount = cols.size - colsSize;
            Vector2 effectOffset = ApplyOffset(verts, start);
            // With a packed font shader the method returns here, before the cache copy below, so
            // the text key is cleared and the next fill rebuilds the geometry.
            if (mFont != null && mFont.packedFontShader) { preFillText = null; return; }
            if (effectStyle != Effect.None)
            {
                int end = verts.size;

                effectOffset.x = mEffectDistance.x;
                effectOffset.y = mEffectDistance.y;

                // Shadow pass duplicates the range [offset, end) shifted down-right; the outline
                // passes below each duplicate the latest block in another diagonal.
                ApplyShadow(verts, uvs, cols, offset, end, effectOffset.x, -effectOffset.y);

                if (effectStyle == Effect.Outline)
                {
                    offset = end;
                    end = verts.size;
                    ApplyShadow(verts, uvs, cols, offset, end, -effectOffset.x, effectOffset.y);

                    offset = end;
                    end = verts.size;
                    ApplyShadow(verts, uvs, cols, offset, end, effectOffset.x, effectOffset.y);

                    offset = end;
                    end = verts.size;
                    ApplyShadow(verts, uvs, cols, offset, end, -effectOffset.x, -effectOffset.y);
                }
            }
            for (int i = vertsSize; i < verts.size; i++)
                cachedVerts.Add(verts[i]);
            for (int j = uvsSize; j < uvs.size; j++)
                cachedUvs.Add(uvs[j]);
            for (int k = colsSize; k < cols.size; k++)
                cachedCols.Add(cols[k]);
        }
    }
    #endregion


}
