// Stand-in for NGUI's UIDrawCall: keeps a render queue number; renders nothing.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public delegate void OnRenderCallback(Material mat);

    public enum Clipping
    {
        None,
        SoftClip,
    }

    public int renderQueue = 3000;
}
