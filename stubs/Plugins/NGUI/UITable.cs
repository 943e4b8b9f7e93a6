// Stand-in for NGUI's UITable: at start stacks its active children top-down by their widget heights.
using UnityEngine;

public class UITable : MonoBehaviour
{
    public delegate void OnReposition();

    public OnReposition onReposition;

    void Start()
    {
        Reposition();
    }

    // One column: each child's top edge goes just under the previous child's bottom edge.
    void Reposition()
    {
        float y = 0f;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                Bounds b = NGUIMath.CalculateRelativeWidgetBounds(child, child);
                Vector3 p = child.localPosition;
                child.localPosition = new Vector3(p.x, y - b.max.y, p.z);
                y -= b.max.y - b.min.y;
            }
        }
        if (onReposition != null)
        {
            onReposition();
        }
    }
}
