/*
 * Loads and runs the game's Lua scripts. It reads a preload list, records each unique script name,
 * and runs every listed file in list order through `LuaScriptMgr.DoCustomFile`. It then calls the
 * stored completion action. The text and byte callbacks are a second path: each counts arrivals
 * and, once every listed name has reported, runs the scripts in list order and clears the lists.
 */
using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

using LuaInterface;


/// <summary>
/// 主要负责加载和启动lua
/// </summary>
public class LuaLoader
{
    /// <summary>
    /// Names map to null until their script text arrives; the counts of this dictionary and of
    /// `luaByteDict` drive completion checks.
    /// </summary>
    private Dictionary<string, string> luaDict = new Dictionary<string, string>();
    private Dictionary<string, byte[]> luaByteDict = new Dictionary<string, byte[]>();
    /// <summary>
    /// Keeps the preload list's order, which the dictionaries do not guarantee.
    /// </summary>
    private List<string> luaFileList = new List<string>();

    private LuaScriptMgr scriptLua;
    private int luaFileCount = 0;

    private Action loadCompleteAction = null;

    /// <summary>
    /// 加载所有lua，使用回调
    /// </summary>
    /// <param name="loadCallBack"></param>
    public void LoadLua(Action loadCallBack)
    {
        loadCompleteAction = loadCallBack;
        scriptLua = new LuaScriptMgr();
        scriptLua.Start();
        Framework.ResourceManager.Instance.LoadScriptFile("PreloadLua/"+PublicConst.STR_SCRIPT_PRELOADLUAFILE_NAME, OnPreFileLoaded);
    }

    /// <summary>
    /// On iOS a copy under the persistent data path wins when it exists, and otherwise the
    /// streaming assets copy is used. Android always reads from the persistent data path. For
    /// example, on Android "a.lua" resolves to persistentDataPath/&lt;script folder&gt;/a.lua.
    /// </summary>
    public string GetLuaFileFullPath(string filename)
    {
        string path = Application.streamingAssetsPath;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            //会读取整包动态更新
            path = Path.Combine(Application.persistentDataPath, PublicConst.STR_SCRIPT_FOLDER);
            path = Path.Combine(path, filename);
            if (File.Exists(path))
            {
                return path;
            }
            else
            {
                path = Application.streamingAssetsPath;
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            path = Application.persistentDataPath;
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            path = Application.streamingAssetsPath;
        }
        else
        {
            path = Application.streamingAssetsPath;
        }
        path = Path.Combine(path, PublicConst.STR_SCRIPT_FOLDER);
        path = Path.Combine(path, filename);

        return path;
    }

    void OnPreFileLoaded(object textObj, string fileName, object[] _param)
    {
        string luaText = textObj as string;
        // Expects lines ending in "\r\n": "a.lua\r\nb.lua" becomes "a.lua\r b.lua", splits into
        // "a.lua" and " b.lua", and each entry is trimmed below.
        string[] dataList = luaText.Trim().Replace('\n', ' ').Split('\r');
        for (int i = 0; i < dataList.Length; i++)
        {
            string data = dataList[i].Trim();
            if (string.IsNullOrEmpty(data))
            {
                continue;
            }
            // A repeated name is logged and kept only once, so it runs once.
            if (luaDict.ContainsKey(data) == false)
            {
                luaDict.Add(data, null);
                luaByteDict.Add(data, null);
                luaFileList.Add(data);
            }
            else
            {
                Debug.LogError("preloadLuaFile has duplicated lua file:" + data);
            }
        }

        luaFileCount = 0;
        for (int i = 0; i < luaFileList.Count; i++)
        {
            string luaName = luaFileList[i];
            string luaFullPath = GetLuaFileFullPath(luaName);
            luaFullPath = luaFullPath.Trim();
            scriptLua.DoCustomFile(luaFullPath);
        }

        // Called synchronously after every file has run.
        loadCompleteAction();
    }

    void OnLoadedLuaScript(string strWWWText, object[] _param)
    {
        string name = _param[0].ToString();
        luaDict[name] = strWWWText;
        luaFileCount = luaFileCount + 1;

        // Each name reports once, so the count matching the dictionary size means all the texts
        // are in.
        if (luaDict.Count == luaFileCount)
        {
            LoadStringComplete();
        }
    }

    void OnLoadedLuaByteScript(byte[] bytes, object[] _paramObjs = null)
    {
        string name = _paramObjs[0].ToString();
        luaByteDict[name] = bytes;
        luaFileCount = luaFileCount + 1;

        if (luaByteDict.Count == luaFileCount)
        {
            LoadByteComplete();
        }
    }

    /// <summary>
    /// Runs scripts in list order rather than arrival order, then releases the buffers.
    /// </summary>
    void LoadByteComplete()
    {
        for (int i = 0; i < luaFileList.Count; i++)
        {
            string luaName = luaFileList[i];
            Debug.Log("index="+i+"    "+luaName);
            byte[] bytes = luaByteDict[luaName];
            scriptLua.DoByteFile(luaName, bytes);
        }
        luaFileList.Clear();
        luaByteDict.Clear();

        loadCompleteAction();
    }

    /// <summary>
    /// 加载脚本完成
    /// </summary>
    void LoadStringComplete()
    {
        for (int i = 0; i < luaFileList.Count; i++)
        {
            string luaName = luaFileList[i];
            string luaText = luaDict[luaName];
            scriptLua.DoString(luaText, luaName); 
        }
        luaFileList.Clear();
        luaDict.Clear();

        loadCompleteAction();
    }

    /// <summary>
    /// lua脚本管理器
    /// </summary>
    public LuaScriptMgr LuaScriptMgr
    {
        get
        {
            return scriptLua;
        }
    }
}
