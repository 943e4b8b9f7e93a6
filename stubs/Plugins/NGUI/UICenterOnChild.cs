// Stand-in for NGUI's UICenterOnChild: springs the scroll view's panel so a child sits at the centre, when asked and whenever a drag on it ends.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public SpringPanel.OnFinished onFinished;

    GameObject mCenteredObject;

    public GameObject centeredObject
    {
        get { return mCenteredObject; }
    }

    void Start()
    {
        NGUITools.FindInParents<UIScrollView>(gameObject).onDragFinished += Recenter;
    }

    // Stops the scroll view running on and centres on the active child of this transform nearest
    // the panel's centre.
    void Recenter()
    {
        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        Vector3[] corners = scrollView.panel.worldCorners;
        Vector3 centre = (corners[2] + corners[0]) * 0.5f;
        Transform closest = null;
        float min = float.MaxValue;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            float distance = (child.position - centre).sqrMagnitude;
            if (child.gameObject.activeSelf && distance < min)
            {
                min = distance;
                closest = child;
            }
        }
        scrollView.currentMomentum = Vector3.zero;
        CenterOn(closest);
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
