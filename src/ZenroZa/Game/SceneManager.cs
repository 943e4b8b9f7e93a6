/*
 * Switches scenes in steps spread over frames, driven by Update. LoadScene loads the "Empty"
 * level, clears ResourceManager and schedules DelayLoadLevel DELAY_FRAME frames later. That method
 * loads the scene bundle, and OnLoadedScene then loads the level. A few frames later,
 * Analyze_depend calls a Lua function and then the caller's Lua callback.
 */
using UnityEngine;
using ZenroZa;
using LuaInterface;
using Framework;
using System;

namespace ZenroZa.Game
{
    public class SceneManager
    {
        public const int DELAY_FRAME = 10;
        CGameApp m_GameApp;
        LuaFunction m_LoadSceneCallback;
        string m_strLoadSceneName = string.Empty;

        bool isDelayLoadScene;
        int delayLoadSceneMarkFrame;
        bool isAnalyze_depend;
        int analyze_depend_MarkFrame;
        public int NeedLoadCount;

        public SceneManager(CGameApp gameapp)
        {
            m_GameApp = gameapp;
        }

        public void Update(float dInterval)
        {
            try
            {
                // With the mark at frame f + 10, the strict test first passes at frame f + 11. The
                // flag is cleared only after DelayLoadLevel returns, so if it throws, the catch
                // logs and the next frame tries again.
                if (isDelayLoadScene && delayLoadSceneMarkFrame < Time.frameCount)
                {
                    DelayLoadLevel();
                    isDelayLoadScene = false;
                }

                if (isAnalyze_depend && analyze_depend_MarkFrame < Time.frameCount)
                {
                    SetShaderForEditor();
                    // Analyze_depend clears its flag first, so it runs once even if the Lua call
                    // throws.
                    Analyze_depend();
                }
            }
            catch (System.Exception ex)
            {
                LogUtil.LogError("SceneManager Update !!!  " + ex);
            }
        }

        public void LoadScene(string strScenename)
        {
            LoadScene(strScenename, null);
        }

        public void LoadScene(string strScenename, LuaFunction CallBackFunction)
        {
            try
            {
                Application.LoadLevel("Empty");
                ResourceManager.Instance.RemoveAllResouece();
                // A new call before the delay ends overwrites the name and callback, so only the
                // last requested scene loads.
                m_LoadSceneCallback = CallBackFunction;
                m_strLoadSceneName = strScenename;
                isDelayLoadScene = true;
                delayLoadSceneMarkFrame = Time.frameCount + DELAY_FRAME;

            }
            catch (System.Exception ex)
            {

                LogUtil.LogError("LoadScene !!!  " + ex);
            }
        }

        void DelayLoadLevel()
        {
            // The cache was emptied in LoadScene, so this finds an object only if one was cached
            // since then.
            GameObject sceneObj = (GameObject)ResourceManager.Instance.GetLocalObject(m_strLoadSceneName);
            if (sceneObj == null)
            {
                ResourceManager.Instance.LoadScene(m_strLoadSceneName, OnLoadedScene);
            }
            else
            {
                OnLoadedScene(sceneObj, m_strLoadSceneName, null);
            }
        }

        public void OnLoadedScene(object go, string strSceneName, object[] retparam)
        {

            // strSceneName is the part after the slash when the call comes through
            // ResourceManager.LoadScene, but the full name when the cached branch calls it.
            UnityEngine.Application.LoadLevel(strSceneName);
            isAnalyze_depend = true;
            // The strict test in Update first passes three frames later.
            analyze_depend_MarkFrame = Time.frameCount + 2;
        }

        void Analyze_depend()
        {
            isAnalyze_depend = false;
            // 解析需要异步加载的资源
            LuaFunction func = m_GameApp.scriptLua.GetLuaFunction("ParseScene_Analyze_depend");
            if (func != null)
            {
                // The Lua function receives the full requested name, folder part included.
                func.Call(m_strLoadSceneName);
            }
            if (m_LoadSceneCallback != null)
            {
                m_LoadSceneCallback.Call();
            }
        }

        //在editor播放时，将水材质设为tasharen shader
        /**
         * 在editor播放时，将水材质设为tasharen shader
         **/
        void SetShaderForEditor()
        {
            // Acts only in the Windows editor, and changes only the first matching object of each
            // type.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                TasharenWater water = UnityEngine.Object.FindObjectOfType<TasharenWater>();
                if (water != null)
                {
                    MeshRenderer render = water.gameObject.GetComponent<MeshRenderer>();
                    render.material.shader = Shader.Find("Tasharen/SimpleWater");
                }

                T4MObjSC obj = UnityEngine.Object.FindObjectOfType<T4MObjSC>();
                if (obj != null)
                {
                    MeshRenderer render = obj.gameObject.GetComponent<MeshRenderer>();
                    render.material.shader = Shader.Find("T4MShaders/ShaderModel2/Diffuse/T4M 4 Textures");
                }
            }
        }
    }
}
