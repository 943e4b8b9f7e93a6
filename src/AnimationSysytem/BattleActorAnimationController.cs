using System.Collections.Generic;
using UnityEngine;

namespace AnimationSysytem
{
    /// <summary>
    /// Animation state machine of a battle actor over its body Animation and turret ("paota")
    /// Animation. Lua builds the states (AddState, then AddClip/AddAccessState on them);
    /// PlayAnimation moves to a state that may follow the current one, or to any state when
    /// forced or when nothing plays yet. Update (once a frame, from BattleUnitActorComponent)
    /// steps the current state's clips.
    /// </summary>
    public class BattleActorAnimationController
    {
        public Animation animation = null;
        public Animation paoTaAnimation = null;
        public ActorAnimationType currentState = ActorAnimationType.IDLE;
        public BattleActorAnimationState currentPlayState = null;
        public List<BattleActorAnimationState> allAnimationState = new List<BattleActorAnimationState>();

        /// <summary>
        /// The state for that ActorAnimationType value, made on the first call.
        /// </summary>
        public BattleActorAnimationState AddState(int key)
        {
            BattleActorAnimationState state = FindState((ActorAnimationType)key);
            if (state == null)
            {
                state = new BattleActorAnimationState(animation, paoTaAnimation, (ActorAnimationType)key);
                allAnimationState.Add(state);
            }
            return state;
        }

        /// <summary>
        /// Nothing plays any more; the states are kept, each back at its first clip.
        /// </summary>
        public void Reset()
        {
            allAnimationState.ForEach(state => state.Reset());
            currentPlayState = null;
            currentState = ActorAnimationType.IDLE;
        }

        public bool IsPlayingAnimation(int key)
        {
            return currentPlayState != null
                && currentPlayState.accessType == (ActorAnimationType)key
                && !currentPlayState.IsEnd();
        }

        /// <summary>
        /// Uses this body Animation from now on, also for the states already made.
        /// </summary>
        public void InitAnimation(Animation bodyAnimation)
        {
            animation = bodyAnimation;
            allAnimationState.ForEach(state => state.SetAnimation(animation, paoTaAnimation));
        }

        public void PlayAnimation(int key, WrapMode mode)
        {
            PlayAnimation((ActorAnimationType)key, mode, false);
        }

        /// <summary>
        /// Without isForce only a state that may follow the current one is played (any state when
        /// nothing plays yet); otherwise the call is ignored.
        /// </summary>
        public void PlayAnimation(ActorAnimationType type, WrapMode mode, bool isForce)
        {
            BattleActorAnimationState next = null;
            if (currentPlayState == null || isForce)
            {
                next = FindState(type);
                if (next != null)
                {
                    next.BindAnimation(animation, paoTaAnimation);
                    next.Play(mode);
                }
            }
            else
            {
                next = currentPlayState.Play(type, mode);
            }

            if (next == null)
            {
                return;
            }
            if (currentPlayState != null && currentPlayState != next)
            {
                currentPlayState.Reset();
            }
            currentPlayState = next;
            currentState = type;
        }

        public void Update()
        {
            if (currentPlayState != null)
            {
                currentPlayState.Update();
            }
        }

        private BattleActorAnimationState FindState(ActorAnimationType type)
        {
            return allAnimationState.Find(state => state.accessType == type);
        }
    }
}
