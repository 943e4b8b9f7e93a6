// Stand-in for NGUI's UICenterOnChild: springs the scroll view's panel so a child sits at the centre.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public SpringPanel.OnFinished onFinished;

    GameObject mCenteredObject;

    public GameObject centeredObject
    {
        get { return mCenteredObject; }
    }

    public void CenterOn(Transform target)
    {
        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        UIPanel panel = scrollView.panel;
        mCenteredObject = target.gameObject;
        Transform panelTrans = panel.cachedTransform;
        Vector4 region = panel.finalClipRegion;
        Vector3 offset = panelTrans.InverseTransformPoint(target.position) - new Vector3(region.x, region.y, 0f);
        if (!scrollView.canMoveHorizontally) offset.x = 0f;
        if (!scrollView.canMoveVertically) offset.y = 0f;
        offset.z = 0f;
        SpringPanel.Begin(panel.cachedGameObject, panelTrans.localPosition - offset, 8f).onFinished = onFinished;
    }
}
