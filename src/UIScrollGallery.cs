/*
 * Turns an NGUI grid inside a scroll view into a gallery. Children nearer the view centre are
 * scaled up and given higher panel depths, and Lua callbacks report drag start, the frontmost
 * child while moving, and the centred child when centring ends. A drag start sets the moving flag,
 * LateUpdate then recomputes every frame, and the centring finished event clears the flag and does
 * a final pass. Each grid reposition waits one frame, centres on the first child, and sets the
 * flag again.
 */
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Framework;

public class UIScrollGallery : MonoBehaviour
{
    public UIScrollView TargetScrollView;
    public UICenterOnChild TargetCenterOn;
    public UIGrid TargetGrid;
	public UIPanel TargetMaskPanel;
	
	public float MinScale = 1f;
	public float MaxScale = 1.5f;
    private bool m_isScrollMoving = false;
    private LuaFunction m_dragStartCallBack;
    private LuaFunction m_scrollMovingCallBack;
    private LuaFunction m_centerOnCallBack;
	
    public void RepositionChild()
    {
        OnRepositionChild();
    }

    public void RegisterDragStartCallBack(LuaFunction callback)
    {
        m_dragStartCallBack = callback;
    }

    public void RegisterScrollMovingCallBack(LuaFunction callback)
    {
        m_scrollMovingCallBack = callback;
    }

    public void RegisterCenterOnCallBack(LuaFunction callback)
    {
        m_centerOnCallBack = callback;
    }

