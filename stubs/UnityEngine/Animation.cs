// Stand-in for UnityEngine's Animation, Animator and clips: nothing is sampled; play state, clip lengths and settings are kept and reported back.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps animation play state without sampling anything: Animation advances each playing
    /// state's time by the frame's delta and stops it at its clip's length, while Animator only
    /// records the last state hash it was told to play.
    /// </summary>
    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
    }

    public enum AnimationCullingType
    {
        AlwaysAnimate = 0,
    }

    // Clips are not sampled, so their events never fire. The length comes from the clip's file.
    public class AnimationClip : Object
    {
        internal float length;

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
        internal float time;

        public string name { get; set; }
        public float speed { get; set; } = 1f;
    }

    // A state plays until Stop, or, unless wrapMode is Loop, until its clip's length has passed.
    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();

        // The serialized clip list, which a view sets: each clip becomes a state named after it.
        AnimationClip[] clips
        {
            set
            {
                foreach (AnimationClip c in value)
                {
                    AddClip(c, c.name);
                }
            }
        }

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
            // The states it stops are rewound, as Stop does; s itself plays on from where it is.
            foreach (AnimationState other in m_States)
            {
                if (other != s)
                {
                    other.playing = false;
                    other.time = 0f;
                }
            }
            s.playing = true;
            return true;
        }

        // Stop rewinds, as the engine's does.
        public void Stop()
        {
            foreach (AnimationState s in m_States)
            {
                s.playing = false;
                s.time = 0f;
            }
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null)
            {
                s.playing = false;
                s.time = 0f;
            }
        }

        internal override void EngineUpdate()
        {
            foreach (AnimationState s in m_States)
            {
                if (s.playing && wrapMode != WrapMode.Loop)
                {
                    s.time += Time.deltaTime * s.speed;
                    if (s.time >= s.clip.length)
                    {
                        s.playing = false;
                        s.time = 0f;
                    }
                }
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

        /// <summary>
        /// layerIndex is ignored here; every layer reports the last hash given to Play.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(m_State);
        }

        public void Play(int stateNameHash)
        {
            m_State = stateNameHash;
        }

        /// <summary>
        /// layer and normalizedTime are ignored here, unlike Unity, which starts the state on that
        /// layer at that point.
        /// </summary>
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            m_State = stateNameHash;
        }

        public void StopPlayback()
        {
        }
    }
}
