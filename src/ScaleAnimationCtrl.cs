/*
 * Pops a panel in and out by scale. Play(true) grows it from 0.8 to 1 along BackOut and then calls
 * OnForwardComplete; Play(false) shrinks it from 1 to 0.8 along BackIn and then calls
 * OnBackwardComplete. Both run for totalDuration, which Awake sets to 0.3 s.
 */
using UnityEngine;



/// <summary>
/// 为普通NGUI界面的缩放动画控制（这里继承自BASE，便于统一处理动画曲线跟时间）
/// </summary>
public class ScaleAnimationCtrl : PanelAnimationCtrl
{
    public PanelAnimationTypeId paneAnimationType = PanelAnimationTypeId.Scale;
    protected Vector3 minScale = new Vector3(0.8f, 0.8f, 0.8f);

    /// <summary>
    /// Curve values weight from against to, so values above 1 overshoot: the 1.2 peak at 0.8 of the
    /// time gives 0.8 + 1.2 × 0.2 = 1.04 before settling at 1.
    /// </summary>
    public static readonly AnimationCurve BackOut = new AnimationCurve(
        new Keyframe(0f, 0f, 0f, 1.5f), // max scale: 120%
        new Keyframe(0.8f, 1.2f, 0f, 0f), // max scale: 20%
        new Keyframe(1f, 1f, -1f, 0f)
    );

    /// <summary>
    /// The early -0.2 dip first moves the scale the other way: 1 + (-0.2) × (0.8 - 1) = 1.04,
    /// before it falls to 0.8.
    /// </summary>
    public static readonly AnimationCurve BackIn = new AnimationCurve(
    new Keyframe(0f, 0f, 0f, -1f),  // min scale: -20%
    new Keyframe(0.2f, -0.2f, 0f, 0f), // min scale: -20%
    new Keyframe(1f, 1f, 1.5f, 0f)   // 120%
    );


    protected override void Awake()
    {
        base.Awake();
        totalDuration = 0.3f;
    }


    public override void Play(bool forward)
    {
        base.Play(forward);
        //正方向：split组件朝为游戏代码控制方向
        if (forward)
        {
            // The start scale is set before Begin and read back into from, so each play starts
            // from a fixed scale whatever the panel's scale was before.
            this.myCachedTransform.localScale = minScale;
            tweener = TweenScale.Begin(myCachedGameObject, totalDuration, Vector3.one);
            ((TweenScale)tweener).from = myCachedTransform.localScale;
            tweener.animationCurve = BackOut;
            tweener.SetOnFinished(new EventDelegate.Callback(this.OnForwardComplete));
        }
        // 反方向：UNITY动画方向控制（这种情况是如果使用LEGACY动画才会) 
        else
        {
            this.myCachedTransform.localScale = Vector3.one;
            tweener = TweenScale.Begin(myCachedGameObject, totalDuration, minScale);
            ((TweenScale)tweener).from = myCachedTransform.localScale;
            tweener.animationCurve = BackIn;
            tweener.SetOnFinished(new EventDelegate.Callback(this.OnBackwardComplete));
        }
    }
}
