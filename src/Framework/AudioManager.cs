using UnityEngine;
using System;
using System.Collections.Generic;

namespace Framework
{
    /// <summary>
    /// Music and sounds for Lua. Music plays on this object's own AudioSource, either one track on
    /// loop (PlayMusic) or the background list (AddBgMusicPath, PlayLoopMusic). Sounds are pooled
    /// AutoDestroySound children of their target, within the pool's per-path and overall limits.
    /// A clip is loaded with Resources.Load from the path Lua gives and kept by that path.
    /// </summary>
    public class AudioManager : MonoBehaviour
    {
        /// <summary>
        /// What AutoDestroySound needs to play one sound. originalPath and limitCount are the keys
        /// the pool counts the sound under.
        /// </summary>
        public class AudioData
        {
            public AudioClip audioClip;
            public float volume;
            public string originalPath;
            public int limitCount;
            public GameObject targetObj;
        }

        class BgMusic
        {
            public string path;
            public int playTimes;
        }

        static AudioManager mInstance = null;

        /// <summary>
        /// Made on first use on a new "AudioManager" object that survives scene loads.
        /// </summary>
        public static AudioManager GetInstance
        {
            get
            {
                if (mInstance == null)
                {
                    GameObject go = new GameObject("AudioManager");
                    DontDestroyOnLoad(go);
                    go.AddComponent<AudioManager>();
                }
                return mInstance;
            }
        }

        Dictionary<string, AudioClip> mClipPool = new Dictionary<string, AudioClip>();
        // The sounds this manager started, with the volume each was asked for.
        Dictionary<AutoDestroySound, float> mSounds = new Dictionary<AutoDestroySound, float>();

        AudioSource mMusicSource;
        string mMusicPath = null;
        float mMusicEndTime = 0f;

        List<BgMusic> mBgMusicList = new List<BgMusic>();
        bool mPlayBgMusicList = false;
        bool mBgMusicRandom = false;
        int mBgMusicIndex = -1;
        int mBgMusicPlayedTimes = 0;
        System.Random mRandom = new System.Random();

        bool mMusicMute = false;
        bool mSoundMute = false;
        Transform mTargetCameraTrans = null;

        void Awake()
        {
            mInstance = this;
            mMusicSource = gameObject.AddComponent<AudioSource>();
        }

        /// <summary>
        /// A track of the background list plays its number of times, then the next one starts.
        /// A track ends after its clip length in real time, since a paused game still plays music.
        /// </summary>
        void Update()
        {
            if (mPlayBgMusicList && mMusicEndTime > 0f && Time.realtimeSinceStartup >= mMusicEndTime)
            {
                mBgMusicPlayedTimes++;
                if (mBgMusicPlayedTimes < mBgMusicList[mBgMusicIndex].playTimes)
                {
                    StartMusic(mBgMusicList[mBgMusicIndex].path, false);
                }
                else
                {
                    PlayNextMusic();
                }
            }
        }

        /// <summary>
        /// Hands the clip to the callback at once; null when there is no clip at that path.
        /// </summary>
        public void PreloadAuido(string path, Action<AudioClip> callback)
        {
            callback(LoadClip(path));
        }

        /// <summary>
        /// Forgets the kept clips; the next play of a path loads it again.
        /// </summary>
        public void ClearClipPool()
        {
            mClipPool.Clear();
        }

        AudioClip LoadClip(string path)
        {
            AudioClip clip;
            if (!mClipPool.TryGetValue(path, out clip) || clip == null)
            {
                clip = Resources.Load<AudioClip>(path);
                mClipPool[path] = clip;
            }
            return clip;
        }

        /// <summary>
        /// Plays one track on loop and leaves the background list. The track already playing is
        /// not restarted.
        /// </summary>
        public void PlayMusic(string path)
        {
            mPlayBgMusicList = false;
            if (path == mMusicPath)
            {
                mMusicSource.loop = true;
                return;
            }
            StartMusic(path, true);
        }

        public void AddBgMusicPath(string path, int playTimes)
        {
            BgMusic music = new BgMusic();
            music.path = path;
            music.playTimes = playTimes;
            mBgMusicList.Add(music);
        }

        public void PlayLoopMusic()
        {
            mBgMusicIndex = -1;
            PlayNextMusic();
        }

        /// <summary>
        /// Moves to the next track of the background list: the following one, round to the first,
        /// or a random other one when random is on.
        /// </summary>
        public void PlayNextMusic()
        {
            if (mBgMusicList.Count == 0)
            {
                return;
            }
            mPlayBgMusicList = true;
            if (mBgMusicRandom && mBgMusicList.Count > 1)
            {
                int next = mRandom.Next(mBgMusicList.Count - 1);
                mBgMusicIndex = (mBgMusicIndex >= 0 && next >= mBgMusicIndex) ? next + 1 : next;
            }
            else
            {
                mBgMusicIndex = (mBgMusicIndex + 1) % mBgMusicList.Count;
            }
            mBgMusicPlayedTimes = 0;
            StartMusic(mBgMusicList[mBgMusicIndex].path, false);
        }

        /// <summary>
        /// Empties the background list; the track playing goes on to its end.
        /// </summary>
        public void ClearLoopBgMusicList()
        {
            mBgMusicList.Clear();
            mBgMusicIndex = -1;
            mPlayBgMusicList = false;
        }

        public void SetBgMusicRandom(bool random)
        {
            mBgMusicRandom = random;
        }

        public void StopMusic()
        {
            mPlayBgMusicList = false;
            mMusicPath = null;
            mMusicSource.Stop();
        }

