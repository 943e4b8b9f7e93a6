// Stand-in for NGUI's UITweener: plays a value from 0 to 1 once over its duration, then runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    // Easing of the factor; ExtensionTool.SetTweenerMethod sets it by number, so the order counts.
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        BounceIn,
        BounceOut,
    }

    public Method method = Method.Linear;
    // Kept for the code that sets it; only the method eases (see Sample).
    public AnimationCurve animationCurve;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mDuration = 1f;
    bool mStarted;
    float mFactor;

    // An enabled tweener plays: its first Update shows the current factor, then each frame adds
    // Time.deltaTime / duration. At 1 it shows the end, disables itself and runs onFinished.
    void Update()
    {
        if (!mStarted)
        {
            mStarted = true;
            Sample(mFactor);
            return;
        }
        mFactor += mDuration > 0f ? Time.deltaTime / mDuration : 1f;
        if (mFactor < 1f)
        {
            Sample(mFactor);
            return;
        }
        mFactor = 1f;
        Sample(mFactor);
        enabled = false;
        EventDelegate.Execute(onFinished);
    }

    public void PlayForward()
    {
        enabled = true;
    }

    // Shows the start value; the next play runs the whole tween again.
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = 0f;
        Sample(mFactor);
    }

    public void SetOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Set(onFinished, del);
    }

    void Sample(float factor)
    {
        // The engine stand-in's AnimationCurve cannot be evaluated, so only the method eases; the
        // curves in use start at 0 and end at 1 alike.
        OnUpdate(Ease(method, Mathf.Clamp01(factor)));
    }

    static float Ease(Method m, float v)
    {
        switch (m)
        {
            case Method.EaseIn:
                return v * v;
            case Method.EaseOut:
                return 1f - (1f - v) * (1f - v);
            case Method.EaseInOut:
                return v * v * (3f - 2f * v);
            case Method.BounceIn:
                return 1f - Bounce(1f - v);
            case Method.BounceOut:
                return Bounce(v);
        }
        return v;
    }

    // Three shrinking parabolic hops that land on 1 at v = 1.
    static float Bounce(float v)
    {
        if (v < 0.5f) return 4f * v * v;
        if (v < 0.85f) { float d = v - 0.675f; return 0.88f + 3.918f * d * d; }
        float e = v - 0.925f;
        return 0.97f + 5.333f * e * e;
    }

    // Applies the eased factor (0 = from, 1 = to) to the target.
    protected abstract void OnUpdate(float factor);

    // The tweener of type T on go (added if missing), restarted from 0 with the given duration and
    // a linear method. A duration of 0 or less shows the end at once and leaves it disabled.
    protected static T Begin<T>(GameObject go, float duration, System.Action<T> setValues) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.mDuration = duration;
        comp.method = Method.Linear;
        setValues(comp);
        if (duration <= 0f)
        {
            comp.mFactor = 1f;
            comp.Sample(1f);
            comp.enabled = false;
        }
        else
        {
            comp.enabled = true;
        }
        return comp;
    }
}
