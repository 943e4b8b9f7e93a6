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
    /// Added on demand to the GameObject named Main.
    /// </summary>
    public static ObbResolveLogic Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("Main").AddComponent<ObbResolveLogic>();
            }
            return _instance;
        }
    }

    public void StartProcess(Action action)
    {
        mAction = action;

        LocalVersionData localVersion = AppVersionManager.Instance.LocalVersion;
        if (Application.platform != RuntimePlatform.Android || !localVersion.IsObbPackage)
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
        using (ZipArchive archive = ZipFile.OpenRead(obbFile))
        {
            int count = archive.Entries.Count;
            for (int i = 0; i < count; i++)
            {
                ExtractEntry(archive.Entries[i]);
                if ((i + 1) % EXTRACT_FILES_PER_FRAME == 0 || i + 1 == count)
                {
                    SimpleLoading.GetInstance().SetProgress((float)(i + 1) / count);
                    yield return null;
                }
            }
        }

        // Written only after a full unpack, so a broken one runs again on the next start.
        File.WriteAllText(flagFile, obbName);
        Complete();
    }

    /// <summary>
    /// Google Play keeps expansion files in "&lt;storage&gt;/Android/obb/&lt;package&gt;/", beside the
    /// app's "&lt;storage&gt;/Android/data/&lt;package&gt;/files", which is persistentDataPath. Null when
    /// "main.&lt;versionCode&gt;.&lt;package&gt;.obb" is not there, or the data folder is not laid out so.
    /// </summary>
    private static string FindMainObbFile(string versionCode)
    {
        string dataPath = Application.persistentDataPath.Replace('\\', '/');
        int dataIndex = dataPath.LastIndexOf("/Android/data/", StringComparison.Ordinal);
        if (dataIndex < 0)
        {
            return null;
        }
        string packageName = dataPath.Substring(dataIndex + "/Android/data/".Length).Split('/')[0];
        string obbFile = dataPath.Substring(0, dataIndex) + "/Android/obb/" + packageName + "/main." + versionCode + "." + packageName + ".obb";
        return File.Exists(obbFile) ? obbFile : null;
    }

    /// <summary>
    /// "assets/Script/Main.lua" goes to persistentDataPath/Script/Main.lua; other entries are
    /// skipped.
    /// </summary>
    private static void ExtractEntry(ZipArchiveEntry entry)
    {
        string name = entry.FullName;
        if (!name.StartsWith(OBB_ASSETS_PREFIX, StringComparison.Ordinal) || name.StartsWith(OBB_ENGINE_PREFIX, StringComparison.Ordinal) || name.EndsWith("/"))
        {
            return;
        }
        string outFile = Path.Combine(Application.persistentDataPath, name.Substring(OBB_ASSETS_PREFIX.Length));
        Directory.CreateDirectory(Path.GetDirectoryName(outFile));
        entry.ExtractToFile(outFile, true);
    }

    /// <summary>
    /// 扩展文件处理完成
    /// </summary>
    public void Complete()
    {
        Debug.Log("End ObbResolveLogic!!!");
        mAction();
        Destroy(this);
    }
}
