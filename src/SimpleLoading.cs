/*
 * Shows a loading screen from a Resources prefab, with a progress bar, a tip label and a
 * background sized to the screen. GetInstance creates it under UIRoot on demand. SetData and
 * SetProgress update it and resize the background on every call.
 */
using UnityEngine;
using ZenroZa.Game;
using System;
using Framework;

/// <summary>
/// 用于绘第一个界面的Loading
/// </summary>
public class SimpleLoading : MonoBehaviour
{
    UILabel mTipLabel;
    UIProgressBar mProgressBar;
    UITexture mBg;
    BoxCollider mBgCollider;

    static SimpleLoading mInstance = null;
    public static SimpleLoading GetInstance()
    {
        if (mInstance == null)
        {
            // AddComponent runs Awake at once, and Awake sets mInstance, so the new instance is
            // what this method returns.
            GameObject loadBar = UnityEngine.Object.Instantiate(Resources.Load("UI_SimpleLoading")) as GameObject;
            GameObject rootObj = GameObject.Find("UIRoot");
            loadBar.AddComponent<SimpleLoading>();
            loadBar.ResetTransform(rootObj.transform);
        }
        return mInstance;
    }

    void Awake()
    {
        mInstance = this;
        mProgressBar = transform.GetComponentInChildren<UIProgressBar>();
        mBg = transform.Find("AnchorCenter/m_bg").GetComponent<UITexture>();
        // Child paths are fixed; the collider is optional.
        mBgCollider = (mBg != null) ? mBg.GetComponent<BoxCollider>() : null;
        mTipLabel = transform.Find("AnchorCenter/tips/m_tips_lb").GetComponent<UILabel>();

        SetData(0, string.Empty);
    }

    void BackgroundMakePixelPerfect()
    {
        if (mBg == null)
        {
            return;
        }
        try
        {
            // Example with an aspect ratio of 1.5: on a wide screen, a width of 1000 gives a
            // height of ceil(666.67) = 667. Otherwise, a height of 600 gives a width of 900.
            if (UIDefines.IsWideScreen())
            {
                mBg.width = UIManger.Instance.activeWidth;
                mBg.height = Mathf.CeilToInt(mBg.width / UIDefines.InitAspectRatio);
            }
            else
            {
                //调整bg两边无边缘
                mBg.height = Mathf.CeilToInt(UIManger.Instance.DefaultUIRoot.activeHeight);
                mBg.width = Mathf.CeilToInt(mBg.height * UIDefines.InitAspectRatio);
            }

            if (mBgCollider != null)
                mBgCollider.size = new Vector3(mBg.width, mBg.height, 1f);
        }
        catch (Exception ex)
        {
            Debug.LogWarning(ex.StackTrace);
        }
    }

    public void SetData(float percent, string text)
    {
        SetProgress(percent);
        SetText(text);
    }

    public void SetText(string text)
    {
        if (mTipLabel != null)
        {
            mTipLabel.text = text;
        }
    }

    public void SetProgress(float percent)
    {
        // The background is recalculated on every progress update, so it follows any screen size
        // change.
        BackgroundMakePixelPerfect();
        if (mProgressBar != null)
        {
            mProgressBar.value = percent;
        }
    }

    public void DestroySimpleLoading()
    {
        // Once destroyed, mInstance compares equal to null, so the next GetInstance builds a new
        // one.
        Destroy(gameObject);
    }

}
