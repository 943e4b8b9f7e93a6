// Stand-in for UnityEngine's AudioSource and AudioClip: no sound; settings and the clip's length (from its file) are kept.

namespace UnityEngine
{
    public enum AudioRolloffMode
    {
        Custom = 2,
    }

    public class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);

        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }
}
