using System;
using UnityEngine;

/// <summary>
/// Slow motion through Time.timeScale: it eases from the current scale down to the slow rate
/// over the fade-in, holds the slow rate for the duration, eases back to 1 over the fade-out and
/// then calls the callback. The times are real seconds, not scaled ones. DefaultPlay uses the
/// m* fields, which Lua may change.
/// </summary>
public class SlowMotionEffect : MonoBehaviour
{
    enum Phase
    {
        None,
        FadeIn,
        Hold,
        FadeOut
    }

    public float mSlowRate = 0.2f;
    public float mDuration = 0.5f;
    public float mFadeIn = 0.1f;
    public float mFadeOut = 0.3f;

    private static SlowMotionEffect s_instance = null;

    private Phase m_phase = Phase.None;
    private float m_slowRate;
    private float m_duration;
    private float m_fadeIn;
    private float m_fadeOut;
    private float m_startScale = 1.0f;
    private float m_phaseTime = 0.0f;
    private float m_lastRealTime = 0.0f;
    private Action m_onFinish = null;

    /// <summary>
    /// The one effect object, made (and kept across level loads) on first use.
    /// </summary>
    public static SlowMotionEffect GetInstance
    {
        get
        {
            if (!s_instance)
            {
                GameObject go = new GameObject("SlowMotionEffect");
                DontDestroyOnLoad(go);
                s_instance = go.AddComponent<SlowMotionEffect>();
            }
            return s_instance;
        }
    }

    public void Play(float slowRate, float duration, float fadeIn, float fadeOut, Action callback)
    {
        m_slowRate = slowRate;
        m_duration = duration;
        m_fadeIn = fadeIn;
        m_fadeOut = fadeOut;
        m_onFinish = callback;
        m_startScale = Time.timeScale;
        m_phase = Phase.FadeIn;
        m_phaseTime = 0.0f;
        m_lastRealTime = Time.realtimeSinceStartup;
        Step(0.0f);
    }

    public void DefaultPlay(Action callback)
    {
        Play(mSlowRate, mDuration, mFadeIn, mFadeOut, callback);
    }

    /// <summary>
    /// Ends the effect where it is: the time scale stays as it is now and the callback is dropped.
    /// </summary>
    public void Stop()
    {
        m_phase = Phase.None;
        m_onFinish = null;
    }

    public void StopAndReseTimeScale()
    {
        Stop();
        Time.timeScale = 1.0f;
    }

    void Update()
    {
        if (m_phase == Phase.None)
        {
            return;
        }
        float now = Time.realtimeSinceStartup;
        Step(now - m_lastRealTime);
        m_lastRealTime = now;
    }

    /// <summary>
    /// Advances by realDelta seconds; a phase of zero length passes at once.
    /// </summary>
    private void Step(float realDelta)
    {
        m_phaseTime += realDelta;

        if (m_phase == Phase.FadeIn)
        {
            if (m_phaseTime < m_fadeIn)
            {
                Time.timeScale = Mathf.Lerp(m_startScale, m_slowRate, m_phaseTime / m_fadeIn);
                return;
            }
            m_phaseTime -= m_fadeIn;
            m_phase = Phase.Hold;
        }

        if (m_phase == Phase.Hold)
        {
            Time.timeScale = m_slowRate;
            if (m_phaseTime < m_duration)
            {
                return;
            }
            m_phaseTime -= m_duration;
            m_phase = Phase.FadeOut;
        }

        if (m_phase == Phase.FadeOut)
        {
            if (m_phaseTime < m_fadeOut)
            {
                Time.timeScale = Mathf.Lerp(m_slowRate, 1.0f, m_phaseTime / m_fadeOut);
                return;
            }
            Time.timeScale = 1.0f;
            m_phase = Phase.None;
            Action callback = m_onFinish;
            m_onFinish = null;
            callback?.Invoke();
        }
    }
}
