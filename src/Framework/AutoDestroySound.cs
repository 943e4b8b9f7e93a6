/*
 * A pooled GameObject component that plays one clip and hands itself back to AutoDestroySoundPool
 * when done. AddAutoDestroySound takes an object from the pool, or gets null when the sound's
 * limits are reached, then parents it to the target and records the path and limit. SetTargetClip
 * plays the clip and, unless it loops, schedules the release. Stop, StopLoop and OnDestroy all end
 * in DestroyAutoDestroySound, which stops playback and passes the object to the pool's
 * RemoveGameObject so its counters drop.
 */
namespace Framework
{
    using UnityEngine;
    using System.Collections;

    public class AutoDestroySound : MonoBehaviour {
        AudioSource aSource;
        int m_limitCount = AutoDestroySoundPool.UNLIMITMARK;
        string m_audioPath = string.Empty;
        public bool isLoop { get; private set; } 

        protected void OnDestroy() {
            DestroyObj();
        }

        /// <summary>
        /// The AudioSource is added on first play and reused each time the pooled object is handed
        /// out again. It uses a custom rolloff with an 80-unit maximum distance.
        /// </summary>
        void InitAudioSource() {
            aSource = gameObject.AddComponent<AudioSource>();
            aSource.maxDistance = 80f;
            aSource.rolloffMode = AudioRolloffMode.Custom;
        }
        public void initAudioData(int maxCount, string path) {
            m_limitCount = maxCount;
            m_audioPath = path;
        }
        public int GetLimitCount() {
            return m_limitCount;
        }
        public string GetAudioPath() {
            return m_audioPath;
        }

        public void SetTargetClip(AudioManager.AudioData audioData, bool loop)  {
            isLoop = loop;
            if (aSource == null)  {
                InitAudioSource();
            }
            if (aSource != null)  {
                aSource.clip = audioData.audioClip;
                aSource.Play();
                aSource.loop = loop;
                aSource.volume = audioData.volume;
                // A one-shot is released half a second after its length, so a 2 s clip is released
                // at 2.5 s. A one-shot with no clip is released at once.
                if (loop == false)  {
                    if(audioData.audioClip == null)  {
                        DestroyObj();
                        return;
                    } else {
                        DestroyObj(audioData.audioClip.length + 0.5f);
                    }
                }
            }
        }

        public void StopLoop() {
            StopLoop(0);
        }

        public void StopLoop(float delay) {
            Stop(delay);
        }

        public void Stop() {
            Stop(0);
        }

        public void Stop(float delay) {

            DestroyObj(delay);
        }
        private void DestroyAutoDestroySound() {
            if (null != aSource) {
                aSource.Stop();
            }
            AutoDestroySoundPool pool = Singleton<AutoDestroySoundPool>.getInstance();
            pool.RemoveGameObject(this);
        }
        private IEnumerator WaitUntilDelayEnd(float durationTime) {

            yield return new WaitForSeconds(durationTime);
            DestroyAutoDestroySound();
        }

        private void DestroyObj()
        {
            DestroyObj(0);
        }

        private void DestroyObj(float delay)
        {
            // A positive delay waits in a coroutine on scaled time (WaitForSeconds); zero or a
            // negative delay releases immediately.
            if (delay > 0)
            {
                StartCoroutine(WaitUntilDelayEnd(delay));
            }
            else
            {
                DestroyAutoDestroySound();
            }
        }

        public static AutoDestroySound AddAutoDestroySound(AudioManager.AudioData audioData)
        {
            AutoDestroySoundPool pool = Singleton<AutoDestroySoundPool>.getInstance();
            GameObject newSoundObj = pool.GetGameObject(audioData.originalPath, audioData.limitCount);
            if (null != newSoundObj)
            {
                newSoundObj.transform.parent = audioData.targetObj.transform;
                newSoundObj.transform.localPosition = Vector3.zero;
                newSoundObj.transform.localRotation = Quaternion.identity;
                newSoundObj.transform.localScale = Vector3.one;
                AutoDestroySound autoDestrotSound = newSoundObj.GetComponent<AutoDestroySound>();
                // The path and limit stored here must equal those passed to GetGameObject, because
                // RemoveGameObject uses them to decrement the matching counters.
                autoDestrotSound.initAudioData(audioData.limitCount, audioData.originalPath);
                return autoDestrotSound;
            }

            // Null means the pool refused the sound, so callers must check the result before
            // calling SetTargetClip.
            return null;
        }

        public static void InitMaxCount(int maxCount)
        {
            AutoDestroySoundPool pool = Singleton<AutoDestroySoundPool>.getInstance();
            pool.SetMaxLimitCount(maxCount);
        }

        public static void ClearSoundPoolCount()
        {
            AutoDestroySoundPool pool = Singleton<AutoDestroySoundPool>.getInstance();
            pool.ClearSoundCount();
        }
    }
}
