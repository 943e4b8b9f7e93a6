/*
 * Drives every particle system, trail renderer, legacy Animation and Animator found under an
 * effect object as one unit, on top of the playback, loop, speed and scale hooks of EffectFx.
 * Awake collects the components once, records their starting sizes and trail times, and derives
 * the effect duration from them. Play, Stop, Pause, Resume, Restart and the speed and loop setters
 * then loop over those cached arrays. Sizes are rescaled from the recorded Awake values rather
 * than from the current ones. Any component added under the object after Awake is never touched.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

// 特效播放控制器
public class EffectController : EffectFx
{

    /// <summary>
    /// Filled once by CollectParticles through GetComponentsInChildren, which includes this
    /// object's own components and skips inactive children; the index of each array is what the
    /// parallel size and time lists below line up with.
    /// </summary>
    protected ParticleSystem[] mParticleSystems = null;	//New Shuriken system particle emitter components 
    protected ParticleEmitter[] mParticleEmitters = null;	//Legacy particle emitter components
    protected ParticleAnimator[] mParticleAnimators = null;	//Legacy particle animator components
    protected TrailRenderer[] mTrailRenders = null;

    protected Animation[] mAnimations = null;
    protected Animator[] mAnimators = null;
    /// <summary>
    /// Null means not paused; it holds each Animator's speed from the first Pause until Resume, in
    /// the same order as mAnimators.
    /// </summary>
    private float[] mAnimatorPausedSpeeds = null;

    /// <summary>
    /// One ArrayList per entry of mParticleSystems: index 0 is startSize, and when a
    /// ParticleSystemRenderer exists, index 1 is lengthScale and index 2 velocityScale, all boxed
    /// floats read back with casts in SetScale.
    /// </summary>
    protected List<ArrayList> mParticlesInitialSizes = new List<ArrayList>();
    /// <summary>
    /// Trail widths captured at Awake, same index as mTrailRenders: x startWidth, y endWidth.
    /// </summary>
    protected List<Vector2> mTrailInitSizes = new List<Vector2>();
    /// <summary>
    /// Trail time captured at Awake per mTrailRenders entry; Play and RestartTrailRenders restore
    /// it after it has been changed.
    /// </summary>
    protected List<float> mTrailInitTimes = new List<float>();
    
    // Analyze effect components at startup
    protected override void Awake()
    {
        base.Awake();

        // Must run before CalcDuration, which reads the particle and trail arrays this fills.
        CollectParticles();        
        CalcDuration();
    }

    protected override void Update()
    {
        base.Update();
    }
    
    private void CollectParticles()
    {
        mParticleSystems = GetComponentsInChildren<ParticleSystem>();
        mParticleEmitters = GetComponentsInChildren<ParticleEmitter>();
        mParticleAnimators = GetComponentsInChildren<ParticleAnimator>();
        mTrailRenders = GetComponentsInChildren<TrailRenderer>();
        mAnimations = GetComponentsInChildren<Animation>();
        mAnimators = GetComponentsInChildren<Animator>();

        for (int i = 0; i < mParticleSystems.Length; ++i)
        {
            mParticlesInitialSizes.Add(new ArrayList());
            // Recorded before any scaling so that SetScale can always multiply from the original
            // size instead of compounding on earlier scaling.
            mParticlesInitialSizes[i].Add(mParticleSystems[i].startSize);

            // LengthBillboard Particle
            ParticleSystemRenderer particleRenderer = mParticleSystems[i].GetComponent<ParticleSystemRenderer>();
            // The two renderer values are stored only when a renderer exists, so SetScale must
            // find the same renderer again to read indices 1 and 2.
            if (null != particleRenderer)
            {
                mParticlesInitialSizes[i].Add(particleRenderer.lengthScale);
                mParticlesInitialSizes[i].Add(particleRenderer.velocityScale);
            }
        }

        for (int i = 0; i < mTrailRenders.Length; ++i)
        {
            mTrailInitSizes.Add(new Vector2(mTrailRenders[i].startWidth, mTrailRenders[i].endWidth));
            mTrailInitTimes.Add(mTrailRenders[i].time);
        }
    }

    #region Function Play,Pause,Resume,Restart,LoopCheck,ValidSpeed
    public override void Play()
    {
        for (int i = 0; i < mParticleSystems.Length; i++)
        {
            ParticleSystem system = mParticleSystems[i];
            system.Play();
        }

        for (int i = 0; i < mAnimations.Length; ++i)
        {
            Animation ani = mAnimations[i];
            ani.Play();
        }

        for (int i = 0; i < mAnimators.Length; ++i)
        {
            Animator ator = mAnimators[i];
            AnimatorStateInfo stateInfo = ator.GetCurrentAnimatorStateInfo(0);
            // Replays whatever state layer 0 is in from normalized time 0, and speed 1 undoes the
            // speed 0 that Stop and Pause leave behind.
            ator.Play(stateInfo.nameHash, 0, 0.0f);
            ator.speed = 1.0f;
        }

        for (int i = 0; i < mTrailRenders.Length; ++i)
        {
            // Restores trail length in case it was set to 0 elsewhere, such as by
            // RestartTrailRenders.
            mTrailRenders[i].time = mTrailInitTimes[i];
        }
    }

    public override void Stop()
    {
        for (int i = 0; i < mParticleSystems.Length; i++)
        {
            ParticleSystem system = mParticleSystems[i];
            // Clear runs first so live particles disappear at once instead of fading out after
            // emission stops.
            system.Clear();
            system.Stop();
        }

        for (int i = 0; i < mAnimations.Length; ++i)
        {
            Animation ani = mAnimations[i];
            ani.Stop();
        }

        for (int i = 0; i < mAnimators.Length; ++i)
        {
            Animator ator = mAnimators[i];
            // Animators are frozen by zero speed rather than stopped, which lets Play resume them
            // by restarting their current state.
            ator.speed = 0.0f;
        }
    }

    public void RemoveSmooth()
    {

        for (int i = 0; i < mParticleSystems.Length; i++)
        {
            // The false argument keeps each call to this one system; child systems are in
            // mParticleSystems as well and get their own calls.
            mParticleSystems[i].Clear(false);
            mParticleSystems[i].Stop(false);
        }

        for (int i = 0; i < mAnimations.Length; ++i)
        {
            Animation ani = mAnimations[i];
            ani.Stop();
        }

        for (int i = 0; i < mAnimators.Length; ++i)
        {
            Animator ator = mAnimators[i];
            ator.StopPlayback();
        }

        for (int i = 0; i < mTrailRenders.Length; ++i)
        {
        }
    }

    public override void Pause()
    {
        // An effect marked to ignore pause keeps running while others pause; Resume has no such
        // check.
        if (mIsIgnorePause)
            return;

        PauseParticleSystems();
        PauseLegacySystems();
        PauseTrailRenders();
        PauseAnimations();
    }

    public override void Resume()
    {
        ResumeParticleSystems();
        ResumeLegacySystems();
        ResumeTrailRenders();
        ResumeAnimations();
    }

    public override void Restart()
    {
        for (int i = 0; i < mParticleSystems.Length; i++)
        {
            mParticleSystems[i].Restart();
        }

        for (int i = 0; i < mTrailRenders.Length; i++)
        {
            mTrailRenders[i].Restart(this);
        }

        for (int i = 0; i < mAnimations.Length; ++i)
        {
            mAnimations[i].Restart();
        }

        for (int i = 0; i < mAnimators.Length; ++i)
        {
            mAnimators[i].Restart();
        }
    }

    public bool IsLoop()
    {
        for (int i = 0; i < mParticleSystems.Length; i++)
        {
            // Any single looping system makes the whole effect count as looping; with no particle
            // systems this returns false.
            if (mParticleSystems[i].loop)
                return true;
        }
        return false;
    }

    protected override void SetLoop(bool loop)
    {
        for (int i = 0; i < mParticleSystems.Length; i++)
        {
            mParticleSystems[i].loop = loop;
        }
    }

    protected override void CalcDuration()
    {
        mDuration = 0f;

        // Duration is the latest end time among systems, e.g. delay 0.5 with duration 2 and delay
        // 0 with duration 1.5 give 2.5.
        for (int i = 0; i < mParticleSystems.Length; i++)
        {
            mDuration =
                Mathf.Max(mDuration,
                    mParticleSystems[i].startDelay + mParticleSystems[i].duration);
        }

        // Only when particles give zero, for example when there are none, the longest trail time
        // is used, e.g. trails of 0.3 and 0.8 give 0.8.
        if (mDuration == 0f)
        {
            for (int i = 0; i < mTrailRenders.Length; i++)
            {
                mDuration = Mathf.Max(mDuration, mTrailRenders[i].time);
            }
        }
    }

    protected override void ValidSpeed(float speed)
    {
        for (int i = 0; i < mParticleSystems.Length; i++)
        {
            mParticleSystems[i].playbackSpeed = speed;
        }

        for (int i = 0; i < mAnimations.Length; ++i)
        {
            Animation ani = mAnimations[i];
            string aniName = string.Empty;
            // Only the first AnimationState in the component gets the new speed; the loop breaks
            // after reading its name, and with no states nothing is set.
            foreach (AnimationState state in ani)
            {
                aniName = state.name;
                break;
            }
            if (!string.IsNullOrEmpty(aniName))
            {
                ani[aniName].speed = speed;
            }
        }

        for (int i = 0; i < mAnimators.Length; ++i)
        {
            Animator ator = mAnimators[i];
            ator.speed = speed;
        }

        for (int i = 0; i < mTrailRenders.Length; i++)
        {
        }
    }

    #endregion

    #region Scale Helper Functions

    public override void SetScale(float scale)
    {

        base.SetScale(scale);

        for (int i = 0; i < mParticleSystems.Length; i++)
        {
            if (null != mParticleSystems[i])
            {
                // mTransScaleMagnitude here is the ratio computed by base.SetScale, e.g. 2 after
                // doubling the local scale with an unscaled parent, so a recorded startSize of 0.5
                // becomes 1.0.
                mParticleSystems[i].startSize = ((float)mParticlesInitialSizes[i][0]) * mTransScaleMagnitude;

                // LengthBillboard Particle
                ParticleSystemRenderer particleRenderer = mParticleSystems[i].GetComponent<ParticleSystemRenderer>();
                if (null != particleRenderer)
                {
                    particleRenderer.lengthScale = ((float)mParticlesInitialSizes[i][1]) * mTransScaleMagnitude;
                    particleRenderer.velocityScale = ((float)mParticlesInitialSizes[i][2]) * mTransScaleMagnitude;
                }
            }
        }

        // Trail widths also scale from their Awake values.
        ScaleTrailRenderers(mTransScaleMagnitude);
    }

    #endregion

    #region Helper Functions

    private void PauseParticleSystems()
    {
        for (int i = 0; i < mParticleSystems.Length; i++)
        {
            // Only systems that are playing are paused, so ResumeParticleSystems, which checks
            // isPaused, restarts just those.
            if (mParticleSystems[i].isPlaying)
            {
                mParticleSystems[i].Pause(false);
            }
        }
    }

    private void ResumeParticleSystems()
    {
        for (int i = 0; i < mParticleSystems.Length; i++)
        {
            if (mParticleSystems[i].isPaused)
            {
                mParticleSystems[i].Play(false);
            }
        }
    }

    private void PauseLegacySystems()
    {
        for (int i = 0; i < mParticleEmitters.Length; i++)
        {
        }

        for (int i = 0; i < mParticleAnimators.Length; i++)
        {
        }
    }

    private void ResumeLegacySystems()
    {
        for (int i = 0; i < mParticleEmitters.Length; i++)
        {
        }

        for (int i = 0; i < mParticleAnimators.Length; i++)
        {
        }
    }

    private void PauseTrailRenders()
    {
        for (int i = 0; i < mTrailRenders.Length; i++)
        {
            // Trails are hidden by disabling the renderer; ResumeTrailRenders turns it back on.
            mTrailRenders[i].enabled = false;
        }
    }

    private void ResumeTrailRenders()
    {
        for (int i = 0; i < mTrailRenders.Length; i++)
        {
            mTrailRenders[i].enabled = true;
        }

    }

    private void PauseAnimations()
    {
        for (int i = 0; i < mAnimations.Length; ++i)
        {
            Animation ani = mAnimations[i];
            ani.Stop();
        }

        // Speeds are captured only on the first Pause, so a second Pause before Resume does not
        // overwrite the saved speeds with the 0 already set.
        if (null == mAnimatorPausedSpeeds)
        {
            mAnimatorPausedSpeeds = new float[mAnimators.Length];
            for (int i = 0; i < mAnimators.Length; ++i)
            {
                Animator ator = mAnimators[i];
                mAnimatorPausedSpeeds[i] = ator.speed;
                ator.speed = 0.0f;
            }
        }
    }

    private void ResumeAnimations()
    {
        for (int i = 0; i < mAnimations.Length; ++i)
        {
            Animation ani = mAnimations[i];
            ani.Play();
        }

        for (int i = 0; i < mAnimators.Length; ++i)
        {
            Animator ator = mAnimators[i];
            // When Resume comes without an earlier Pause, the saved array is null and the current
            // speed is kept.
            if (null != mAnimatorPausedSpeeds)
                ator.speed = mAnimatorPausedSpeeds[i];
            AnimatorStateInfo stateInfo = ator.GetCurrentAnimatorStateInfo(0);
            ator.Play(stateInfo.nameHash);
        }
        // Cleared so the next Pause records fresh speeds.
        mAnimatorPausedSpeeds = null;
    }

    /// <summary>
    /// Sets every trail time to 0 for one frame and then restores the Awake times, giving the
    /// trails one frame at zero length before they draw again; it only works when run as a
    /// coroutine.
    /// </summary>
    private IEnumerator RestartTrailRenders()
    {
        for (int i = 0; i < mTrailRenders.Length; ++i)
        {
            mTrailRenders[i].time = 0;
        }

        yield return null;

        for (int i = 0; i < mTrailRenders.Length; ++i)
        {
            mTrailRenders[i].time = mTrailInitTimes[i];
        }
    }

    /// <summary>
    /// Multiplies the current values, so repeated calls compound: a factor of 2 applied twice gives
    /// 4 times the original.
    /// </summary>
    private void ScaleShurikenSystems(float scaleFactor)
    {
        //Scale Shuriken particles
        for (int i = 0; i < mParticleSystems.Length; i++)
        {
            ParticleSystem system = mParticleSystems[i];
            system.startSpeed *= scaleFactor;
            system.startSize *= scaleFactor;
            system.gravityModifier *= scaleFactor;
        }
    }

    private void ScaleLegacySystems(float scaleFactor)
    {
        //Scale Legacy particle emitters
        for (int i = 0; i < mParticleEmitters.Length; i++)
        {
            ParticleEmitter emitter = mParticleEmitters[i];
            emitter.minSize *= scaleFactor;
            emitter.maxSize *= scaleFactor;
            emitter.worldVelocity *= scaleFactor;
            emitter.localVelocity *= scaleFactor;
            emitter.rndVelocity *= scaleFactor;
        }

        //Scale Legacy particle animators
        for (int i = 0; i < mParticleAnimators.Length; i++)
        {
            ParticleAnimator animator = mParticleAnimators[i];
            animator.force *= scaleFactor;
            animator.rndForce *= scaleFactor;
        }
    }

    private void ScaleTrailRenderers(float scaleFactor)
    {
        //Scale TrailRenderers
        for (int i = 0; i < mTrailRenders.Length; i++)
        {
            mTrailRenders[i].startWidth = mTrailInitSizes[i].x * scaleFactor;
            mTrailRenders[i].endWidth = mTrailInitSizes[i].y * scaleFactor;
        }
    }

    /// <summary>
    /// Clears live particles, then multiplies speed, size and gravity in place; like
    /// ScaleShurikenSystems this compounds on earlier calls and is not restored by SetScale, which
    /// only resets startSize.
    /// </summary>
    public void SetParticleSystemScale(float scale)
    {
        for (int i = 0; i < mParticleSystems.Length; i++)
        {
            mParticleSystems[i].Clear();
            mParticleSystems[i].startSpeed *= scale;
            mParticleSystems[i].startSize *= scale;
            mParticleSystems[i].gravityModifier *= scale;
        }
    }

    #endregion
}
