using System;
using UnityEngine;
using LuaInterface;
using Framework;

namespace ZenroZa.Game
{
    /// <summary>
    /// The game's entry component, on the first scene's "Main" object. It runs the start chain,
    /// then rates the device and loads the Lua scripts, and each frame it pumps the scene loader
    /// and the debug info.
    /// </summary>
    public class CGameApp : MonoBehaviour
    {
        // Set from the packaged version file by AppVersionManager.
        public static bool isOpenTestLogin = false;
        public static bool isOpenDebug = false;
        public static bool isOpenLog = false;
        public static string STR_CLIENT_VERSION = string.Empty;
        // Set from the server's version file.
        public static string newsContent = string.Empty;

        public static GameConsole gameDebug = null;

        public int nFps = 0;
        public int mMemory = 0;
        public LuaScriptMgr scriptLua = null;
        public SceneManager GameScene = null;

        static CGameApp mApp = null;
        LuaLoader mLuaLoader = null;
        int mFpsFrames = 0;
        float mFpsStartTime = 0f;

        public static CGameApp GetApp()
        {
            return mApp;
        }

        public DevicePropertyLevel DeviceLevel
        {
            get { return DeviceProperty.getInstance().Level; }
            set { DeviceProperty.getInstance().Level = value; }
        }

        /// <summary>
        /// The platform named in the packaged version file: 0 Android, 1 iOS.
        /// </summary>
        public int GetPlatform()
        {
            return AppVersionManager.Instance.LocalVersion.Platform;
        }

        public void SetDevicePropertyLevel(int level)
        {
            DeviceProperty.getInstance().SetLevel(level);
        }

        /// <summary>
        /// Loads a module's avatar and its default avatar; each callback gets the loaded asset
        /// and the module name.
        /// </summary>
        public void SetDefaultModuleAvatar(string avatarFile, string moduleName, LuaFunction onAvatarLoaded, string defaultAvatarFile, LuaFunction onDefaultAvatarLoaded)
        {
            ResourceManager.Instance.LoadPrefabAsset(avatarFile, OnAvatarLoaded, new object[] { onAvatarLoaded, moduleName });
            ResourceManager.Instance.LoadPrefabAsset(defaultAvatarFile, OnAvatarLoaded, new object[] { onDefaultAvatarLoaded, moduleName });
        }

        void OnAvatarLoaded(object asset, string fileName, object[] paramObjs)
        {
            LuaFunction func = paramObjs[0] as LuaFunction;
            if (func != null)
            {
                func.Call(asset, paramObjs[1]);
            }
        }

        void Awake()
        {
            mApp = this;
            DontDestroyOnLoad(gameObject);
            LitJson.JsonExprotExtend.RegisterExtendExporters();
            GameScene = new SceneManager(this);
        }

        void Start()
        {
            mFpsStartTime = Time.realtimeSinceStartup;
            AppStartProcessManager.getInstance().StratGameProcess(OnStartProcessComplete);
        }

        void OnStartProcessComplete()
        {
            UIDebugInfo.isOn = isOpenDebug;
            // Rated, or read back from the saved level, before Lua can read DeviceLevel. After the
            // start chain, whose unpacking first empties the persistent folder.
            DeviceProperty.getInstance().StartInitDevecieInfo();
            mLuaLoader = new LuaLoader();
            mLuaLoader.LoadLua(OnLuaLoaded);
            scriptLua = mLuaLoader.LuaScriptMgr;
        }

        void OnLuaLoaded()
        {
            Debug.Log("Lua loaded, client version " + STR_CLIENT_VERSION);
        }

        void Update()
        {
            GameScene.Update(Time.deltaTime);

            // Frames per second and managed memory in MB, refreshed once a second.
            mFpsFrames++;
            float elapsed = Time.realtimeSinceStartup - mFpsStartTime;
            if (elapsed >= 1f)
            {
                nFps = (int)(mFpsFrames / elapsed);
                mMemory = (int)(GC.GetTotalMemory(false) / (1024 * 1024));
                mFpsFrames = 0;
                mFpsStartTime = Time.realtimeSinceStartup;
            }

            if (isOpenDebug)
            {
                UIDebugInfo.instance.showInfo("FPS: " + nFps, UIDebugInfo.Slot.FPS);
                UIDebugInfo.instance.showInfo("Memory: " + mMemory + "MB", UIDebugInfo.Slot.Memory);
                UIDebugInfo.instance.update();
            }
        }
    }
}
