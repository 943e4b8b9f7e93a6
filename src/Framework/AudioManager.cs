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
            public float volume = 1f;
            public string originalPath;
            public int limitCount = AutoDestroySoundPool.UNLIMITMARK;
            public GameObject targetObj;
        }

        /// <summary>
        /// A sound this manager started. endTime is when a one-shot gives itself back to the pool;
        /// a loop has none.
        /// </summary>
        class SoundRecord
        {
            public GameObject targetObj;
            public float volume;
            public bool loop;
            public float endTime = float.MaxValue;
        }

        class BgMusic
        {
            public string path;
            public int playTimes;
        }

        const float MUSIC_VOLUME = 1f;
        const float DEFAULT_SOUND_VOLUME = 1f;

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
                    mInstance = go.AddComponent<AudioManager>();
                    DontDestroyOnLoad(go);
                }
                return mInstance;
            }
        }

        Dictionary<string, AudioClip> mClipPool = new Dictionary<string, AudioClip>();
        Dictionary<AutoDestroySound, SoundRecord> mSounds = new Dictionary<AutoDestroySound, SoundRecord>();

        AudioSource mMusicSource = null;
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
        }

        AudioSource MusicSource
        {
            get
            {
                if (mMusicSource == null)
                {
                    mMusicSource = gameObject.AddComponent<AudioSource>();
                    mMusicSource.loop = true;
                    mMusicSource.volume = mMusicMute ? 0f : MUSIC_VOLUME;
                }
                return mMusicSource;
            }
        }

        /// <summary>
        /// A track of the background list plays its number of times, then the next one starts.
        /// A track ends after its clip length in real time, since a paused game still plays music.
        /// </summary>
        void Update()
        {
            if (mPlayBgMusicList && mMusicPath != null && mMusicEndTime > 0f && Time.realtimeSinceStartup >= mMusicEndTime)
            {
                mBgMusicPlayedTimes++;
                if (mBgMusicIndex >= 0 && mBgMusicIndex < mBgMusicList.Count && mBgMusicPlayedTimes < mBgMusicList[mBgMusicIndex].playTimes)
                {
                    StartMusic(mBgMusicList[mBgMusicIndex].path, false);
                }
                else
                {
                    PlayNextMusic();
                }
            }
        }

        #region clips

        /// <summary>
        /// Loads the clip, or takes the kept one, and hands it to the callback at once; null when
        /// there is no clip at that path.
        /// </summary>
        public void PreloadAuido(string path, Action<AudioClip> callback)
        {
            AudioClip clip = LoadClip(path);
            if (callback != null)
            {
                callback(clip);
            }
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
            if (string.IsNullOrEmpty(path))
            {
                LogUtil.LogError("audio path is empty");
                return null;
            }
            AudioClip clip;
            if (mClipPool.TryGetValue(path, out clip) && clip != null)
            {
                return clip;
            }
            clip = Resources.Load<AudioClip>(path);
            if (clip == null)
            {
                LogUtil.LogError("no audio clip at " + path);
                return null;
            }
            mClipPool[path] = clip;
            return clip;
        }

        #endregion

        #region music

        /// <summary>
        /// Plays one track on loop and leaves the background list. The track already playing is
        /// not restarted.
        /// </summary>
        public void PlayMusic(string path)
        {
            mPlayBgMusicList = false;
            if (path == mMusicPath && path != null)
            {
                MusicSource.loop = true;
                return;
            }
            StartMusic(path, true);
        }

        public void AddBgMusicPath(string path, int playTimes)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            BgMusic music = new BgMusic();
            music.path = path;
            music.playTimes = Math.Max(1, playTimes);
            mBgMusicList.Add(music);
        }

        /// <summary>
        /// Plays the background list from its first track, or from a random one when random is
        /// on.
        /// </summary>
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
            MusicSource.Stop();
        }

        /// <summary>
        /// Muted music keeps playing at volume 0, so unmuting goes on where it is.
        /// </summary>
        public void SetMusicMute(bool mute)
        {
            mMusicMute = mute;
            MusicSource.volume = mute ? 0f : MUSIC_VOLUME;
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
            AudioSource source = MusicSource;
            source.Stop();
            AudioClip clip = LoadClip(path);
            if (clip == null)
            {
                mMusicPath = null;
                mPlayBgMusicList = false;
                return;
            }
            mMusicPath = path;
            source.clip = clip;
            source.loop = loop;
            source.volume = mMusicMute ? 0f : MUSIC_VOLUME;
            source.Play();
            // A clip of no length never ends, so the list does not race through it.
            mMusicEndTime = clip.length > 0f ? Time.realtimeSinceStartup + clip.length : 0f;
        }

        #endregion

        #region sounds

        public AutoDestroySound PlayOneShot(string path, GameObject target)
        {
            return PlaySound(path, DEFAULT_SOUND_VOLUME, AutoDestroySoundPool.UNLIMITMARK, target, false);
        }

        public AutoDestroySound PlayOneShotWithLimitSoundVolume(string path, float volume, int limitCount, GameObject target)
        {
            return PlaySound(path, volume, limitCount, target, false);
        }

        public void PlayOneShotByPosition(string path, Vector3 position)
        {
            PlayOneShotByPositionWithLimitSoundVolume(path, DEFAULT_SOUND_VOLUME, AutoDestroySoundPool.UNLIMITMARK, position);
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
            GameObject target = mTargetCameraTrans != null ? mTargetCameraTrans.gameObject : gameObject;
            PlaySound(path, DEFAULT_SOUND_VOLUME, AutoDestroySoundPool.UNLIMITMARK, target, false);
        }

        public AutoDestroySound PlayLoopSound(string path, GameObject target)
        {
            return PlaySound(path, DEFAULT_SOUND_VOLUME, AutoDestroySoundPool.UNLIMITMARK, target, true);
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
            PruneSounds();
            foreach (KeyValuePair<AutoDestroySound, SoundRecord> pair in mSounds)
            {
                if (!IsHeld(pair.Key, pair.Value))
                {
                    continue;
                }
                AudioSource source = pair.Key.GetComponent<AudioSource>();
                if (source != null)
                {
                    source.volume = mute ? 0f : pair.Value.volume;
                }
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
            PruneSounds();

            AudioData data = new AudioData();
            data.audioClip = clip;
            data.originalPath = path;
            data.volume = mSoundMute ? 0f : volume;
            data.limitCount = limitCount;
            data.targetObj = target != null ? target : gameObject;

            AutoDestroySound sound = AutoDestroySound.AddAutoDestroySound(data);
            if (sound == null)
            {
                return null;
            }
            sound.SetTargetClip(data, loop);

            SoundRecord record = new SoundRecord();
            record.targetObj = data.targetObj;
            record.volume = volume;
            record.loop = loop;
            if (!loop)
            {
                record.endTime = Time.time + clip.length + 0.5f;
            }
            mSounds[sound] = record;
            return sound;
        }

        /// <summary>
        /// Stops the sounds of one kind that are still playing for this manager.
        /// </summary>
        void StopSounds(bool loop)
        {
            PruneSounds();
            List<AutoDestroySound> stopped = new List<AutoDestroySound>();
            foreach (KeyValuePair<AutoDestroySound, SoundRecord> pair in mSounds)
            {
                if (pair.Value.loop == loop)
                {
                    stopped.Add(pair.Key);
                }
            }
            for (int i = 0; i < stopped.Count; i++)
            {
                AutoDestroySound sound = stopped[i];
                bool held = IsHeld(sound, mSounds[sound]);
                mSounds.Remove(sound);
                if (held)
                {
                    sound.Stop();
                }
            }
        }

        /// <summary>
        /// Drops destroyed sounds and one-shots past their end, which are back in the pool.
        /// </summary>
        void PruneSounds()
        {
            List<AutoDestroySound> finished = null;
            foreach (KeyValuePair<AutoDestroySound, SoundRecord> pair in mSounds)
            {
                if (pair.Key == null || pair.Value.endTime <= Time.time)
                {
                    if (finished == null)
                    {
                        finished = new List<AutoDestroySound>();
                    }
                    finished.Add(pair.Key);
                }
            }
            if (finished != null)
            {
                for (int i = 0; i < finished.Count; i++)
                {
                    mSounds.Remove(finished[i]);
                }
            }
        }

        /// <summary>
        /// True while the pooled object still plays for this record: alive, active and under its
        /// target. A sound stopped through its own handle has gone back to the pool.
        /// </summary>
        static bool IsHeld(AutoDestroySound sound, SoundRecord record)
        {
            return sound != null && sound.gameObject.activeSelf && record.targetObj != null
                && sound.transform.parent == record.targetObj.transform;
        }

        #endregion
    }
}
