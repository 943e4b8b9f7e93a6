// Stand-in for NGUI's UIFont: a bitmap font reference; no atlas or shader behind it.
using UnityEngine;

public class UIFont : MonoBehaviour
{
    public bool packedFontShader
    {
        get { return false; }
    }

    public bool premultipliedAlphaShader
    {
        get { return false; }
    }
}
