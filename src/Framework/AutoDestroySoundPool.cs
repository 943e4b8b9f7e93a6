/*
 * A pool of AutoDestroySound objects built on PoolRootBase. It also limits how many limited sounds
 * play at once, both per clip path and in total. Counts go up when IsExceedsLimit grants an object
 * and down when RemoveGameObject releases one. Sounds requested with UNLIMITMARK bypass both
 * checks and are never counted.
 */
namespace Framework
{
    using UnityEngine;
    using System.Collections.Generic;

    internal class AutoDestroySoundPool : PoolRootBase
    {
        public static int UNLIMITMARK = -1;
        private int m_currentLimitCount = 0;
        private int m_maskLimitCount = 100;
        private Dictionary<string, int> m_dicSoundLimitCount = new Dictionary<string, int>();
        protected override GameObject CreateBaseObject()
        {
            GameObject baseObj = new GameObject("AutoDestroyBaseObj");

            if (null == baseObj)
            {
                return null;
            }
            baseObj.AddComponent<AutoDestroySound>();
            m_initCount = 10;

            return baseObj;
        }

        public GameObject GetGameObject(string path, int limitCount)
        {
            if (IsExceedsLimit(path, limitCount))
            {
                return null;
            }
            return base.GetGameObject();
        }

        /// <summary>
        /// Checks and reserves in one step, so a granted request is already counted. With a limit
        /// of 2 for one path, the first two requests raise that path's count to 1 and then 2, and
        /// the third is refused. Any limited request is also refused once the total reaches
        /// m_maskLimitCount, which is 100 unless SetMaxLimitCount changes it.
        /// </summary>
        private bool IsExceedsLimit(string path, int limitCount)
        {
            if (limitCount == UNLIMITMARK)
            {
                return false;
            }
            //检查是否超出了总的上限
            if (m_currentLimitCount >= m_maskLimitCount)
            {
                return true;
            }
            //检查这个声音播放的个数
            if (m_dicSoundLimitCount.ContainsKey(path))
            {
                if (m_dicSoundLimitCount[path] >= limitCount)
                {
                    return true;
                }
                else
                {
                    m_dicSoundLimitCount[path]++;
                }
            }
            else
            {
                m_dicSoundLimitCount.Add(path, 1);
            }
            //检查全部声音的上限
            m_currentLimitCount++;
            return false;
        }

        public void SetMaxLimitCount(int maxLimitCount)
        {
            m_maskLimitCount = maxLimitCount;
        }

        public void RemoveGameObject(AutoDestroySound autoDSound)
        {
            // Counters change only when the base pool reports the object as removed, and only for
            // sounds that were counted.
            if (base.RemoveGameObject(autoDSound.gameObject))
            {
                if (autoDSound.GetLimitCount() != UNLIMITMARK)
                {
                    string audioClipPath = autoDSound.GetAudioPath();

                    if (m_dicSoundLimitCount.ContainsKey(audioClipPath))
                    {
                        m_dicSoundLimitCount[audioClipPath]--;
                        // Clamping at zero covers sounds still playing when ClearSoundCount reset
                        // the counters; their later release would otherwise push the counts
                        // negative.
                        if (m_dicSoundLimitCount[audioClipPath] < 0)
                        {
                            m_dicSoundLimitCount[audioClipPath] = 0;
                        }
                    }
                    m_currentLimitCount--;
                    if (m_currentLimitCount < 0)
                    {
                        m_currentLimitCount = 0;
                    }
                }
            }
        }

        public void ClearSoundCount()
        {
            m_dicSoundLimitCount.Clear();
            m_currentLimitCount = 0;
        }
    }
}
