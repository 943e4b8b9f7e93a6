using UnityEngine;
using System;
using System.Collections;
using LitJson;
using ZenroZa.Game;

/// <summary>
/// Reads the packaged version file, then, when version update is on, the server's version file,
/// and compares this platform's server version with the local one part by part. A newer big or
/// little version sends the player to the app store and stops the start chain; a newer resources
/// part is left to ResFileUpdater.
/// </summary>
public class AppVersionManager : MonoBehaviour, IAppStartProcess
{
    private Action mAction = null;

    private static AppVersionManager _instance = null;

    /// <summary>
    /// Added on demand to the GameObject named Main. Returns null if there is none.
    /// </summary>
    public static AppVersionManager Instance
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
                    _instance = _mainObj.AddComponent<AppVersionManager>();
                }
            }
            return _instance;
        }
    }

    public LocalVersionData LocalVersion { get; private set; }
    public VersionData ServerVersion { get; private set; }

    public void StartProcess(Action action)
    {
        mAction = action;
        StartCoroutine(CheckVersion());
    }

    private IEnumerator CheckVersion()
    {
        SimpleLoading.GetInstance().SetData(0f, CommonString.GetVersionCheckNotice());

        WWW www = new WWW(PublicConst.PACKAGE_VERSION);
        yield return www;
        // As in ExtractTool, a missing version file stops the start chain here.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
            yield break;
        }
        LocalVersion = JsonMapper.ToObject<LocalVersionData>(www.text);
        www.Dispose();

        CGameApp.isOpenTestLogin = LocalVersion.IsOpenTestLogin;
        CGameApp.isOpenDebug = LocalVersion.IsOpenDebug;
        CGameApp.isOpenLog = LocalVersion.IsOpenLog;
        CGameApp.STR_CLIENT_VERSION = LocalVersion.VersionName;
        LogUtil.LogOn = LocalVersion.IsOpenLog;

        if (!LocalVersion.IsOpenVersionUpdate)
        {
            Complete();
            yield break;
        }

        www = new WWW(LocalVersion.VersionPath);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error + " " + LocalVersion.VersionPath);
            yield break;
        }
        ServerVersion = JsonMapper.ToObject<VersionData>(www.text);
        www.Dispose();
        CGameApp.newsContent = ServerVersion.NewsPath;

        int newerPart = GetNewerPart(GetServerVersionName(), LocalVersion.VersionName);
        if (newerPart == (int)VersionNameIndex.BIG_VERSION_UPDATE || newerPart == (int)VersionNameIndex.LITTLE_VERSION_UPDATE)
        {
            SimpleLoading.GetInstance().SetText(CommonString.GetDownloadNewApkNotice());
            string appUrl = GetAppUrl();
            if (!string.IsNullOrEmpty(appUrl))
            {
                Application.OpenURL(appUrl);
            }
            yield break;
        }

        // A newer resources part, or none: ResFileUpdater, where the platform runs it, fetches
        // the resources.
        Complete();
    }

    /// <summary>
    /// This platform's version on the server.
    /// </summary>
    public string GetServerVersionName()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return ServerVersion.AndroidVersion;
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return ServerVersion.IosVersion;
        }
        return ServerVersion.WinVersion;
    }

    private string GetAppUrl()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return ServerVersion.AndroidAppUrl;
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return ServerVersion.IOSAppUrl;
        }
        return null;
    }

    /// <summary>
    /// The first part, big, little or resources, in which the server version is newer than the
    /// local one, or -1. A part that is older on the server ends the comparison; a missing part
    /// counts as 0.
    /// </summary>
    public static int GetNewerPart(string serverVersion, string localVersion)
    {
        string[] server = serverVersion.Split('.');
        string[] local = localVersion.Split('.');
        for (int i = (int)VersionNameIndex.BIG_VERSION_UPDATE; i <= (int)VersionNameIndex.RESOURCES_UPDATE; i++)
        {
            int serverPart = GetPart(server, i);
            int localPart = GetPart(local, i);
            if (serverPart != localPart)
            {
                return serverPart > localPart ? i : -1;
            }
        }
        return -1;
    }

    private static int GetPart(string[] parts, int index)
    {
        int value = 0;
        if (index < parts.Length)
        {
            int.TryParse(parts[index], out value);
        }
        return value;
    }

    public void Complete()
    {
        Debug.Log("End AppVersionManager!!!");
        SimpleLoading.GetInstance().SetProgress(1f);

        if (mAction != null)
        {
            mAction();
        }
    }
}
