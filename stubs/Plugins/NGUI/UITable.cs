// Stand-in for NGUI's UITable: at start stacks its active children top-down by their widget heights.
using System.Collections.Generic;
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
        Transform t = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                list.Add(child);
            }
        }
        float y = 0f;
        for (int i = 0; i < list.Count; ++i)
        {
            Transform child = list[i];
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(child, child);
            Vector3 p = child.localPosition;
            child.localPosition = new Vector3(p.x, y - b.max.y, p.z);
            y -= b.max.y - b.min.y;
        }
        if (onReposition != null)
        {
            onReposition();
        }
    }
}
