// Stand-in for NGUI's TweenAlpha: tweens the alpha of the widget on its object (or the first one below).
using UnityEngine;

public class TweenAlpha : UITweener
{
    float mFrom = 1f;
    float mTo = 1f;

    protected override void OnUpdate(float factor)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w == null)
        {
            w = GetComponentInChildren<UIWidget>();
        }
        if (w != null)
        {
            w.alpha = mFrom * (1f - factor) + mTo * factor;
        }
    }
}
