using System;
using UnityEngine;

/// <summary>
/// Sits on the table of expandable UITableItems. When an item's open or close tween finishes, the
/// item reports it here and every registered delegate gets the item's transform (for example
/// UIScrollViewFitPos, which then scrolls a fully opened item into place).
/// </summary>
public class UITableHelper : MonoBehaviour
{
    private Action<Transform> mTweenFinish;

    public void AddTweenFinishDelegate(Action<Transform> onFinish)
    {
        mTweenFinish += onFinish;
    }

    public void RemoveTweenFinishDelegate(Action<Transform> onFinish)
    {
        mTweenFinish -= onFinish;
    }

    public void OnItemTweenFinished(UITableItem item)
    {
        mTweenFinish?.Invoke(item.transform);
    }
}
