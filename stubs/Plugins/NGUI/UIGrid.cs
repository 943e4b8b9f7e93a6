// Stand-in for NGUI's UIGrid: lays out its active children in cells, row by row or column by column.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public delegate void OnReposition();

    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    // Cells per line; 0 puts every child on one line.
    public int maxPerLine = 0;
    public OnReposition onReposition;

    protected UIPanel mPanel;
    bool mInitDone;

    protected virtual void Init()
    {
        mInitDone = true;
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
    }

    void Start()
    {
        if (!mInitDone)
        {
            Init();
        }
        Reposition();
    }

    // The active children, in child order.
    public List<Transform> GetChilds()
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
        return list;
    }

    // Child i goes to cell (i % maxPerLine, i / maxPerLine): a line runs along x when Horizontal and
    // down y when Vertical. The first cell is at the grid's origin, x grows right and y grows down.
    public virtual void Reposition()
    {
        if (!mInitDone)
        {
            Init();
        }
        List<Transform> list = GetChilds();
        for (int i = 0; i < list.Count; ++i)
        {
            int along = maxPerLine > 0 ? i % maxPerLine : i;
            int across = maxPerLine > 0 ? i / maxPerLine : 0;
            Transform t = list[i];
            float z = t.localPosition.z;
            if (arrangement == Arrangement.Horizontal)
            {
                t.localPosition = new Vector3(cellWidth * along, 0f - cellHeight * across, z);
            }
            else
            {
                t.localPosition = new Vector3(cellWidth * across, 0f - cellHeight * along, z);
            }
        }
        if (onReposition != null)
        {
            onReposition();
        }
    }
}
