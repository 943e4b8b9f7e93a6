using System.Collections.Generic;
using UnityEngine;

namespace AnimationSysytem
{
    /// <summary>
    /// An animation state of a battle actor (accessType names it): a sequence of clips played one
    /// after another on the body or turret Animation, and the states that may follow it
    /// (accessStates). With mode Loop the sequence starts over after its last clip; otherwise the
    /// state ends there (IsEnd).
    /// </summary>
    public class BattleActorAnimationState
    {
        public List<UnitAnimationClip> animationClips = new List<UnitAnimationClip>();
        public List<BattleActorAnimationState> accessStates = new List<BattleActorAnimationState>();
        public ActorAnimationType accessType = ActorAnimationType.IDLE;
        public int currentClipIndex = 0;
        public WrapMode mode = WrapMode.Once;

        private Animation m_animation = null;
        private Animation m_paoTaAnimation = null;
        private bool m_isPlaying = false;
        private int m_playingIndex = -1;
        private float m_clipTime = 0.0f;

        public BattleActorAnimationState()
        {
        }

        public BattleActorAnimationState(Animation animation, Animation paoTaAnimation, ActorAnimationType type)
        {
            m_animation = animation;
            m_paoTaAnimation = paoTaAnimation;
            accessType = type;
        }

        /// <summary>
        /// Sets the body and turret Animations the clips play on.
        /// </summary>
        internal void SetAnimation(Animation animation, Animation paoTaAnimation)
        {
            m_animation = animation;
            m_paoTaAnimation = paoTaAnimation;
        }

        /// <summary>
        /// Fills in only the Animations this state does not have yet (a state made with New()).
        /// </summary>
        internal void BindAnimation(Animation animation, Animation paoTaAnimation)
        {
            if (m_animation == null)
            {
                m_animation = animation;
            }
            if (m_paoTaAnimation == null)
            {
                m_paoTaAnimation = paoTaAnimation;
            }
        }

        public void AddClip(string clipName, bool isPaoTa, float duration)
        {
            animationClips.Add(new UnitAnimationClip(clipName, isPaoTa, duration));
        }

        public void AddAccessState(BattleActorAnimationState state)
        {
            accessStates.Add(state);
        }

        /// <summary>
        /// Plays the clips from the first.
        /// </summary>
        public void Play(WrapMode mode)
        {
            this.mode = mode;
            currentClipIndex = 0;
            m_isPlaying = animationClips.Count > 0;
            if (m_isPlaying)
            {
                PlayClip(0);
            }
        }

        /// <summary>
        /// Plays the state of that type that may follow this one and returns it; null, and nothing
        /// played, when no such state follows this one.
        /// </summary>
        public BattleActorAnimationState Play(ActorAnimationType type, WrapMode mode)
        {
            BattleActorAnimationState state = accessStates.Find(s => s.accessType == type);
            if (state != null)
            {
                state.BindAnimation(m_animation, m_paoTaAnimation);
                state.Play(mode);
            }
            return state;
        }

        /// <summary>
        /// Moves to the next clip when the current one has lasted its duration. A currentClipIndex
        /// changed from outside starts that clip; one out of range ends the state.
        /// </summary>
        public void Update()
        {
            if (!m_isPlaying)
            {
                return;
            }
            if (currentClipIndex < 0 || currentClipIndex >= animationClips.Count)
            {
                currentClipIndex = animationClips.Count;
                m_isPlaying = false;
                return;
            }
            if (currentClipIndex != m_playingIndex)
            {
                PlayClip(currentClipIndex);
                return;
            }

            UnitAnimationClip clip = animationClips[currentClipIndex];
            if (clip.duration <= 0.0f)
            {
                return;
            }
            m_clipTime += Time.deltaTime;
            if (m_clipTime < clip.duration)
            {
                return;
            }

            int next = currentClipIndex + 1;
            if (next >= animationClips.Count)
            {
                if (mode != WrapMode.Loop)
                {
                    currentClipIndex = animationClips.Count;
                    m_isPlaying = false;
                    return;
                }
                next = 0;
            }
            PlayClip(next);
        }

        /// <summary>
        /// Back to the first clip, not playing.
        /// </summary>
        public void Reset()
        {
            m_isPlaying = false;
            m_playingIndex = -1;
            m_clipTime = 0.0f;
            currentClipIndex = 0;
        }

        /// <summary>
        /// True once the last clip has finished (always true for a state without clips).
        /// </summary>
        public bool IsEnd()
        {
            return currentClipIndex >= animationClips.Count;
        }

        private void PlayClip(int index)
        {
            currentClipIndex = index;
            m_playingIndex = index;
            m_clipTime = 0.0f;

            UnitAnimationClip clip = animationClips[index];
            // A unit without a turret has no turret Animation.
            Animation target = clip.isPaoTa ? m_paoTaAnimation : m_animation;
            if (target == null)
            {
                return;
            }
            // A timed clip plays once; a holding clip plays with the state's wrap mode.
            target.wrapMode = clip.duration > 0.0f ? WrapMode.Once : mode;
            target.Play(clip.clipName);
        }
    }
}
