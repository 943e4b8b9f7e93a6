using UnityEngine;

/// <summary>
/// An expandable row of a table. OpenItem shows the given content under the row and plays the
/// row's TweenScale forward (from its collapsed "from" scale); CloseItem snaps the tween back and
/// hides the content. Clicking the row, or its btnObj, toggles it. Each finished open, and each
/// close, is reported to the table's UITableHelper.
/// </summary>
public class UITableItem : MonoBehaviour
{
    public UITableHelper tableHelper;
    public TweenScale tweenScale;
    public UIButton btnObj;
    public UIPlayTween playTween;
    public bool isCanOpen = true;

    private bool mIsTweenOpend = false;
    private float mTweenScaleMuti = 0f;
    private GameObject mContent = null;

    /// <summary>
    /// True from OpenItem until CloseItem.
    /// </summary>
    public bool IsTweenOpend
    {
        get { return mIsTweenOpend; }
    }

    /// <summary>
    /// How far the open tween has come: 1 once it has finished, 0 while it runs and when closed.
    /// </summary>
    public float TweenScaleMuti
    {
        get { return mTweenScaleMuti; }
    }

    void Start()
    {
        if (tableHelper == null)
        {
            tableHelper = NGUITools.FindInParents<UITableHelper>(gameObject);
        }
        if (tweenScale == null)
        {
            tweenScale = GetComponentInChildren<TweenScale>();
        }
        // The row starts collapsed and still: the tween runs only when the item opens.
        tweenScale.ResetToBeginning();
        tweenScale.enabled = false;
        if (btnObj != null && btnObj.gameObject != gameObject)
        {
            UIEventListener.Get(btnObj.gameObject).onClick += OnBtnClick;
        }
    }

    /// <summary>
    /// Does nothing while isCanOpen is false. Opening with other content hides the previous one.
    /// </summary>
    public void OpenItem(GameObject content)
    {
        if (!isCanOpen)
        {
            return;
        }
        if (mContent != null && mContent != content)
        {
            mContent.SetActive(false);
        }
        mContent = content;
        if (mContent != null)
        {
            mContent.SetActive(true);
        }
        mIsTweenOpend = true;
        mTweenScaleMuti = 0f;
        tweenScale.SetOnFinished(OnOpenFinished);
        tweenScale.ResetToBeginning();
        tweenScale.PlayForward();
    }

    public void CloseItem()
    {
        if (!mIsTweenOpend)
        {
            return;
        }
        mIsTweenOpend = false;
        mTweenScaleMuti = 0f;
        tweenScale.ResetToBeginning();
        tweenScale.enabled = false;
        if (mContent != null)
        {
            mContent.SetActive(false);
        }
        ReportTweenFinished();
    }

    /// <summary>
    /// NGUI's click on the row: closes an open item, otherwise opens it again with its last
    /// content.
    /// </summary>
    public void OnClick()
    {
        if (mIsTweenOpend)
        {
            CloseItem();
        }
        else
        {
            OpenItem(mContent);
        }
    }

    void OnBtnClick(GameObject go)
    {
        OnClick();
    }

    void OnOpenFinished()
    {
        // A close during the tween has already reported; its late finish is ignored.
        if (!mIsTweenOpend)
        {
            return;
        }
        mTweenScaleMuti = 1f;
        ReportTweenFinished();
    }

    void ReportTweenFinished()
    {
        if (tableHelper != null)
        {
            tableHelper.OnItemTweenFinished(this);
        }
    }
}
