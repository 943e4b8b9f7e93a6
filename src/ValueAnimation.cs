using UnityEngine;

/// <summary>
/// Runs a value animation over m_duration seconds: after BeginValueAnimation, each frame calls
/// UpdatePercent with the part still left, from near 1 down to exactly 0 on the last frame.
/// The first call comes on the next Update, so a subclass may set its start value right after
/// BeginValueAnimation.
/// </summary>
public class ValueAnimation : MonoBehaviour
{
    public float m_duration = 1.0f;

    private float m_leftTime = 0.0f;
    private bool m_isRunning = false;

    public void BeginValueAnimation()
    {
        m_leftTime = m_duration;
        m_isRunning = true;
    }

    protected virtual void UpdatePercent(float leftPercent)
    {
    }

    // Protected so the frame loop finds it through subclasses such as LabelValueAnimation.
    protected void Update()
    {
        if (!m_isRunning)
        {
            return;
        }

        m_leftTime -= Time.deltaTime;
        if (m_leftTime <= 0.0f)
        {
            m_isRunning = false;
            UpdatePercent(0.0f);
            return;
        }

        UpdatePercent(m_leftTime / m_duration);
    }
}
