/*
 * Holds the playback state every effect shares (speed, loop, pause, duration, scale) and turns
 * property changes into calls to virtual hooks that subclasses fill in. Awake records the starting
 * transform scale, which SetScale later uses as its reference. Restart is defined as Stop followed
 * by Play.
 */
using UnityEngine;

public class EffectFx : MonoBehaviour
{
	private Transform mMyCachedTransform;
	private GameObject mMyCachedGameObject;

	protected bool mIsPaused;
	protected bool mIsIgnorePause;
	protected string mAssetPath;
	protected bool mIsLoop;

    protected float mDuration = 1f;
	protected float mSpeed = 1f;
	protected float mParticleScale = 1f;
    protected float mParticlePrevScale;

    /// <summary>
    /// After SetScale this is a ratio to the Awake lossy scale; in Awake it is set to the raw lossy
    /// scale magnitude.
    /// </summary>
    protected float mTransScaleMagnitude = 1f;
    protected Vector3 mDefaultLocalScale = Vector3.one;
    protected float mDefaultScaleMagnitude = 1f;

    #region Property
    public Transform myCachedTransform
    {
        get
        {
            // Unity's overloaded equality makes this true once the component is destroyed, so the
            // getter returns null instead of touching a dead object.
            if (null == this) return null;

            if (null == mMyCachedTransform)
            {
                mMyCachedTransform = transform;
            }

            return mMyCachedTransform;
        }
    }

    public GameObject myCachedGameObject
    {
        get
        {
            if (null == this) return null;

            if (null == mMyCachedGameObject)
            {
                mMyCachedGameObject = gameObject;
            }

            return mMyCachedGameObject;
        }
    }

    public string assetPath
    {
        get
        {
            return mAssetPath;
        }
    }

    public float duration
    {
        get
        {
            return mDuration;
        }
    }

    public float speed
    {
        get
        {
            return mSpeed;
        }
        set
        {
            // ValidSpeed runs only when the value actually changes, so setting the same speed
            // again does nothing.
            if (mSpeed != value)
            {
                mSpeed = value;
                ValidSpeed(value);
            }
        }
    }

    public bool loop
    {
        get
        {
            return mIsLoop;
        }
        set
        {
            if (mIsLoop != value)
            {
                mIsLoop = value;
                SetLoop(mIsLoop);
            }
        }
    }

    // 暂停时，不暂停该特效
    public bool ignorePause
    {
        get
        {
            return mIsIgnorePause;
        }
        set
        {
            // Restart after not ignore pause as this effect was paused.
            if (mIsIgnorePause != value)
            {
                mIsIgnorePause = value;
                // Changing the flag while paused replays the effect from the start through
                // Restart.
                if (mIsPaused)
                {
                    Restart();
                }
            }
        }
    }

    #endregion

    #region MonoBehavior

    protected virtual void Awake()
    {
		mParticlePrevScale = mParticleScale;
        // These captured values are the reference SetScale compares against, so they are taken
        // before any scaling.
        mTransScaleMagnitude = myCachedTransform.lossyScale.magnitude;
        mDefaultLocalScale = myCachedTransform.localScale;
        mDefaultScaleMagnitude = mTransScaleMagnitude;
    }

    protected virtual void Start()
    { }

    protected virtual void Update()
    { }

    #endregion


    #region Basic Functions

    public virtual void Play()
    { }

    public virtual void Stop()
    { }

    public virtual void Pause()
    {
        mIsPaused = true;
    }

    public virtual void Resume()
    {
        mIsPaused = false;
    }

    public virtual void Restart()
    {
        Stop();
		Play();
    }

    protected virtual void SetLoop(bool loop)
    { }

    protected virtual void CalcDuration()
    { }

    protected virtual void ValidSpeed(float speed)
    { }

    #endregion


    #region Scale Helper Function

    public virtual void SetScale(float scale)
    {
		mParticleScale = scale;
		myCachedTransform.localScale = mDefaultLocalScale * scale;
        // With a default local scale of (1,1,1) and an unscaled parent, SetScale(2) gives a lossy
        // magnitude of about 3.464 against a default of about 1.732, so the ratio is 2.
        mTransScaleMagnitude = myCachedTransform.lossyScale.magnitude / mDefaultScaleMagnitude;
    }

    #endregion
}
