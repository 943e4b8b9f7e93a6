// Stand-in for NGUI's UIRoot: a fixed-height UI root (the project's 640-unit design height).
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    const int BaseHeight = 640;

    // Height of the screen in UI units; fixed whatever the screen's pixel height.
    public int activeHeight
    {
        get { return BaseHeight; }
    }

    // UI units per screen pixel.
    public float pixelSizeAdjustment
    {
        get
        {
            int h = Screen.height;
            return h > 0 ? (float)activeHeight / h : 1f;
        }
    }

    // The root's height compared with the design height, which it always keeps.
    public float GetScaleReferToBase()
    {
        return 1f;
    }
}
