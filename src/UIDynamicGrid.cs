/*
 * Lays out an NGUI grid for a long list using a fixed pool of cell objects, sized from the panel's
 * clip region, and recycles those cells while scrolling. Each pooled cell carries a logical column
 * and row in mCellsCol and mCellsRow. When the panel clip moves, MoveCells jumps any cell that
 * drifted more than half the pool's span from the view centre by one whole pool length. UpdateCell
 * then turns the cell's row and column into an item index and either passes cell and index to the
 * Lua onUpdateItem or hides the cell. Setting itemsCount resizes the pool, then either re-lays out
 * everything or refreshes content in place. Init must run first, because it sets mTrans, without
 * which itemsCount only stores the number.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// DynamicGrid 重用两个维度上的GameObject，无限滚动(从两边)。
/// GameObject 数量首先达到计算值，根据panel.finalClipRegion。（在OnApplicationQuit清理）
/// </summary>
[AddComponentMenu("NGUI/Interaction/DynamicGrid")]
public class UIDynamicGrid : UIGrid{

    #region Field

    /// <summary>
    /// 填写Lua方法，将动态填充的cellItem和获取的数据传给Lua。
    /// </summary>
    public LuaInterface.LuaFunction onUpdateItem;
    /// <summary>
    /// Called from Lua with the transform of each newly created pool cell.
    /// </summary>
    public LuaInterface.LuaFunction onItemAdded;
    public delegate void OnCellSet(Transform t, int i);

    /// <summary>
    /// The cell item.
    /// </summary>
    public GameObject cellItem = null;

    /// <summary>
    /// 限制cell数量的开关。
    /// </summary>
    public int colsLimit = 0;

    /// <summary>
    /// The rows limit.
    /// </summary>
    public int rowsLimit = 0;

    /// <summary>
    /// 用户拖拽结束的停靠类型:
    /// will joint nearby item if open
    /// </summary>
    public bool isDragFinishFit = false;

    /// <summary>
    /// Gets or sets the callback when cell dequeues.
    /// </summary>
    [HideInInspector]
    public Action<Transform> recycleCallback;
    
    /// <summary>
    /// _gameObject
    /// </summary>
    private GameObject mGameObject;

    /// <summary>
    /// _transform
    /// </summary>
    private Transform mTrans;

    /// <summary>
    /// _scrollView
    /// </summary>
    private UIScrollView mScroll;

    /// <summary>
    /// create numbers by horizontal
    /// </summary>
    private int createCols = 0;

    /// <summary>
    /// create numbers by vertical
    /// </summary>
    private int createRows = 0;

    /// <summary>
    /// 历史中最大的items
    /// </summary>
    private int maxItemsCountInHistory = 0;
    /// <summary>
    /// Logical number of items in the list, never negative, and independent of how many cells
    /// exist.
    /// </summary>
    protected int mItemsCount;

    /// <summary>
    /// Lowest and highest item index currently shown; UpdateAll and MoveCells rebuild them on every
    /// pass, and ScrollTo and OnMomentumMove read them.
    /// </summary>
    protected int mStartIndex;
    protected int mEndIndex;

    [SerializeField]
    private string mPrefabPath;

    /// <summary>
    /// Whether re-position controled in self.
    /// </summary>
    public bool autoReposition = true;

    /// <summary>
    /// Pool of cell transforms. mCellsCol and mCellsRow are parallel lists giving the logical
    /// column and row of the cell at the same position, so the three lists must grow and shrink
    /// together.
    /// </summary>
    BetterList<Transform> mChildren = new BetterList<Transform>();

    BetterList<int> mCellsCol = new BetterList<int>();

    BetterList<int> mCellsRow = new BetterList<int>();
    #endregion

    #region Property

    /// <summary>
    /// Gets the children count.
    /// </summary>
    /// <value>The children count.</value>
    public int childrenCount { get { return mChildren.size; } }

    public string cellPrefabPath{
        get { return mPrefabPath; }
        set { mPrefabPath = value; }
    }

    #endregion
    
    /// <summary>
    /// Gets or sets the count of the items.
    /// </summary>
    /// <value>The count of the items.</value>
    public int itemsCount
    {
        get { return mItemsCount; }
        set
        {
            // Negative counts clamp to 0. The pool is still resized and refreshed when the count
            // is unchanged, so assigning the same value forces a refresh.
            if (mItemsCount != value)
            {
                mItemsCount = Mathf.Max(value, 0);
            }
            if (mTrans != null)
                {
                    CreateCellsIfNeed();

                    // A full Reposition also happens when the pool has spare cells and the count
                    // passes its previous maximum. Example: pool 5×6=30, previous maximum 10, new
                    // count 15 re-lays out even with autoReposition off; otherwise UpdateAll keeps
                    // the scroll position.
                    if (autoReposition || (maxItemsCountInHistory < createCols * createRows && mItemsCount > maxItemsCountInHistory))
                    {
                        Reposition();
                    }
                    else
                    {
                        UpdateAll();
                    }

                    maxItemsCountInHistory = Mathf.Max(mItemsCount, maxItemsCountInHistory);
                }
        }
    }

    /// <summary>
    /// Calculates the range with certain limit.
    /// </summary>
    private void CalculateRangeLimit()
    {
        if (mPanel == null)
        {
            return;
        }
        // One extra line covers the partly visible cell while scrolling. Example: clip width 400
        // with cellWidth 100 gives ceil(4)+1=5 columns, and width 450 gives ceil(4.5)+1=6.
        createCols = Mathf.CeilToInt(mPanel.finalClipRegion.z / cellWidth) + 1;
        createRows = Mathf.CeilToInt(mPanel.finalClipRegion.w / cellHeight) + 1;
        // minimal grid cell numbers by user specified.
        if (colsLimit > 0) createCols = Mathf.Min(createCols, colsLimit);
        if (rowsLimit > 0) createRows = Mathf.Min(createRows, rowsLimit);
        // In the direction of layout, maxPerLine caps the pool's line length; without it the pool
        // is a single row (horizontal) or a single column (vertical).
        if (arrangement == Arrangement.Horizontal)
        {
            // User forget to set
            if (maxPerLine > 0)
            {
                createCols = Mathf.Min(createCols, maxPerLine);
            }
            else
            {
                createRows = 1;
            }
        }
        else
        {
            // User forget to set
            if (maxPerLine > 0)
            {
                createRows = Mathf.Min(createRows, maxPerLine);
            }
            else
            {
                createCols = 1;
            }
        }
    }

    /// <summary>
    /// Logical columns of the whole list, unlike createCols, which counts pool columns. Example:
    /// horizontal with maxPerLine 4 and 10 items gives cols 4 and rows ceil(10/4)=3.
    /// </summary>
    private int cols
    {
        get
        {
            if (arrangement == Arrangement.Horizontal)
            {
                if (maxPerLine > 0)
                {
                    return Mathf.Min(maxPerLine, itemsCount);
                }
                else
                {
                    return itemsCount;
                }
            }
            else
            {
                return Mathf.CeilToInt(itemsCount / (float)Mathf.Max(rows, 1));
            }
        }
    }

    private int rows
    {
        get
        {
            if (arrangement == Arrangement.Horizontal)
            {
                return Mathf.CeilToInt(itemsCount / (float)Mathf.Max(cols, 1));
            }
            else
            {
                if (maxPerLine > 0)
                {
                    return Mathf.Min(maxPerLine, itemsCount);
                }
                else
                {
                    return itemsCount;
                }
            }
        }
    }

    /// <summary>
    /// 根据可见区域创建或回收cell。
    /// </summary>
    public void CreateCellsIfNeed(bool resetAll = false)
    {
        CalculateRangeLimit();
        if (mTrans == null) { return; }
        //Cache mChildren.Count, which can be changed during the loop.
        int childrenCnt = mChildren.size;
        // With the pool already the right size and no reset requested, existing cells and their
        // content are left alone.
        if (resetAll == false && childrenCnt == createCols * createRows) { return; }
        if (!resetAll)
        { 
            // Destroy extra items
            while(childrenCnt > createCols * createRows)
            {
                Transform item = mChildren.Pop();
                item.parent = null;
                NGUITools.Destroy(item.gameObject);
                childrenCnt--;
                mCellsCol.Pop();
                mCellsRow.Pop();
            }
        } 
        else 
        {
            // Destroy also zeroes mItemsCount and the history maximum, which is why Init saves the
            // count before calling this with resetAll.
            Destroy();
            childrenCnt = 0;
        }
        // With no items, no cells are created, so a reset with an empty list leaves an empty pool.
        if (itemsCount <= 0)
        {
            return;
        }
        while (childrenCnt < createCols * createRows)
        {
            GameObject go = null;
            //create with monodevelop script
            if (cellItem != null)
            {
                go = NGUITools.AddChild(mGameObject, cellItem);
            }
            else if (!string.IsNullOrEmpty(mPrefabPath))
            {
                // create with lua script
                go = UnityEngine.Object.Instantiate(Resources.Load(mPrefabPath)) as GameObject;
                if (go != null)
                {
                    go.transform.parent = mTrans;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localRotation = Quaternion.identity;
                    go.transform.localScale = Vector3.one;
                }
            }
            else
            {
                break;
            }
            // The counter is incremented first, so names are 1-based: Cell_1, Cell_2 and so on.
            go.name = string.Format("Cell_{0}", ++childrenCnt);
            mChildren.Add(go.transform);
            if (onItemAdded != null)
            {
                onItemAdded.Call(new object[] { go.transform });
            }
        }
        // Only cells without coordinates yet get them, starting where mCellsCol ends. Horizontally
        // with createCols 5, cell 7 gets column 2, row 1.
        for (int i = mCellsCol.size; i < mChildren.size; i++)
        {
            if (arrangement == Arrangement.Horizontal)
            {
                mCellsCol.Add(i % createCols);
                mCellsRow.Add(Mathf.FloorToInt(i / createCols));
            }
            else
            {
                mCellsCol.Add(Mathf.FloorToInt(i / createRows));
                mCellsRow.Add(i % createRows);
            }
        }

        // Every cell starts hidden; UpdateAll or Reposition later shows the ones that hold an
        // item.
        for (int j = 0; j < mChildren.size; j++)
        {
            mChildren[j].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The immediate form is used on application quit, where deferred destruction may never run.
    /// </summary>
    public void Destroy(bool immediate = false)
    {
        for (int i = 0; i < mChildren.size; i++)
        {
            if (!immediate)
            {
                NGUITools.Destroy(mChildren[i].gameObject);
            }
            else
            {
                NGUITools.DestroyImmediate(mChildren[i].gameObject);
            }
        }
        mChildren.Clear();
        mCellsCol.Clear();
        mCellsRow.Clear();
        mItemsCount = 0;
        maxItemsCountInHistory = 0;
    }

    private void OnApplicationQuit()
    {
        Destroy(true);
    }

	/// <summary>
	/// Subscribes to clip and momentum movement so scrolling drives MoveCells.
	/// </summary>
	protected override void Init()
    {
        base.Init();
        mGameObject = gameObject;
        mTrans = transform;
        mPanel.onClipMove += OnMove;
        mScroll = mPanel.GetComponent<UIScrollView>();
        if (mScroll != null)
        {
            mScroll.onMomentumMove += OnMomentumMove;
        }

		// Reassigning the saved count runs the itemsCount setter, which rebuilds the pool and lays
		// it out.
		int nTempItemCount = itemsCount;
		CreateCellsIfNeed(true);
		// do only if it's valid item count.
		if (nTempItemCount > 0) {
			itemsCount = nTempItemCount;
		}
    }

	protected virtual void OnMove(UIPanel panel){
		MoveCells();
	}

	/// <summary>
	/// Spring snapping is switched off during momentum unless isDragFinishFit is set, and bounds
	/// are restricted only once the shown range reaches the first or last item.
	/// </summary>
	protected virtual void OnMomentumMove(){
		//when momentum move, we don't want to spring
		if (!isDragFinishFit)
			mScroll.DisableSpring();

		MoveCells();

		if (startIndex == 0 || endIndex >= (itemsCount - 1)) {
			// Restrict within bounds
			if (mScroll.restrictWithinPanel && mPanel.clipping != UIDrawCall.Clipping.None)
			{
				mScroll.RestrictWithinBounds(mScroll.dragEffect == UIScrollView.DragEffect.None, mScroll.canMoveHorizontally, mScroll.canMoveVertically);
			}
		}
	}
    /// <summary>
    /// Put the cells back at the start and update all of them.
    /// </summary>
    public override void Reposition() {
        // Outside play mode nothing is laid out.
        if (!Application.isPlaying)
        {
            return;
        }
        // Puts each cell back in its starting pool slot before its content is refreshed.
        for (int i = 0; i < mChildren.size; i++)
        {
            if (arrangement == Arrangement.Horizontal)
            {
                mCellsCol[i] = i % createCols;
                mCellsRow[i] = Mathf.FloorToInt(i / createCols);
            }
            else
            {
                mCellsCol[i] = Mathf.FloorToInt(i / createRows);
                mCellsRow[i] = i % createRows;
            }
        }
        UpdateAll();
        // The base lays the cells out maxPerLine to a line; the pool's lines are createCols
        // (createRows) long.
        int perLine = maxPerLine;
        maxPerLine = arrangement == Arrangement.Horizontal ? createCols : createRows;
        base.Reposition();
        maxPerLine = perLine;
        if (mScroll != null)
        {
            // Scrolls the view back to its start to match the reset cell slots.
            mScroll.ResetPosition();
        }
    }

	/// <summary>
	/// Get the transform of the target index.
	/// </summary>
	/// <param name="index">Index.</param>
	public Transform GetCell(int index)
	{
		// Searches the pool for the cell now holding that item; returns null when the index is out
		// of range or the item is scrolled out of the pool.
		if (createCols > 0 && createRows > 0 && index >= 0 && index < itemsCount)
		{
			var col = GetCol(index);
			var row = GetRow(index);
			for (int i = mChildren.size - 1; i >= 0; i--)
			{
				if (mCellsRow[i] == row && mCellsCol[i] == col)
				{
					return mChildren[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// update all items.
	/// </summary>
	public void UpdateAll ()
	{
		// The range starts inverted (start at the last index, end at 0) so that the Min and Max in
		// UpdateCell narrow it onto the cells actually shown.
		mStartIndex = Mathf.Max(itemsCount - 1, 0);
		mEndIndex = 0;
		for(int i = 0; i < mChildren.size; ++i)
		{
			UpdateCell(i);
		}
	}

	/// <summary>
	/// Update a cell.
	/// </summary>
	public void UpdateCell (Transform cell)
	{
		if (null == cell)
		{
			return;
		}
		// Transforms not in the pool, and null, are ignored.
		int i = mChildren.IndexOf(cell);
		if (i < 0) return;
		int col = mCellsCol[i];
		int row = mCellsRow[i];
		int index = GetIndex(row, col);
		if (index < itemsCount)
		{
			cell.gameObject.SetActive(true);
			mStartIndex = Mathf.Min(index, mStartIndex);
			mEndIndex = Mathf.Max(index, mEndIndex);
			if (onUpdateItem != null)
			{
				onUpdateItem.Call(new object[] { cell, index });//index教给lua去处理。
			}
		}
		else
        {
			cell.gameObject.SetActive(false);
		}
	}

	public void MoveCells()
	{
		// half size of the created cells
		var halfWidth = cellWidth * createCols * 0.5f;
		var halfHeight = cellHeight * createRows * 0.5f;
		// total rect of visible.
		var corners = mPanel.worldCorners;
		for (int i = 0; i < 4; i++)
		{
			var v = corners[i];
			v = mTrans.InverseTransformPoint(v);
			corners[i] = v;
		}
		// loop all the children and move towards to the the target corner.
		mStartIndex = Mathf.Max(itemsCount - 1, 0);
		mEndIndex = 0;
		var center = Vector3.Lerp(corners[0], corners[2], 0.5f);
		for (int i = 0; i < mChildren.size; i++)
		{
			var cell = mChildren[i];
			var col = mCellsCol[i];
			var row = mCellsRow[i];
			var pos = cell.localPosition;
			//loop each col, set the position 
			var diffCol = pos.x - center.x;
			// Cells are never moved past the list's first or last logical column, so near the ends
			// some cells stay put rather than wrapping.
			while (diffCol < -halfWidth)
			{
				if (col + createCols < cols) // Change the visible end
				{
					pos.x += halfWidth * 2f;
					col += createCols;
					diffCol = pos.x - center.x;
				}
				else
				{
					break;
				}
			}
			while (diffCol > halfWidth)
			{
				if (col - createCols >= 0) // Change the visible end
				{
					pos.x -= halfWidth * 2f;
					col -= createCols;
					diffCol = pos.x - center.x;
				}
				else
				{
					break;
				}
			}
			// y
			var diffRow = pos.y - center.y;
			// Rows advance downward in y. A cell too far below the centre therefore moves up a
			// pool height and takes an earlier row, and one too far above moves down to a later
			// row.
			while (diffRow < -halfHeight)
			{
				if (row - createRows >= 0) // Change the visible end
				{
					pos.y += halfHeight * 2f;
					row -= createRows;
					diffRow = pos.y - center.y;
				}
				else
				{
					break;
				}
			}
			while (diffRow > halfHeight)
			{
				if (row + createRows < rows) // Change the visible end
				{
					pos.y -= halfHeight * 2f;
					row += createRows;
					diffRow = pos.y - center.y;
				}
				else
				{
					break;
				}
			}
			// update cell: create and move.
			if (mCellsCol[i] != col || mCellsRow[i] != row)
			{
				cell.localPosition = pos;
				mCellsCol[i] = col;
				mCellsRow[i] = row;
				UpdateCell(i);
			}
			else
			{
				// has no change, update the range.
				var index = GetIndex(row, col);
				if (index < itemsCount)
				{
					mStartIndex = Mathf.Min(index, mStartIndex);
					mEndIndex = Mathf.Max(index, mEndIndex);
				}
			}
		}
	}
	/// <summary>
	/// convert to index
	/// </summary>
	/// <returns>index</returns>
	/// <param name="row">Row.</param>
	/// <param name="col">Col.</param>
	private int GetIndex(int row, int col)
	{
		// The stride is the line length, the logical cols or rows. With 8 columns, row 2 column
		// 3 gives 19.
		if (arrangement == Arrangement.Horizontal)
        {
			// Vertical layout uses columns as lines: with 5 rows, column 2, row 3 gives 2×5+3=13.
			return row * cols + col;
		}
		else
        {
			return col * rows + row;
		}
	}
	/// <summary>
	/// convert index to row index.
	/// </summary>
	/// <returns>row</returns>
	/// <param name="index">Index.</param>
	private int GetRow(int index)
	{
		// Inverse of GetIndex: horizontally with 8 columns, index 19 gives row 2, and GetCol gives
		// column 3.
		if (arrangement == Arrangement.Horizontal)
        {
			return Mathf.FloorToInt(index / cols);
		}
		else
        {
			return index % rows;
		}
	}
	/// <summary>
	/// Convert index to col index.
	/// </summary>
	/// <returns>col</returns>
	/// <param name="index">Index.</param>
	private int GetCol(int index)
	{
		if (arrangement == Arrangement.Horizontal)
        {
			return index % cols;
		}
		else
        {
			return Mathf.FloorToInt(index / rows);
		}
	}

	private bool GetCellVisible(int row, int col)
	{
		var index = GetIndex(row, col);
		if ((index < mChildren.size) && mChildren[index] != null )
		{
			return mChildren[index].gameObject.activeSelf;
		}
		return false;
	}

	/// <summary>
	/// Indexes past the pool, or destroyed cells, are skipped.
	/// </summary>
	private void UpdateCell(int i)
    {
		if (i >= mChildren.size) return;
        Transform child = mChildren[i];
        if (child == null)
        {
			return;
		}

        int col = mCellsCol[i];
        int row = mCellsRow[i];
        int index = GetIndex(row, col);
        if (index < itemsCount)
        {
            child.gameObject.SetActive(true);
			mStartIndex = Mathf.Min(index, mStartIndex);
			mEndIndex = Mathf.Max(index, mEndIndex);

            if(onUpdateItem != null)
            {
                onUpdateItem.Call(new object[] { child, index });//index教给lua去处理。
            }
        
        }
        else
        {
            child.gameObject.SetActive(false);
        }
    }

	public int startIndex { get { return mStartIndex; } }

	public int endIndex { get { return mEndIndex; } }

	#region Scroll

	/// <summary>
	/// Scroll the target Transform in UIScrollView, (change the scrollView.TargetOffset)
	/// </summary>
	/// <param name="index">Index of target Item Transform in UIGrid. Index = [0...itemCount)</param>
	public void ScrollTo(int index)
	{
		if (null == mScroll)
		{
			return;
		}

		var offset = Vector3.zero;
		if(mScroll.movement == UIScrollView.Movement.Horizontal)
		{
			// Before the shown range, the scroll steps whole columns: with rows 3, startIndex 9
			// and index 2 it moves right by (3-0+1)=4 cell widths.
			if (index < startIndex)
			{
				offset = Vector3.right * cellWidth * (Mathf.FloorToInt(startIndex / rows) - Mathf.FloorToInt(index / rows) + 1);
			}
			else if (index > endIndex)
			{
				offset = Vector3.left * cellWidth * (Mathf.FloorToInt(index / rows) - Mathf.FloorToInt(endIndex / rows) + 1);
			}
			else
			{
				// Inside the shown range, only the overflow of the cell's bounds past the clip
				// edge is scrolled; a fully visible cell gives a zero offset.
				var cell = GetCell(index);
				var region = mScroll.panel.finalClipRegion;
				var bounds = NGUIMath.CalculateRelativeWidgetBounds(mScroll.transform, cell);
				// The clip region holds the centre in x,y and the size in z,w, so the left edge is
				// x minus half of z.
				if (bounds.min.x < (region.x - region.z / 2f))
				{
					offset = new Vector3((region.x - region.z / 2f) - bounds.min.x, 0, 0);
				}
				else if (bounds.max.x > (region.x + region.z / 2f))
				{
					offset = new Vector3((region.x + region.z / 2f) - bounds.max.x, 0, 0);
				}
			}
		}
		else if (mScroll.movement == UIScrollView.Movement.Vertical)
		{
			if (index < startIndex)
			{
				// The vertical case mirrors the horizontal one, stepping whole rows of cols items
				// each.
				offset = Vector3.down * cellHeight * (Mathf.FloorToInt(startIndex / cols) - Mathf.FloorToInt(index / cols) + 1);
			}
			else if (index > endIndex)
			{
				offset = Vector3.up * cellHeight * (Mathf.FloorToInt(index / cols) - Mathf.FloorToInt(endIndex / cols) + 1);
			}
			else
			{
				var cell = GetCell(index);
				var region = mScroll.panel.finalClipRegion;
				var bounds = NGUIMath.CalculateRelativeWidgetBounds(mScroll.transform, cell);
				if (bounds.max.y > (region.y + region.w / 2f))
				{
					offset = new Vector3(0, (region.y + region.w / 2f)- bounds.max.y, 0);
				}
				else if (bounds.min.y < (region.y - region.w / 2f))
				{
					offset = new Vector3(0, (region.y - region.w / 2f) - bounds.min.y, 0);
				}
			}
		}
		mScroll.MoveRelative(offset);
	}

    /// <summary>
    /// judge the tran in first line
    /// </summary>
    public bool InFirstLine(Transform tran)
    {
        // True when tran is, or lies under per IsParent, the cell holding one of the first line's
        // item indices; items not in the pool do not match.
        if(tran.IsParent(mTrans))
        {
            Transform cur;
            if(arrangement == Arrangement.Horizontal)
            {
                for(int i = 0; i < cols; ++i)
                {
                    cur = GetCell(i);
                    if(tran == cur || tran.IsParent(cur))
                    {
                        return true;
                    }
                }
            }
            else if(arrangement == Arrangement.Vertical)
            {
                for(int i = 0; i < rows; ++i)
                {
                    cur = GetCell(i);
                    if(tran == cur || tran.IsParent(cur))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }
	#endregion
}
