/*
 * Recycles a fixed set of UIGrid children as an endless list of m_MaxCount entries. After Init,
 * OnRePosition sorts the children top to bottom and left to right, names each with its data index
 * and groups them into LoopScrollViewLine rows. In each LateUpdate, when only the first or only
 * the last row is fully visible, the row at the other end is moved past it, its items get new
 * indices, and the Lua callback runs so the content can refresh. Items whose index is m_MaxCount
 * or more are hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

[RequireComponent(typeof(UIGrid))]
public class LoopScrollView : MonoBehaviour
{
    /// <summary>
    /// x and y are the cell size; z is 1 for a Vertical grid and w is 1 for a Horizontal one, which
    /// picks the axis a moved row is offset along.
    /// </summary>
    Vector4 m_posParam;
    Transform m_cachedTransform;
    public UIScrollView m_scrollView;
    List<LoopScrollViewLine> m_ItemLineList = new List<LoopScrollViewLine>();
    List<Transform> mItemList = new List<Transform>();

    int m_startIndex;
    int m_MaxCount;
    UIGrid mGrid;
    bool mHandEvent;
    LuaFunction mCallLuaFunction;

    void Awake()
    {
        m_cachedTransform = transform;
        // The grid must sit directly under a UIScrollView whose object also has a UIPanel.
        m_scrollView = m_cachedTransform.parent.GetComponent<UIScrollView>();
        m_scrollView.GetComponent<UIPanel>().cullWhileDragging = true;
        mGrid = GetComponent<UIGrid>();
        float width = mGrid.cellWidth;
        float height = mGrid.cellHeight;
        m_posParam = new Vector4(width, height,
            mGrid.arrangement == UIGrid.Arrangement.Vertical ? 1 : 0,
            mGrid.arrangement == UIGrid.Arrangement.Horizontal ? 1 : 0);
    }

    /// <summary>
    /// Call after Awake. Reposition lays out the grid and then calls OnRePosition through
    /// onReposition.
    /// </summary>
    public void Init(bool handEvent, LuaFunction callLuaFunction, int count)
    {
        m_startIndex = 0;
        m_MaxCount = count;
        mHandEvent = handEvent;
        mCallLuaFunction = callLuaFunction;

        mGrid.onReposition = OnRePosition;
        mGrid.Reposition();
    }

    void OnRePosition()
    {
        m_ItemLineList.Clear();
        mItemList.Clear();
        m_scrollView.ResetPosition();
        for (int i = 0; i < m_cachedTransform.childCount; i++)
        {
            mItemList.Add(m_cachedTransform.GetChild(i));
        }

        // 这个列表的顺序，是按照从上到下，从左到右排列的
        // 比较器
        mItemList.Sort(delegate(Transform p1, Transform p2)
        {
            // Higher y sorts first; items with equal y sort by ascending x.
            if (p1.localPosition.y > p2.localPosition.y)
            {
                return -1;
            }
            else if (p1.localPosition.y == p2.localPosition.y)
            {
                if (p1.localPosition.x > p2.localPosition.x)
                {
                    return 1;
                }
                else if (p1.localPosition.x == p2.localPosition.x)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                
                return 1;
            }
        });
        LoopScrollViewLine mLengthLine = null;
        
        for (int i = 0; i < mItemList.Count; i++)
        {
            Transform item = mItemList[i];
            UIWidget mWidget = item.GetComponent<UIWidget>();
            if (mWidget == null)
            {
                mWidget = item.gameObject.AddComponent<UIWidget>();
            }
            // ItemCount counts the items already placed in rows, so the i-th sorted item gets the
            // name i.
            mWidget.name = ItemCount.ToString();
            // A new row starts every MaxLineCount items; for example, 7 items with MaxLineCount 3
            // give rows of 3, 3 and 1.
            if ((i) % MaxLineCount == 0)
            {
                mLengthLine = new LoopScrollViewLine(mGrid.cellWidth);
                m_ItemLineList.Add(mLengthLine);
            }
            mLengthLine.AddItem(mWidget);
        }
        for (int i = 0; i < mItemList.Count; i++)
        {
            GameObject item = mItemList[i].gameObject;
            // 确保UIWidget的Awake能先于更新Active前执行,调用Active也会调用UIWidget的Awake
            item.GetComponent<UIWidget>().Invalidate(true);
            // Names are parsed back as data indices; with m_MaxCount 5, items named 5 and above
            // are hidden.
            NGUITools.SetActive(item, (int.Parse(item.name) < m_MaxCount));
            // Only active items get a listener; the Lua function is set and called at once so each
            // visible item is filled.
            if (mHandEvent && item.activeSelf == true)
            {
                UILuaEventListener lis = item.GetComponent<UILuaEventListener>();
                if (lis == null)
                {
                    lis = item.gameObject.AddComponent<UILuaEventListener>();
                }
                lis.SetLuaFunction(mCallLuaFunction);
                lis.CallLuaFunction();
            }
        }
    }

    public int ItemCount
    {
        get
        {
            if (m_ItemLineList == null)
                return 0;
            int count = 0;
            for (int i = 0; i < m_ItemLineList.Count; i++)
            {
                LoopScrollViewLine mLine = m_ItemLineList[i];
                if (mLine != null)
                    count += mLine.Count;
            }
            return count;
        }
    }

    /// <summary>
    /// Horizontal grids use maxPerLine; other grids use childCount / maxPerLine rounded up, so 10
    /// children with maxPerLine 3 give 4.
    /// </summary>
    public int MaxLineCount
    {
        get
        {
            if (mGrid.arrangement == UIGrid.Arrangement.Horizontal)
                return mGrid.maxPerLine;
            else
            {
                int count = m_cachedTransform.childCount / mGrid.maxPerLine;
                return m_cachedTransform.childCount % mGrid.maxPerLine == 0 ? count : count + 1;
            }
        }
    }
    void LateUpdate()
    {
        if (m_ItemLineList.Count <= 1)
            return;
        int startLineIndex = -1;
        int endLineIndex = -1;
        int perMoveLineIndex = 0;
        bool isStartMove = m_ItemLineList[0].IsVisible;
        bool isEndMove = m_ItemLineList[m_ItemLineList.Count - 1].IsVisible;

        // When both end rows are visible, or neither is, no row is moved.
        if (isStartMove == isEndMove)
            return;
        // If the first row is visible, the last row moves in front of it with a +1 step; otherwise
        // the first row moves after the last with a -1 step.
        if (isStartMove)
        {
            startLineIndex = m_ItemLineList.Count - 1;
            endLineIndex = 0;
            perMoveLineIndex = 1;
        }
        else if (isEndMove)
        {
            startLineIndex = 0;
            endLineIndex = m_ItemLineList.Count - 1;
            perMoveLineIndex = -1;
        }

        int startIndex = int.Parse(m_ItemLineList[startLineIndex].EndOfLineItem.name);
        int endIndex = int.Parse(m_ItemLineList[endLineIndex].EndOfLineItem.name);
        // A row moves only while the neighbour row's last index is above MaxLineCount - 1 and
        // below m_MaxCount - 1. Otherwise clamping is switched back on and nothing moves; it stays
        // off while rows move so the view is not pulled back.
        if (endIndex > m_startIndex + this.MaxLineCount - 1 && endIndex < m_MaxCount - 1)
        {
            m_scrollView.restrictWithinPanel = false;
        }
        else
        {
            m_scrollView.restrictWithinPanel = true;
            return;
        }
        LoopScrollViewLine line = m_ItemLineList[startLineIndex];
        // One cell step along the axis chosen by m_posParam, measured from the neighbour row's
        // first item.
        Vector2 v = new Vector2(perMoveLineIndex * m_posParam.x * m_posParam.z, perMoveLineIndex * m_posParam.y * m_posParam.w);
        Vector3 v3 = v;
        line.UpDataLocalPosition(m_ItemLineList[endLineIndex].Items[0].cachedTransform.localPosition + v3);
        // Remove then insert keeps m_ItemLineList in display order.
        m_ItemLineList.RemoveAt(startLineIndex);
        m_ItemLineList.Insert(endLineIndex, line);
        for (int i = 0; i < line.Count; i++)
        {
            UIWidget item = line.Items[i];
            // When moving to the front the name is endIndex - 2*MaxLineCount + 1 + i, so
            // MaxLineCount 3 and neighbour last index 5 give 0, 1, 2. When moving to the back the
            // name is endIndex + 1 + i, so neighbour last index 8 gives 9, 10, 11.
            item.name = (startIndex > endIndex ? endIndex - 2 * MaxLineCount + 1 + i : endIndex + 1 + i).ToString();
            NGUITools.SetActive(item.gameObject, (int.Parse(item.name) < m_MaxCount));//确保UIWidget的Awake能先于更新Active前执行,调用Active也会调用UIWidget的Awake
            if (item.gameObject.activeSelf)
            {
                UILuaEventListener lis = item.gameObject.GetComponent<UILuaEventListener>();
                if (lis != null)
                {
                    lis.CallLuaFunction();
                }
            }
        }
    }

}

/// <summary>
/// One row of widgets in the loop list, placed left to right one cell width apart.
/// </summary>
public class LoopScrollViewLine
{
    float mCellWidth;
    List<UIWidget> mItemLine = new List<UIWidget>();

    public LoopScrollViewLine()
    {

    }
    public LoopScrollViewLine(float cellWidth)
    {
        mCellWidth = cellWidth;
    }

    /// <summary>
    /// True when every active widget in the row is visible. Inactive widgets are ignored, so an
    /// empty or fully hidden row counts as visible.
    /// </summary>
    public bool IsVisible
    {
        get
        {
            for (int i = 0; i < mItemLine.Count; i++)
            {
                if (mItemLine[i].gameObject.activeSelf && !mItemLine[i].isVisible)
                    return false;
            }
            return true;
        }
    }
    public int Count { get { return mItemLine.Count; } }
    public void AddItem(UIWidget item)
    {
        if (mItemLine.Contains(item) == false)
        {
            mItemLine.Add(item);
        }
    }

    public List<UIWidget> Items
    {
        get
        {
            return mItemLine;
        }
    }

    public void UpDataLocalPosition(Vector3 pos)
    {
        for (int i = 0; i < mItemLine.Count; i++)
        {
            UIWidget mWidget = mItemLine[i];
            // Item i is placed i cell widths to the right of pos, so a row lies along x only.
            mWidget.cachedTransform.localPosition = pos + Vector3.right * i * mCellWidth;
        }
    }

    /// <summary>
    /// StartOfLineItem and EndOfLineItem need at least one item in the row.
    /// </summary>
    public GameObject StartOfLineItem
    {
        get
        {
            return mItemLine[0].gameObject;
        }
    }
    public GameObject EndOfLineItem
    {
        get
        {
            return mItemLine[mItemLine.Count - 1].gameObject;
        }
    }
}
