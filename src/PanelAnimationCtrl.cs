/*
 * Base for panel show and hide tweens. A subclass's Play starts a UITweener, keeps it in tweener
 * and hooks its finish to OnForwardComplete or OnBackwardComplete, which drop the tweener and run
 * the matching callback. Stop disables any running tweener; Play and Awake do nothing here.
 */
using System;


/// <summary>
/// 普通panel模态化框架
/// 请勿使用这个类处理参数战报类动画的时序工作（请务必抛出逻辑），因为每一类的角色动画的时长是不确定的
/// 如果非要用这个类，可以继承该方法来扩展
/// </summary>
public class PanelAnimationCtrl:LogicComponent
{
    /// <summary>
    /// Play的时候是不是向前的状态，false表示向后 
    /// </summary>
    public bool forward = false;

    /// <summary>
    /// 动画的总时长
    /// </summary>
    public float totalDuration;

    public Action onForwardFinished;

    public Action onBackwardFinished;

    protected UITweener tweener;

    protected virtual void Awake()
    {

    }

    /// <summary>
    /// 前进动画
    /// 正方向为游戏控制的方向，反方向为unity动画曲线的方向(backOut,backIn)
    /// forward为true则表示前进，false则表示后退
    /// </summary>
    public virtual void Play(bool forward)
    {

    }

    /// <summary>
    /// 动画停止(注意：动画做完是需要手动停止的)
    /// </summary>
    public virtual void Stop()
    {
        if (null != tweener)
        {
            tweener.enabled = false;
            tweener = null;
        }
    }

    protected virtual void OnForwardComplete()
    {
        // tweener is cleared before the callback, so a tween started inside the callback is not
        // wiped.
        tweener = null;

        if (onForwardFinished != null)
            onForwardFinished();
    }

    protected virtual void OnBackwardComplete()
    {
        tweener = null;
        if (onBackwardFinished != null)
            onBackwardFinished();
    }
}
