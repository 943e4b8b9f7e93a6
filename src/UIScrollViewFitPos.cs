/*
 * Scrolls the parent scroll view when a UITableHelper tween finishes, moving the finished item's
 * position relative to the panel's first world corner. The delegate is registered in Start and
 * removed in OnDestroy. When the spring movement ends, IsFirstOpened is set.
 */
using UnityEngine; 

public class UIScrollViewFitPos : MonoBehaviour
{
    public float ItemHalfLength = 0.0f;
    public bool IsFirstOpened = false;

    // Use this for initialization
    void Start()
    {
        UITableHelper table = gameObject.GetComponent<UITableHelper>();
        if (null != table)
        {
            table.AddTweenFinishDelegate(FitTargetPosition);
        }
    }

    void OnDestroy()
    {
        UITableHelper table = gameObject.GetComponent<UITableHelper>();
        if (null != table)
        {
            table.RemoveTweenFinishDelegate(FitTargetPosition);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnFinish()
    {
        IsFirstOpened = true;
    }

    /// <summary>
    /// 居于panel中央
    /// </summary>
    /// <param name="target"></param>
    /// <param name="panelCenter"></param>
    void CenterOn(Transform target, Vector3 panelCenter, float offset)
    {
        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (null == scrollView)
        {
            return;
        }
        if (target != null && scrollView.panel != null)
        {
            Transform panelTrans = scrollView.panel.cachedTransform;

            Vector3 vecTemp = panelTrans.InverseTransformPoint(target.position);
            Vector3 vecPanle = panelTrans.InverseTransformPoint(panelCenter);

            // The target's offset from the corner in panel space, with each axis the view cannot
            // scroll zeroed and the depth axis dropped.
            Vector3 gapVec = vecTemp - vecPanle;
            if (!scrollView.canMoveHorizontally)
            {
                gapVec.x = 0;
            }
            if (!scrollView.canMoveVertically)
            {
                gapVec.y = 0;
            }
            gapVec.z = 0;
            if (scrollView.canMoveHorizontally)
            {
                // Only horizontal views apply ItemHalfLength. For example, an offset of 500 with
                // ItemHalfLength 50 moves the panel by 450.
                gapVec.x = gapVec.x - offset;
            }
            // Springs the panel there at strength 13; OnFinish runs when it arrives.
            SpringPanel.Begin(scrollView.panel.cachedGameObject, panelTrans.localPosition - gapVec, 13f).onFinished =  OnFinish;
        }
    }

    public void FitTargetPosition(Transform TargetTrans)
    {
        UITableItem tableItem = TargetTrans.GetComponent<UITableItem>();
        // Tweens on items whose TweenScaleMuti is below 1.0 do not move the view.
        if (null != tableItem
            && tableItem.TweenScaleMuti < 1.0f)
        {
            return;
        }

        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (null == scrollView)
        {
            return;
        }
        Vector3[] conner = scrollView.panel.worldCorners;
        // Copies the first world corner; CenterOn treats it as the point to align the item
        // against.
        Vector3 targetLocalPos = new Vector3(conner[0].x, conner[0].y, conner[0].z);

        CenterOn(TargetTrans, targetLocalPos, ItemHalfLength);
    }
}
