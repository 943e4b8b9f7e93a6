using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using ZenroZa.Game;

/// <summary>
/// Android expansion file (OBB) step. When the packaged version file marks an OBB package, finds
/// the main expansion file in the app's OBB folder and unpacks its StreamingAssets content into
/// persistentDataPath, once per expansion file. Downloading a missing expansion file is Google
/// Play's part and is not done here: the step then only logs and completes.
/// </summary>
public class ObbResolveLogic : MonoBehaviour, IAppStartProcess
{
    /// <summary>
    /// Holds the name of the last expansion file unpacked, e.g. "main.3.com.company.app.obb".
    /// </summary>
    private const string OBB_FLAG_FILE_NAME = "ObbFlag.txt";

    /// <summary>
    /// In the expansion file the StreamingAssets content sits under "assets/"; "assets/bin/" is
    /// the engine's own data and is left alone.
    /// </summary>
    private const string OBB_ASSETS_PREFIX = "assets/";
    private const string OBB_ENGINE_PREFIX = "assets/bin/";

    private const int EXTRACT_FILES_PER_FRAME = 10;

    private Action mAction = null;

    private static ObbResolveLogic _instance = null;

    /// <summary>
    /// Added on demand to the GameObject named Main. Returns null if there is none.
    /// </summary>
    public static ObbResolveLogic Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject _mainObj = GameObject.Find("Main");
                if (_mainObj == null)
                {
                    Debug.LogError("can not find Main Gameobject!!!");
                }
                else
                {
                    _instance = _mainObj.AddComponent<ObbResolveLogic>();
                }
            }
            return _instance;
        }
    }

    public void StartProcess(Action action)
    {
        mAction = action;

        AppVersionManager versionManager = AppVersionManager.Instance;
        LocalVersionData localVersion = versionManager != null ? versionManager.LocalVersion : null;
        if (Application.platform != RuntimePlatform.Android || localVersion == null || !localVersion.IsObbPackage)
        {
            Complete();
            return;
        }
        StartCoroutine(ResolveObb(localVersion.VersionCode));
    }

    private IEnumerator ResolveObb(string versionCode)
    {
        SimpleLoading.GetInstance().SetData(0f, CommonString.GetObbDownloadNotice());

        string obbFile = FindMainObbFile(versionCode);
        if (obbFile == null)
        {
            Debug.LogWarning("expansion file not found, the game runs on the files it has");
            Complete();
            yield break;
        }

        string obbName = Path.GetFileName(obbFile);
        string flagFile = Path.Combine(Application.persistentDataPath, OBB_FLAG_FILE_NAME);
        if (File.Exists(flagFile) && File.ReadAllText(flagFile) == obbName)
        {
            Complete();
            yield break;
        }

        SimpleLoading.GetInstance().SetData(0f, CommonString.GetExtractObbNotice());

        ZipArchive archive = OpenArchive(obbFile);
        if (archive == null)
        {
            Complete();
            yield break;
        }

        bool allExtracted = true;
        using (archive)
        {
            int count = archive.Entries.Count;
            for (int i = 0; i < count; i++)
            {
                if (!ExtractEntry(archive.Entries[i]))
                {
                    allExtracted = false;
                }
                if ((i + 1) % EXTRACT_FILES_PER_FRAME == 0 || i + 1 == count)
                {
                    SimpleLoading.GetInstance().SetProgress((float)(i + 1) / count);
                    yield return null;
                }
            }
        }

        // Written only after a full unpack, so a failed one runs again on the next start.
        if (allExtracted)
        {
            File.WriteAllText(flagFile, obbName);
        }
        Complete();
    }

    /// <summary>
    /// Google Play keeps expansion files in "&lt;storage&gt;/Android/obb/&lt;package&gt;/", beside the
    /// app's "&lt;storage&gt;/Android/data/&lt;package&gt;/files", which is persistentDataPath. Takes
    /// "main.&lt;versionCode&gt;.&lt;package&gt;.obb" if it is there, else any main expansion file
    /// (one uploaded with an earlier version code stays valid).
    /// </summary>
    private static string FindMainObbFile(string versionCode)
    {
        string dataPath = Application.persistentDataPath.Replace('\\', '/').TrimEnd('/');
        int dataIndex = dataPath.LastIndexOf("/Android/data/", StringComparison.Ordinal);
        if (dataIndex < 0)
        {
            return null;
        }
        string packagePath = dataPath.Substring(dataIndex + "/Android/data/".Length);
        int slash = packagePath.IndexOf('/');
        string packageName = slash < 0 ? packagePath : packagePath.Substring(0, slash);
        string obbDir = dataPath.Substring(0, dataIndex) + "/Android/obb/" + packageName;
        if (!Directory.Exists(obbDir))
        {
            return null;
        }

        string wanted = Path.Combine(obbDir, "main." + versionCode + "." + packageName + ".obb");
        if (File.Exists(wanted))
        {
            return wanted;
        }
        string[] files = Directory.GetFiles(obbDir, "main.*.obb");
        if (files.Length == 0)
        {
            return null;
        }
        Array.Sort(files, StringComparer.Ordinal);
        return files[files.Length - 1];
    }

    private static ZipArchive OpenArchive(string obbFile)
    {
        try
        {
            return ZipFile.OpenRead(obbFile);
        }
        catch (Exception exception)
        {
            Debug.LogError("can not open expansion file " + obbFile + ": " + exception.Message);
            return null;
        }
    }

    /// <summary>
    /// "assets/Script/Main.lua" goes to persistentDataPath/Script/Main.lua. Other entries are
    /// skipped, as is a name that would climb out of the folder.
    /// </summary>
    private static bool ExtractEntry(ZipArchiveEntry entry)
    {
        string name = entry.FullName.Replace('\\', '/');
        if (!name.StartsWith(OBB_ASSETS_PREFIX, StringComparison.Ordinal) || name.StartsWith(OBB_ENGINE_PREFIX, StringComparison.Ordinal)
            || name.EndsWith("/") || Array.IndexOf(name.Split('/'), "..") >= 0)
        {
            return true;
        }
        string outFile = Path.Combine(Application.persistentDataPath, name.Substring(OBB_ASSETS_PREFIX.Length));
        try
        {
            string dir = Path.GetDirectoryName(outFile);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            entry.ExtractToFile(outFile, true);
            return true;
        }
        catch (Exception exception)
        {
            Debug.LogError("can not extract " + name + ": " + exception.Message);
            return false;
        }
    }

    /// <summary>
    /// 扩展文件处理完成
    /// </summary>
    public void Complete()
    {
        Debug.Log("End ObbResolveLogic!!!");

        if (mAction != null)
        {
            mAction();
        }
        Destroy(this);
    }
}
