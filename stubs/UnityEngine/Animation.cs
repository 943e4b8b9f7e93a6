// Stand-in for UnityEngine's Animation, Animator and clips: nothing is sampled; play state and settings are kept and reported back.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
    }

    public enum AnimationCullingType
    {
        AlwaysAnimate = 0,
    }

    // Clips are not sampled, so their events never fire.
    public class AnimationClip : Object
    {
        public void AddEvent(AnimationEvent evt)
        {
        }
    }

    public class AnimationEvent
    {
        public string functionName { get; set; } = "";
    }

    [Serializable]
    public class AnimationState
    {
        internal AnimationClip clip;
        internal bool playing;

        public string name { get; set; }
        public float speed { get; set; } = 1f;
    }

    // Play keeps the state playing until Stop (clips have no length here).
    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationCullingType cullingType { get; set; }

        public AnimationState this[string name]
        {
            get { return m_States.Find(s => s.name == name); }
        }

        public IEnumerator GetEnumerator()
        {
            return m_States.ToArray().GetEnumerator();
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            AnimationState s = this[newName];
            if (s == null)
            {
                s = new AnimationState { name = newName };
                m_States.Add(s);
            }
            s.clip = clip;
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s != null ? s.clip : null;
        }

        public bool isPlaying { get { return m_States.Exists(s => s.playing); } }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.playing;
        }

        public bool Play()
        {
            if (IsNull(clip))
            {
                return false;
            }
            AnimationState s = m_States.Find(x => x.clip == clip);
            if (s == null)
            {
                AddClip(clip, clip.name);
                s = this[clip.name];
            }
            return Play(s.name);
        }

        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null)
            {
                return false;
            }
            foreach (AnimationState other in m_States)
            {
                other.playing = false;
            }
            s.playing = true;
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState s in m_States)
            {
                s.playing = false;
            }
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null)
            {
                s.playing = false;
            }
        }
    }

    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(int nameHash)
        {
            this.nameHash = nameHash;
        }

        public int nameHash { get; }
    }

    public class Animator : Behaviour
    {
        int m_State;

        public float speed { get; set; } = 1f;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(m_State);
        }

        public void Play(int stateNameHash)
        {
            m_State = stateNameHash;
        }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            m_State = stateNameHash;
        }

        public void StopPlayback()
        {
        }
    }
}
