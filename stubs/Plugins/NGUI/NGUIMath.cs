// Stand-in for NGUI's NGUIMath: widget bounds measured in another transform's space.
using UnityEngine;

public static class NGUIMath
{
    // Bounds of the enabled widgets on content and its active children, in relativeTo's local space.
    // With no widget, a zero-size box at content's position.
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        Bounds b = new Bounds();
        bool found = false;
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>();
        for (int i = 0; i < widgets.Length; ++i)
        {
            UIWidget w = widgets[i];
            if (!w.enabled)
            {
                continue;
            }
            Vector3[] corners = w.GetLocalCorners();
            for (int c = 0; c < corners.Length; ++c)
            {
                Vector3 p = relativeTo.InverseTransformPoint(w.cachedTransform.TransformPoint(corners[c]));
                if (!found)
                {
                    min = p;
                    max = p;
                    found = true;
                }
                else
                {
                    min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
                    max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
                }
            }
        }
        if (!found)
        {
            min = relativeTo.InverseTransformPoint(content.position);
            max = min;
        }
        b.min = min;
        b.max = max;
        return b;
    }
}
