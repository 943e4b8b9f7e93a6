/*
 * Loads text, bytes, textures, prefabs and scene bundles through WWW, from persistent data or
 * streaming assets, and hands each result to a callback. Each Load method builds a path and calls
 * LoadAsset. LoadAsset answers texture and prefab requests from the name cache m_mapSources;
 * otherwise it joins a still-running download of the same URL or starts a new one.
 * LoadAssetCoroutine waits for the download, calls every queued handler, and caches textures and
 * prefabs by file name. SceneManager.LoadScene calls RemoveAllResouece before each scene change to
 * unload the cache and the tracked tasks.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;
using System.Collections.Generic;
using ZenroZa.Game;

namespace Framework
{
    public class ResourceManager : MonoBehaviour
    {
        /// <summary>
        /// One download for one URL. The requests list collects every caller waiting on it, so
        /// several loads of the same bundle share one WWW while it runs.
        /// </summary>
        public class DownloadTask
        {
            public string assetName;
            public string strUrl = string.Empty;
            public WWW iWWW;
            public int nDownCount;
            public List<AssetRequest> requests;
            public AssetType nType;
        }

        /// <summary>
        /// One caller's handler and extra arguments, passed back unchanged to that handler when the
        /// download ends.
        /// </summary>
        public class AssetRequest
        {
            public AssetRequest(string fileName, AssetType type, AssetEventHandler handler, object[] paramObjs = null)
            {
                this.fileName = fileName;
                this.type = type;
                this.handler = handler;
                this.paramObjs = paramObjs;
            }
            public string fileName;

            public AssetType type;

            public AssetEventHandler handler;

            public object[] paramObjs;
        }

        /// <summary>
        /// Receives the loaded object, or null on failure, plus a name and the caller's paramObjs.
        /// Depending on AssetType, the object is a string, a byte[], an Object or an AssetBundle.
        /// </summary>
        public delegate void AssetEventHandler(object asset, string filename, object[] paramObjs);

        public enum AssetType
        {
            Text = 0,
            Bytes = 1,
            Texture = 2,
            GameObject = 3,
            Scene = 4
        }

        private ResourceManager()
        {
        }

        /// <summary>
        /// Cache of loaded textures and prefab objects, keyed by file name without extension. Paths
        /// in different folders with the same file name therefore share one entry.
        /// </summary>
        private Dictionary<string, Object> m_mapSources = new Dictionary<string, Object>();
        /// <summary>
        /// Holds only texture, prefab and scene tasks. Text and bytes tasks are never listed, so
        /// they cannot be joined and cleanDownTaskList does not touch them.
        /// </summary>
        private List<DownloadTask> m_DownTaskList = new List<DownloadTask>();

        private static ResourceManager m_Instance = null;

        /// <summary>
        /// Creates the single instance on its own "Loader" object on first use. That object
        /// survives scene loads.
        /// </summary>
        public static ResourceManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    GameObject go = new GameObject("Loader");
                    m_Instance = go.AddComponent<ResourceManager>();
                    UnityEngine.Object.DontDestroyOnLoad(go);
                }
                return m_Instance;
            }
        }

        void Awake()
        {
            DontDestroyOnLoad(this.gameObject);
        }

        /// <summary>
        /// The part before the first slash names the bundle file; the handler gets the scene's own
        /// name, sceneFileName.
        /// </summary>
        public void LoadScene(string scenePath, AssetEventHandler handler)
        {
            // Example: "town/town_day" loads the bundle built from "town" plus STR_SCENE_POSTNAME,
            // and the handler receives "town_day". A path without a slash uses the whole string
            // for both.
            string[] scenePaths = scenePath.Split('/');
            string sceneFileName = scenePaths.Length > 1 ? scenePaths[1] : scenePath;
            string strFullPath = PublicConst.GetPlatformFolder(scenePaths[0] + PublicConst.STR_SCENE_POSTNAME);
            // Frees assets that are no longer referenced before the scene bundle loads.
            Resources.UnloadUnusedAssets();
            // The lambda replaces the file name that LoadAsset reports with sceneFileName.
            LoadAsset(strFullPath, AssetType.Scene, (asset, fileName, paramObjs) => handler(asset, sceneFileName, paramObjs), null);
        }

        public void LoadTemplateFile(string fileName, AssetEventHandler handler)
        {
            string strFullPath = PublicConst.STR_TEMPLATE_FOLDER + fileName + PublicConst.STR_TEMPLATE_POSTNAME;
            LoadAsset(strFullPath, AssetType.Text, handler);
        }

        public void LoadTextFile(string fileName, AssetEventHandler handler, string extension, object[] paramObjs = null)
        {
            string strFullPath = PublicConst.STR_TEMPLATE_FOLDER + fileName + extension;
            LoadAsset(strFullPath, AssetType.Text, handler, paramObjs);
        }

        public void LoadTextureAsset(string fileName, AssetEventHandler handler, object[] paramObjs, string extension = ".t2d")
        {
            string strFullPath = PublicConst.GetPlatformFolder(fileName + extension);
            LoadAsset(strFullPath, AssetType.Texture, handler, paramObjs);
        }

        public void LoadScriptFile(string fileName, AssetEventHandler handler)
        {
            string strFullPath = PublicConst.STR_SCRIPT_FOLDER + "/" + fileName;
            LoadAsset(strFullPath, AssetType.Text, handler, null);
        }

        public void LoadLive2DBytes(string fileName, AssetEventHandler handler, object[] paramObjs = null)
        {
            string strFullPath = PublicConst.STR_TEMPLATE_FOLDER + fileName + ".bytes";
            LoadAsset(strFullPath, AssetType.Bytes, handler, paramObjs);
        }

        public void LoadPrefabAsset(string fileName, AssetEventHandler handler, object[] paramObjs)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                Debug.LogError("LoadPrefabAsset filename is empty");
            }
            string strFullPath = PublicConst.GetPlatformFolder(fileName + PublicConst.STR_RESOURCE_POSTNAME);
            LoadAsset(strFullPath, AssetType.GameObject, handler, paramObjs);
        }

        public Object GetLocalObject(string strSourceName)
        {
            // Keeps only the second slash segment: "ui/hero" looks up "hero", and "a/b/c" looks up
            // "b". Without a slash the whole name is used.
            string[] nameStr = strSourceName.Split('/');
            string shortName = (nameStr.Length > 1) ? nameStr[1] : strSourceName;
            if (m_mapSources.ContainsKey(shortName))
            {
                return m_mapSources[shortName];
            }
            // Returns null both for a missing key and for a stored null.
            return null;
        }

        string GetAssetFullPath(string localPath)
        {
            string strFullPath = Path.Combine(Application.persistentDataPath, localPath);

            if (!File.Exists(strFullPath))
            {
                strFullPath = Path.Combine(Application.streamingAssetsPath, localPath);
                // On Android the streaming path is handed to WWW as it is, with no file scheme
                // added.
                if (Application.platform == RuntimePlatform.Android)
                {
                    return strFullPath;
                }
            }

            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                strFullPath = "file:///" + strFullPath;
            }
            else
            {
                strFullPath = "file://" + strFullPath;
            }
            return strFullPath;
        }

        void LoadAsset(string localPath, AssetType rType, AssetEventHandler handler, object[] paramObjs = null)
        {
            // Failure is reported by calling the handler with null rather than by throwing, so the
            // caller still gets a callback.
            if (string.IsNullOrEmpty(localPath))
            {
                LogUtil.LogError("LoadAsset asset path wrong " + rType);
                handler(null, localPath, paramObjs);
                return;
            }

            string fileName = Path.GetFileNameWithoutExtension(localPath);
            if (string.IsNullOrEmpty(fileName))
            {
                LogUtil.LogError("LoadAsset fileName is empty or null!");
                handler(null, fileName, paramObjs);
                return;
            }
            string strFullPath = GetAssetFullPath(localPath);

            // Only textures and prefabs are served from the cache. A cached object that was
            // destroyed compares equal to null under Unity's Object equality, so it is loaded
            // again.
            if (rType == AssetType.Texture || rType == AssetType.GameObject)
            {
                if (m_mapSources.ContainsKey(fileName) && m_mapSources[fileName] != null)
                {
                    handler(m_mapSources[fileName], fileName, paramObjs);
                    return;
                }
            }

            AssetRequest Request = new AssetRequest(fileName, rType, handler, paramObjs);
            DownloadTask task = GetDownloadTask(strFullPath);

            if (task == null)
            {
                task = new DownloadTask();
                task.assetName = fileName;
                task.strUrl = strFullPath;
                // Constructing the WWW starts the download at once; the coroutine only waits on
                // it.
                task.iWWW = new WWW(strFullPath);
                task.nDownCount++;
                task.nType = rType;
                task.requests = new List<AssetRequest>();
                task.requests.Add(Request);
                if (task.nType == AssetType.Texture || task.nType == AssetType.GameObject || task.nType == AssetType.Scene)
                {
                    m_DownTaskList.Add(task);
                }
                StartCoroutine(LoadAssetCoroutine(task));
            }
            else
            {
                // The added request is answered when the shared task finishes.
                task.requests.Add(Request);
            }
        }

        #region Remove

        public void RemoveAllResouece()
        {
            // Order: drop unreferenced assets, then destroy cached objects, then unload the
            // tracked bundles.
            Resources.UnloadUnusedAssets();
            cleanMapSources();
            cleanDownTaskList();
        }

        void cleanDownTaskList()
        {
            // Walks backwards so that RemoveAt does not shift entries not yet visited.
            for (int i = m_DownTaskList.Count - 1; i >= 0; --i)
            {
                if (m_DownTaskList[i].iWWW.assetBundle != null)
                {
                    // Unload(false) frees the bundle but keeps objects already loaded from it,
                    // such as those handed to callers.
                    m_DownTaskList[i].iWWW.assetBundle.Unload(false);
                }
                if (m_DownTaskList[i].iWWW.texture != null)
                {
                    // Destroying a texture asset requires allowDestroyingAssets set to true.
                    DestroyImmediate(m_DownTaskList[i].iWWW.texture, true);
                }
                m_DownTaskList[i].iWWW.Dispose();
                m_DownTaskList[i].iWWW = null;
                m_DownTaskList.RemoveAt(i);
            }
            m_DownTaskList.Clear();
        }

        void cleanMapSources()
        {
            foreach (KeyValuePair<string, Object> objBundle in m_mapSources)
            {
                // A prefab-path bundle is cached as the bundle itself when neither a GameObject
                // nor a main asset was found. Such bundles are unloaded together with their loaded
                // objects; every other entry is destroyed as an asset.
                if (typeof(AssetBundle) == objBundle.Value.GetType())
                {
                    ((AssetBundle)(objBundle.Value)).Unload(true);
                }
                else
                {
                    DestroyImmediate(objBundle.Value, true);
                }
            }
            m_mapSources.Clear();
        }

        #endregion

        #region

        DownloadTask GetDownloadTask(string strUrl)
        {
            // Matches by URL, and only while the download is still running. A finished task is
            // never joined, so later loads are served from the cache or start a new task.
            for (int i = m_DownTaskList.Count - 1; i >= 0; --i)
            {
                DownloadTask task = m_DownTaskList[i];
                if (task.iWWW.url == strUrl && !task.iWWW.isDone)
                {
                    return task;
                }
            }
            return null;
        }

        /// <summary>
        /// On error the handlers get null and the task leaves m_DownTaskList, so a later request
        /// for the same URL starts a new download.
        /// </summary>
        IEnumerator LoadAssetCoroutine(DownloadTask task)
        {
            // Yielding the WWW resumes the coroutine once the download has finished or failed.
            yield return task.iWWW;
            if (task.iWWW.error != null)
            {
                // An empty error string counts as success.
                if (task.iWWW.error.Length > 0)
                {
                    LogUtil.LogError("load asset error " + task.iWWW.error + " " + task.strUrl);
                    m_DownTaskList.Remove(task);
                    // Handlers run from the last request to the first, here and in every branch
                    // below.
                    for (int i = task.requests.Count - 1; i >= 0; --i)
                    {
                        task.requests[i].handler(null, task.requests[i].fileName, task.requests[i].paramObjs);
                    }
                    yield break;
                }
            }

            if (task.nType == AssetType.Texture)
            {
                for (int i = task.requests.Count - 1; i >= 0; --i)
                {
                    AssetRequest assetRequest = task.requests[i];
                    // Each texture request receives the bundle's main asset.
                    assetRequest.handler(task.iWWW.assetBundle.mainAsset, assetRequest.fileName, assetRequest.paramObjs);
                    // Subtracting the delegate from itself leaves the field null, dropping the
                    // reference to the caller's handler.
                    assetRequest.handler -= assetRequest.handler;
                }
                // The first result for a name stays in the cache; later tasks with the same name
                // do not replace it.
                if (!m_mapSources.ContainsKey(task.assetName))
                {
                    m_mapSources.Add(task.assetName, task.iWWW.assetBundle.mainAsset);
                }
            }
            else if (task.nType == AssetType.Text)
            {
                // Decoded once and shared by all requests.
                string content = CheckUtf8(task.iWWW.bytes);
                for (int i = task.requests.Count - 1; i >= 0; --i)
                {
                    AssetRequest assetRequest = task.requests[i];
                    assetRequest.handler(content, assetRequest.fileName, assetRequest.paramObjs);
                    assetRequest.handler -= assetRequest.handler;
                }
                // Text tasks are not in m_DownTaskList, so nothing else disposes the WWW; it is
                // released right after use.
                task.iWWW.Dispose();
                task.iWWW = null;
            }
            else if (task.nType == AssetType.Bytes)
            {
                for (int i = task.requests.Count - 1; i >= 0; --i)
                {
                    AssetRequest assetRequest = task.requests[i];
                    assetRequest.handler(task.iWWW.bytes, assetRequest.fileName, assetRequest.paramObjs);
                    assetRequest.handler -= assetRequest.handler;
                }
                task.iWWW.Dispose();
                // The same applies to bytes tasks.
                task.iWWW = null;
            }
            else if (task.nType == AssetType.Scene)
            {
                for (int i = task.requests.Count - 1; i >= 0; --i)
                {
                    AssetRequest assetRequest = task.requests[i];
                    // The bundle itself is passed on and stays loaded in m_DownTaskList until
                    // cleanDownTaskList unloads it. The name given is the task's, which
                    // LoadScene's wrapper replaces.
                    assetRequest.handler(task.iWWW.assetBundle, task.assetName, assetRequest.paramObjs);
                }

            }
            else
            {
                Object asset = task.iWWW.assetBundle;
                if (task.iWWW.assetBundle != null)
                {
                    // Fallback order: a GameObject named like the file, then the main asset, then
                    // the bundle itself.
                    asset = task.iWWW.assetBundle.Load(task.assetName, typeof(GameObject));
                    if (asset == null)
                    {
                        asset = task.iWWW.assetBundle.mainAsset;
                    }
                    if (asset == null)
                    {
                        asset = task.iWWW.assetBundle;
                    }
                    // An existing entry is replaced only when it has become null.
                    if (!m_mapSources.ContainsKey(task.assetName))
                    {
                        m_mapSources.Add(task.assetName, asset);
                    }
                    else
                    {
                        if (m_mapSources[task.assetName] == null)
                        {
                            m_mapSources[task.assetName] = asset;
                        }
                    }
                }
                // If the bundle is null, asset stays null: each handler receives null and the
                // cache is left unchanged.
                for (int i = task.requests.Count - 1; i >= 0; --i)
                {
                    AssetRequest assetRequest = task.requests[i];
                    assetRequest.handler(asset, task.assetName, assetRequest.paramObjs);
                }
            }
        }

        #endregion

        private string CheckUtf8(byte[] buffer)
        {
            byte[] BOM = { 0xEF, 0xBB, 0xBF };
            // A leading UTF-8 byte order mark is skipped. For example, a 5-byte buffer starting
            // with the mark decodes only its last 2 bytes.
            if (buffer.Length >= 3 && buffer[0] == BOM[0] && buffer[1] == BOM[1] && buffer[2] == BOM[2])
            {
                return new UTF8Encoding(false).GetString(buffer, 3, buffer.Length - 3);
            }
            return System.Text.Encoding.UTF8.GetString(buffer);
        }
    }
}
