// Stand-in for NGUI's TweenScale: tweens transform.localScale from one scale to another.
using UnityEngine;

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = from * (1f - factor) + to * factor;
    }

    // Tweens go's scale from what it is now to scale over duration seconds.
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        return Begin<TweenScale>(go, duration, delegate(TweenScale comp)
        {
            comp.from = comp.transform.localScale;
            comp.to = scale;
        });
    }
}
