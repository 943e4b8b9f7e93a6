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

    /// <summary>
    /// A delegate is registered once, however often it is added.
    /// </summary>
    public void AddTweenFinishDelegate(Action<Transform> onFinish)
    {
        mTweenFinish -= onFinish;
        mTweenFinish += onFinish;
    }

    public void RemoveTweenFinishDelegate(Action<Transform> onFinish)
    {
        mTweenFinish -= onFinish;
    }

    public void OnItemTweenFinished(UITableItem item)
    {
        if (item != null && mTweenFinish != null)
        {
            mTweenFinish(item.transform);
        }
    }
}
