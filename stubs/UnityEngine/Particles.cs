// Stand-in for UnityEngine's ParticleSystem and the legacy ParticleEmitter/ParticleAnimator: no particles; play state and settings are kept.

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool m_Playing, m_Paused;

        /// <summary>
        /// Fixed at 5 whatever the settings; Unity reports the system's configured duration.
        /// </summary>
        public float duration { get { return 5f; } }
        public bool enableEmission { get; set; } = true;
        public float gravityModifier { get; set; }
        public bool loop { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public float startDelay { get; }
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public bool isPlaying { get { return m_Playing; } }
        public bool isPaused { get { return m_Paused; } }

        ParticleSystem[] Targets(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem p in Targets(withChildren))
            {
                p.m_Playing = true;
                p.m_Paused = false;
            }
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem p in Targets(withChildren))
            {
                p.m_Playing = false;
                p.m_Paused = false;
            }
        }

        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem p in Targets(withChildren))
            {
                if (p.m_Playing)
                {
                    p.m_Playing = false;
                    p.m_Paused = true;
                }
            }
        }

        public void Clear()
        {
        }

        public void Clear(bool withChildren)
        {
        }

        public void Simulate(float t)
        {
            Simulate(t, true, true);
        }

        // Leaves the systems paused at that time, as Unity does.
        public void Simulate(float t, bool withChildren, bool restart)
        {
            // The time and restart arguments are ignored, since there are no particles to advance;
            // only the paused state is set.
            foreach (ParticleSystem p in Targets(withChildren))
            {
                p.m_Playing = false;
                p.m_Paused = true;
            }
        }
    }

    public class ParticleEmitter : Component
    {
        public Vector3 localVelocity { get; set; }
        public Vector3 worldVelocity { get; set; }
        public Vector3 rndVelocity { get; set; }
        public float minSize { get; set; } = 0.1f;
        public float maxSize { get; set; } = 0.1f;
    }

    public class ParticleAnimator : Component
    {
        public Vector3 force { get; set; }
        public Vector3 rndForce { get; set; }
    }
}
