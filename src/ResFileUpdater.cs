using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using ZenroZa.Game;

/// <summary>
/// Resource update step. When resource update is on and the server's resources part is newer,
/// reads the file list at the platform's resources URL and downloads every listed file into
/// persistentDataPath, where ResourceManager and LuaLoader look first.
/// </summary>
public class ResFileUpdater : MonoBehaviour, IAppStartProcess
{
    /// <summary>
    /// The list at the resources URL: one file a line, its path relative to the resources URL
    /// and to persistentDataPath.
    /// </summary>
    private const string FILE_LIST_NAME = "files.txt";

    private Action mAction = null;

    private static ResFileUpdater _instance = null;

    /// <summary>
    /// Added on demand to the GameObject named Main.
    /// </summary>
    public static ResFileUpdater Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("Main").AddComponent<ResFileUpdater>();
            }
            return _instance;
        }
    }

    public void StartProcess(Action action)
    {
        mAction = action;

        string resourcesUrl = GetResourcesUrlToUpdate();
        if (resourcesUrl == null)
        {
            Complete();
            return;
        }
        StartCoroutine(UpdateResources(resourcesUrl));
    }

    /// <summary>
    /// The server's resources URL for this platform when an update is due, otherwise null.
    /// </summary>
    private string GetResourcesUrlToUpdate()
    {
        LocalVersionData localVersion = AppVersionManager.Instance.LocalVersion;
        VersionData serverVersion = AppVersionManager.Instance.ServerVersion;
        if (serverVersion == null || !localVersion.IsOpenResourcesUpdate)
        {
            return null;
        }

        // The step runs on Android and iOS only.
        string resourcesUrl = Application.platform == RuntimePlatform.Android ? serverVersion.AndroidResourcesUrl : serverVersion.IOSResourcesUrl;
        return AppVersionManager.GetNewerPart(AppVersionManager.Instance.GetServerVersionName(), localVersion.VersionName) == (int)VersionNameIndex.RESOURCES_UPDATE ? resourcesUrl : null;
    }

    /// <summary>
    /// A failed list or file is logged and skipped, and the step still completes: the game then
    /// runs on the files it has, and the next start checks again.
    /// </summary>
    private IEnumerator UpdateResources(string resourcesUrl)
    {
        SimpleLoading.GetInstance().SetData(0f, CommonString.GetResourcesUpdateNotice());

        WWW www = new WWW(resourcesUrl + "/" + FILE_LIST_NAME);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error + " " + resourcesUrl + "/" + FILE_LIST_NAME);
            Complete();
            yield break;
        }
        string[] files = www.text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        www.Dispose();

        for (int i = 0; i < files.Length; i++)
        {
            string file = files[i];
            string url = resourcesUrl + "/" + file;
            Task download = Task.Run(() => Download(url, Path.Combine(Application.persistentDataPath, file)));
            while (!download.IsCompleted)
            {
                yield return null;
            }
            if (download.IsFaulted)
            {
                Debug.LogError(download.Exception.InnerException.Message + " " + file);
            }

            SimpleLoading.GetInstance().SetProgress((float)(i + 1) / files.Length);
        }

        Complete();
    }

    /// <summary>
    /// Reads the response stream into the state's buffer and writes the buffer to its file, off
    /// the frame loop. The file is opened only once the server has answered, so a file that the
    /// server does not have leaves the one already there.
    /// </summary>
    private static void Download(string url, string outFile)
    {
        HttpWebResponse response = (HttpWebResponse)WebRequest.Create(url).GetResponse();
        Directory.CreateDirectory(Path.GetDirectoryName(outFile));
        WebReqState state = new WebReqState(outFile);
        state.WebResponse = response;
        state.OrginalStream = response.GetResponseStream();
        using (state.fs)
        using (state.WebResponse)
        {
            int read;
            while ((read = state.OrginalStream.Read(state.Buffer, 0, WebReqState.BufferSize)) > 0)
            {
                state.fs.Write(state.Buffer, 0, read);
            }
        }
    }

    /// <summary>
    /// 资源更新完成
    /// </summary>
    public void Complete()
    {
        Debug.Log("End ResFileUpdater!!!");
        mAction();
        // Like ExtractTool, the component removes itself after invoking the callback.
        Destroy(this);
    }
}
