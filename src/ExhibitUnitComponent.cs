/*
 * Plays a looping "Stand" animation each time the object is enabled, both on the first Animation
 * found on it or its children and on the Animation of an optional child named "paota".
 */
using UnityEngine;

public class ExhibitUnitComponent : MonoBehaviour 
{
    private Animation mBodyAnimation;
    private Animation mPaoTaAnimation;

	//------------------------------------------------------------------------------------------
	// Use this for initialization
	//------------------------------------------------------------------------------------------
	void Awake () 
    {
        mBodyAnimation = gameObject.GetComponentInChildren<Animation>();

        Transform paota = transform.Find("paota");
        if (paota != null)
        {
            mPaoTaAnimation = paota.GetComponent<Animation>();
        }
	}

    //------------------------------------------------------------------------------------------
    private bool PlayAnimationByAni(string name, bool loop = false, bool stopIfPlaying = true, Animation ani = null)
    {
        if (ani == null)
        {
            return false;
        }

        if (null != ani)
        {
            if (stopIfPlaying && ani.clip != null && ani.clip.name.Equals(name))
                ani.Stop(name);
            ani.wrapMode = loop ? WrapMode.Loop : WrapMode.Once;
            foreach (AnimationState animationState in ani)
            {
                // Matched by substring, and the state found is played. Returns false when the
                // Animation is null or no state name contains the name.
                if (animationState.name.Contains(name))
                {
                    ani.Play(animationState.name);
                    return true;
                }
            }
        }
        return false;
    }

    //------------------------------------------------------------------------------------------
    void OnEnable()
    {
        // Runs on every enable, so reactivating the object restarts the idle loop; when there is
        // no "paota" Animation, that call just returns false.
        PlayAnimationByAni("Stand", true, true, mBodyAnimation);
        PlayAnimationByAni("Stand", true, true, mPaoTaAnimation);
    }
}