        /// <summary>
        /// Muted music keeps playing at volume 0, so unmuting goes on where it is.
        /// </summary>
        public void SetMusicMute(bool mute)
        {
            mMusicMute = mute;
            mMusicSource.volume = mute ? 0f : 1f;
        }

        public bool GetMusicMuteStatus()
        {
            return mMusicMute;
        }

        /// <summary>
        /// A path without a clip stops the music.
        /// </summary>
        void StartMusic(string path, bool loop)
        {
            mMusicSource.Stop();
            AudioClip clip = LoadClip(path);
            if (clip == null)
            {
                mMusicPath = null;
                mPlayBgMusicList = false;
                return;
            }
            mMusicPath = path;
            mMusicSource.clip = clip;
            mMusicSource.loop = loop;
            mMusicSource.volume = mMusicMute ? 0f : 1f;
            mMusicSource.Play();
            // A clip of no length never ends, so the list does not race through it.
            mMusicEndTime = clip.length > 0f ? Time.realtimeSinceStartup + clip.length : 0f;
        }

        public AutoDestroySound PlayOneShot(string path, GameObject target)
        {
            return PlaySound(path, 1f, AutoDestroySoundPool.UNLIMITMARK, target, false);
        }

        public AutoDestroySound PlayOneShotWithLimitSoundVolume(string path, float volume, int limitCount, GameObject target)
        {
            return PlaySound(path, volume, limitCount, target, false);
        }

        public void PlayOneShotByPosition(string path, Vector3 position)
        {
            PlayOneShotByPositionWithLimitSoundVolume(path, 1f, AutoDestroySoundPool.UNLIMITMARK, position);
        }

        /// <summary>
        /// The sound is a child of this manager, placed at the world position.
        /// </summary>
        public void PlayOneShotByPositionWithLimitSoundVolume(string path, float volume, int limitCount, Vector3 position)
        {
            AutoDestroySound sound = PlaySound(path, volume, limitCount, gameObject, false);
            if (sound != null)
            {
                sound.transform.position = position;
            }
        }

        /// <summary>
        /// Plays at the camera set with SetTargetCameraTrans, or at this manager when there is
        /// none.
        /// </summary>
        public void PlayOneShotByDefaultPosition(string path)
        {
            PlayOneShot(path, mTargetCameraTrans != null ? mTargetCameraTrans.gameObject : gameObject);
        }

        public AutoDestroySound PlayLoopSound(string path, GameObject target)
        {
            return PlaySound(path, 1f, AutoDestroySoundPool.UNLIMITMARK, target, true);
        }

        public AutoDestroySound PlayLoopSoundWithLimitSoundVolume(string path, float volume, int limitCount, GameObject target)
        {
            return PlaySound(path, volume, limitCount, target, true);
        }

        public void SetTargetCameraTrans(Transform cameraTrans)
        {
            mTargetCameraTrans = cameraTrans;
        }

        /// <summary>
        /// Sets the pool's overall cap on limited sounds playing at once.
        /// </summary>
        public void InitMaxCount(int maxCount)
        {
            AutoDestroySound.InitMaxCount(maxCount);
        }

        public void StopAllSound()
        {
            StopAllOneShotSound();
            StopAllLoopSound();
        }

        public void StopAllOneShotSound()
        {
            StopSounds(false);
        }

        public void StopAllLoopSound()
        {
            StopSounds(true);
        }

        /// <summary>
        /// Muted sounds still play, at volume 0, so a loop is heard again when unmuted.
        /// </summary>
        public void SetSoundMute(bool mute)
        {
            mSoundMute = mute;
            foreach (KeyValuePair<AutoDestroySound, float> pair in Playing())
            {
                pair.Key.GetComponent<AudioSource>().volume = mute ? 0f : pair.Value;
            }
        }

        public bool GetSoundMuteStatus()
        {
            return mSoundMute;
        }

        /// <summary>
        /// Null when there is no clip at the path, or when the pool's limit for the path or
        /// overall is reached. A target that is null means this manager.
        /// </summary>
        AutoDestroySound PlaySound(string path, float volume, int limitCount, GameObject target, bool loop)
        {
            AudioClip clip = LoadClip(path);
            if (clip == null)
            {
                return null;
            }
            AudioData data = new AudioData();
            data.audioClip = clip;
            data.originalPath = path;
            data.volume = mSoundMute ? 0f : volume;
            data.limitCount = limitCount;
            data.targetObj = target != null ? target : gameObject;

            AutoDestroySound sound = AutoDestroySound.AddAutoDestroySound(data);
            if (sound != null)
            {
                sound.SetTargetClip(data, loop);
                mSounds[sound] = volume;
            }
            return sound;
        }

        /// <summary>
        /// The started sounds still out of the pool; the ones given back are forgotten.
        /// </summary>
        List<KeyValuePair<AutoDestroySound, float>> Playing()
        {
            List<KeyValuePair<AutoDestroySound, float>> playing = new List<KeyValuePair<AutoDestroySound, float>>();
            foreach (KeyValuePair<AutoDestroySound, float> pair in mSounds)
            {
                if (pair.Key != null && pair.Key.gameObject.activeSelf)
                {
                    playing.Add(pair);
                }
            }
            mSounds = new Dictionary<AutoDestroySound, float>(playing);
            return playing;
        }

        void StopSounds(bool loop)
        {
            foreach (KeyValuePair<AutoDestroySound, float> pair in Playing())
            {
                if (pair.Key.isLoop == loop)
                {
                    pair.Key.Stop();
                    mSounds.Remove(pair.Key);
                }
            }
        }
    }
}
