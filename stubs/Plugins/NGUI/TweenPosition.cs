// Stand-in for NGUI's TweenPosition: tweens transform.localPosition from one point to another.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor)
    {
        value = from * (1f - factor) + to * factor;
    }

    // Tweens go's position from where it is now to pos over duration seconds.
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        return Begin<TweenPosition>(go, duration, delegate(TweenPosition comp)
        {
            comp.from = comp.value;
            comp.to = pos;
        });
    }
}