    // Use this for initialization
    void Awake()
    {
        if (null != TargetScrollView)
        {
            // Each target is optional; a missing one just disables that trigger.
            TargetScrollView.onDragStarted += ScrollViewDragStarted;
        }

        if (null != TargetCenterOn)
        {
            TargetCenterOn.onFinished += CenterOnFinished;
        }

        if (null != TargetGrid)
        {
            TargetGrid.onReposition += GridReposition;
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// 按着既定规则为所有子节点设置层深
    /// </summary>
    /// <param name="sortDic">已按X排序的所有子节点.</param>
    /// <param name="depths">深度层级.</param>
    /// <param name="topDepth">最顶层深度.</param>
    private void ResetDepths(SortedDictionary<float, Transform> sortDic, List<int> depths, int topDepth)
    {
        // Depths count down from just above the mask panel: depth = maskDepth+1 - 2*(topLevel -
        // level). With mask depth 5, the centre item gets 6, its neighbours 4 and the next ones 2.
        int gapDepth = TargetMaskPanel.depth + 1;

        List<float> sortSet = new List<float>(sortDic.Keys);
        for (int i = 0; i < sortDic.Count; i++)
        {
            float key = sortSet[i];
            Transform trans = sortDic[key];
            UIPanel panel = trans.GetComponent<UIPanel>();
            int rise = topDepth - depths[i];
            panel.depth = gapDepth - (rise * 2);
            // Every item at the top level triggers the callback, and this happens on every
            // recompute while scrolling.
            if (rise == 0 && null != m_scrollMovingCallBack)
            {
                m_scrollMovingCallBack.Call(trans.gameObject);
            }
        }        
    }

    /// <summary>
	/// 调整子节点的缩放并得到所有子节点的显示深度
	/// </summary>
	private void ResizeChildAndGetDepths()
	{
        if (null == TargetGrid)
        {
            return;
        }

        if (null == TargetScrollView)
        {
            return;
        }

        #region 调整子节点的大小

        List<Transform> childs = TargetGrid.GetChilds();

        // NGUI orders worldCorners bottom-left, top-left, top-right, bottom-right, so indices 0
        // and 3 are the two bottom corners.
        Vector3[] corners = TargetScrollView.panel.worldCorners;
        Transform panelTrans = TargetScrollView.panel.cachedTransform;

        // 计算可视区域的宽度
        Vector3 topLeftVec = panelTrans.InverseTransformPoint(corners[0]);
        Vector3 bottomRightVec = panelTrans.InverseTransformPoint(corners[3]);
        // This is minus half the visible width; viewGrids adds one cell width to half the width to
        // give the range within which items are scaled.
        float gapValue = (topLeftVec.x - bottomRightVec.x) / 2;
        float viewGrids = Mathf.Abs(gapValue) + TargetGrid.cellWidth;

        // 排序计算每个节点对于中心区域的距离
        SortedDictionary<float, Transform> sortDic = new SortedDictionary<float, Transform>();
        foreach (Transform tran in childs)
        {
            Vector3 localPos = panelTrans.InverseTransformPoint(tran.position);
            // Works out to the child's x minus the view centre's x, a signed offset from the
            // centre; the sorted keys then run from left to right.
            float gapCenterValue = localPos.x - topLeftVec.x + gapValue;
            // Two children at exactly the same offset make Add throw for the duplicate key.
            sortDic.Add(gapCenterValue, tran);
        }

        // 层级计算
        int finalLevel = 0;
        int topLevel = finalLevel - 1;
        float percent = 0;
        float lastPos = 0;
        List<int> levels = new List<int>();
        List<float> sortSet = new List<float>(sortDic.Keys);
        for (int i = 0; i < sortDic.Count; i++)
        {
            float key = sortSet[i];
            Transform trans = sortDic[key];

            // Inside the range, percent falls linearly from 1 at the centre to 0 at the edge.
            // Outside it, percent and level keep the previous item's values.
            float devScale = Mathf.Abs(key / viewGrids);
            if (devScale < 1)
            {
                percent = 1 - devScale;

                key = Mathf.Abs(key);

                // 转换点发生了
                if (key - lastPos >= 0)
                {
                    finalLevel--;
                }
                else
                { 
                    finalLevel++; 
                }
            }
			
			// 设置该节点的缩放
			float temp = MaxScale - MinScale;
			// With MinScale 1, MaxScale 1.5 and percent 0.5, the scale is 1.25; z stays 1.
			float targetScale = MinScale + temp * percent;			
			trans.localScale = new Vector3(targetScale,targetScale,1f);
			
            // 最顶层
            if (topLevel < finalLevel)
            {
                topLevel = finalLevel;
            }

            // 记录上个节点信息
            lastPos = key;

            levels.Add(finalLevel);
        }

        #endregion

        #region 层深计算

        ResetDepths(sortDic, levels, topLevel);       
        #endregion
    }

	private void OnRepositionChild()
	{
        if (null == TargetGrid)
        {
            return;
        }

        ResizeChildAndGetDepths();
	}

    #region Unity Method

    void LateUpdate()
    {
        // Per-frame work only runs between a drag start or recentre and the centring finished
        // event.
        if (!m_isScrollMoving)
        {
            return;
        }
        OnRepositionChild();
    }

    #endregion

    #region Callback Method

    private void ScrollViewDragStarted()
    {
        m_isScrollMoving = true; 

        if (m_dragStartCallBack != null)
        {
            m_dragStartCallBack.Call();
        }
    }

    private void CenterOnFinished()
    {
        m_isScrollMoving = false;
        // Final pass so scales and depths match the resting position before the centred object is
        // reported.
        OnRepositionChild();
        if (m_centerOnCallBack != null)
        {
            m_centerOnCallBack.Call(TargetCenterOn.centeredObject);
        }
    }

	
	IEnumerator StartRecenter()
	{
		// Yields one frame before centring so the grid's new child positions are in place.
		yield return 1;
		if (null != TargetGrid)
		{
			List<Transform> childs = TargetGrid.GetChilds();
			if (childs.Count > 0)
			{
				TargetCenterOn.CenterOn(childs[0]);
				// Set so LateUpdate keeps updating scales while the spring moves, until the
				// centring finished event clears the flag.
				m_isScrollMoving = true;
			}
		}
	}
    [ContextMenu("RunRenderQueue")]
    public void GridReposition()
    {
        // TargetCenterOn is checked here because StartRecenter uses it without a check.
        if (null != TargetCenterOn)
        {
            StartCoroutine(StartRecenter());
        }
    }
    #endregion
}
