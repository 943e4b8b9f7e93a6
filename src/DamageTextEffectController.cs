/*
 * Shows a floating damage number. PlayText places it, sets the label text, restarts the position,
 * scale and alpha tweens found under it, and calls the caller's callback once when the position
 * tween finishes. Awake must have run first, since PlayText uses the components it caches.
 */
using UnityEngine;
using System;

public class DamageTextEffectController : MonoBehaviour 
{
    private Action<object> finishAction = null;
    private object actionParam = null;
    private TweenPosition tweenPos = null;
    private TweenScale tweenScale = null;
    private TweenAlpha tweenAlpha = null;
    private Transform cachedTransform = null;


    /// <summary>
    /// Protected so that subclasses can format the text their own way.
    /// </summary>
    protected UILabel textLabel = null;

    protected void InitComponent()
    {
        cachedTransform = transform;
        tweenPos = cachedTransform.GetComponentInChildren<TweenPosition>();
        tweenScale = cachedTransform.GetComponentInChildren<TweenScale>();
        tweenAlpha = cachedTransform.GetComponentInChildren<TweenAlpha>();
    }

	void Awake () 
    {
        InitComponent();
        textLabel = cachedTransform.GetComponentInChildren<UILabel>();
    }

    /// <summary>
    /// Zero shows "Miss", positive values show their digits, and negative values show "+" with the
    /// absolute value, for example -35 becomes "+35".
    /// </summary>
    protected virtual void ShowFormatString(int damageValue)
    {
        string realText = null;
        if (damageValue == 0) realText = "Miss";
        else if (damageValue > 0) realText = damageValue.ToString();
        else if (damageValue < 0) realText = "+" + (-damageValue);

        if (textLabel != null)
        {
            textLabel.text = realText;
        }
    }

    /// <summary>
    /// The callback and its parameter are cleared after the call, so a later finish event does
    /// nothing until PlayText sets new ones.
    /// </summary>
    private void OnTweenPosFinish()
    {
        if(finishAction != null)
        {
            finishAction(actionParam);
            finishAction = null;
            actionParam = null;
        }
    }
	
    //  pos_x, pos_y, pos_z 飘字位置
    //	damageValue	伤害数值
    //  param 额外参数
    //  finishAciton 回调函数
	public void PlayText(float pos_x, float pos_y, float pos_z, int damageVale, object param, Action<object> finishAction)
	{
        cachedTransform.position = new Vector3(pos_x, pos_y, pos_z);

        ShowFormatString(damageVale);

        // These replace any pending callback, so a callback from an earlier play that has not
        // finished yet will never fire.
        this.actionParam = param;
        this.finishAction = finishAction;

        tweenPos.ResetToBeginning();
        tweenScale.ResetToBeginning();
        tweenAlpha.ResetToBeginning();
        tweenPos.PlayForward();
        tweenScale.PlayForward();
        tweenAlpha.PlayForward();

        // The third argument true adds a one-shot delegate that removes itself after firing, so
        // replaying does not stack handlers.
        EventDelegate.Add(tweenPos.onFinished, OnTweenPosFinish, true);
	}
}
