// Stand-in for NGUI's SpringPanel: eases a panel towards a position, moving its clip region with it.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public OnFinished onFinished;

    Vector3 mTarget;
    float mStrength = 10f;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPanel>();
        }
        sp.mTarget = pos;
        sp.mStrength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }

    // Each frame covers the fraction 1 - e^(-strength * dt) of the remaining distance; it snaps
    // and finishes once closer than 0.01.
    void Update()
    {
        Transform t = transform;
        Vector3 before = t.localPosition;
        float k = 1f - (float)System.Math.Exp(-mStrength * Time.deltaTime);
        Vector3 after = Vector3.Lerp(before, mTarget, k);
        bool done = (mTarget - after).sqrMagnitude < 0.0001f;
        if (done)
        {
            after = mTarget;
        }
        GetComponent<UIPanel>().MoveBy(after - before);
        if (done)
        {
            enabled = false;
            if (onFinished != null)
            {
                onFinished();
            }
        }
    }
}
