/*
 * Copies the files named in the packaged extract list from streaming assets into persistent
 * storage, once per package version, while updating the loading bar. CheckExtractStatus reads the
 * package version name and compares it with a flag file. On a mismatch, OnExtractFileResource
 * wipes persistent storage and runs up to eight OnExtractRun copies at a time. It then waits for
 * all of them to report, writes the flag and calls Complete, which runs the startup callback and
 * removes this component.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using LitJson;
using ZenroZa.Game;

public class ExtractTool : MonoBehaviour, IAppStartProcess
{
    private int mExtractFileCount = 0;
    private int mExtractFileNum = 0;
    private System.Action mAction = null;
    private string mVersionName = string.Empty;
    private int mCoroutineNum = 8;

    private static ExtractTool _instance = null;

    /// <summary>
    /// Lazily adds the component to the GameObject named Main; if there is no such object, it logs
    /// and returns null. After Complete destroys the component, Unity's null check treats the stale
    /// reference as null, so the next access adds a new one.
    /// </summary>
    public static ExtractTool Instance
    {
        get
        {
            if (_instance == null) {
                GameObject _mainObj = GameObject.Find("Main");
                if (_mainObj == null) {
                    Debug.LogError("can not find Main Gameobject!!!");
                }
                else {
                    _instance = _mainObj.AddComponent<ExtractTool>();
                }
            }
            return _instance;
        }
    }

    #region private method
    /// <summary>
    /// 设置进度信息
    /// </summary>
    /// <param name="count">count</param>
    /// <param name="totalCount">totalCount</param>
    private void SetProgress( int count, int totalCount )
    {
        // A zero total shows the bar as full instead of dividing by zero; otherwise 3 of 12 files
        // gives 0.25.
        if( totalCount != 0 ) {
			float progress = (float)count / totalCount;
			
			SimpleLoading.GetInstance().SetProgress(progress);
		}
		else {
			SimpleLoading.GetInstance().SetProgress(1f);
		}
    }
    #endregion
        
    #region public method
    /// <summary>
    /// 开始检查解压资源
    /// </summary>
    public void StartExtractResources()
    {
        StartCoroutine("CheckExtractStatus");
    }
    #endregion

    /// <summary>
    /// 检查资源的解压状态
    /// </summary>
    /// <returns></returns>
    private IEnumerator CheckExtractStatus()
    {
        WWW www = new WWW(PublicConst.PACKAGE_VERSION);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
            yield break;
        }
        LocalVersionData mLocalVersionData = JsonMapper.ToObject<LocalVersionData>(www.text);
        mVersionName = mLocalVersionData.VersionName;

        www.Dispose();
        www = null;

        // An empty version name only logs, so Complete is not reached and the startup callback is
        // not run.
        if (!string.IsNullOrEmpty(mVersionName))
        {
            if (File.Exists(PublicConst.EXTRACT_FLAG_FILE))
            {
                string flag_text = File.ReadAllText(PublicConst.EXTRACT_FLAG_FILE);
                // The flag holds the version name of the last finished extraction, so an unchanged
                // package skips copying.
                if (flag_text.Equals(mVersionName))
                {
                    Complete();
                }
                else
                {
                    StartCoroutine("OnExtractFileResource");
                }
            }
            else
            {
                StartCoroutine("OnExtractFileResource");
            }
        }
        else
        {
            Debug.LogError("can not find version file !!!");
        }
    }

    private IEnumerator OnExtractFileResource()
    {
        SimpleLoading.GetInstance().SetData(0f, CommonString.GetExtractNotice());

        // Deletes every top-level file and folder under persistent storage before copying, so
        // files from an older package cannot remain.
        ClearLocalResource();

        mExtractFileNum = 0;

        // Build the string path and run the URL request
        WWW www = new WWW(PublicConst.EXTRACT_FILE);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
            www.Dispose();
            yield break;
        }
        
        // Get all the file's name that we want to extract
        byte[] bts = www.bytes;
        string _temp = Application.persistentDataPath + "/tmp_extract.txt";

        // The downloaded list goes through a temporary file so that File.ReadAllLines can split it
        // into lines; each line is one relative path.
        Stream sr = File.Create(_temp);
        sr.Close();
        File.WriteAllBytes(_temp, bts);
        string[] files = File.ReadAllLines(_temp);

        www.Dispose();
        www = null;
        File.Delete(_temp);
        
        mExtractFileCount = files.Length;

        int nIdx = 0;
        while( nIdx < files.Length )
        {
            // StartCoroutine runs OnExtractRun up to its first yield straight away, so its slot
            // decrement is already visible here. This loop waits frame by frame while eight copies
            // are in flight.
            while( mCoroutineNum <= 0 )
            {
                yield return 1;
            }

            string file = files[nIdx].Trim();
            // Build the string path for the file that will be read
            string infile = Application.streamingAssetsPath + "/" + file;

            // Build the string path to where the file needs to be written
            string outfile = Application.persistentDataPath + "/" + file;
            string dir = Path.GetDirectoryName(outfile);

            // File.WriteAllBytes does not create folders, so each target folder is made before its
            // copy starts.
            if(!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            StartCoroutine( OnExtractRun(infile, outfile) );

            nIdx++;
        }

        // Every OnExtractRun raises the count even when its read or write fails, so this wait
        // always ends. Failed files are only logged, and the flag is still written.
        while( mExtractFileNum < mExtractFileCount )
        {
            yield return 1;
        }

        // The flag is written only after all copies report. A run stopped partway therefore leaves
        // no flag matching the new version, and the next launch extracts again.
        File.WriteAllText(PublicConst.EXTRACT_FLAG_FILE, mVersionName);

        Complete();
    }

    private IEnumerator OnExtractRun(string infile, string outfile)
    {
        // Takes one of the eight slots, which is handed back at the end whether the copy succeeded
        // or not.
        mCoroutineNum -= 1;

        WWW www = new WWW(infile);
        yield return www;

        if (www.isDone)
        {
            if ( string.IsNullOrEmpty( www.error ) )
            {
                try
                {
                    File.WriteAllBytes(outfile, www.bytes);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.Message);
                }
            }
            else
            {
                Debug.LogError( www.error );
            }
        }

        www.Dispose();
        www = null;

        mExtractFileNum++;

        SetProgress( mExtractFileNum, mExtractFileCount );

        mCoroutineNum += 1;
    }

    private void ClearLocalResource()
    {
        // delete file
        string[] files = Directory.GetFiles(Application.persistentDataPath, "*.*", SearchOption.TopDirectoryOnly);
        for (int i = 0; i < files.Length; ++i)
        {
            if (File.Exists(files[i]))
            {
                Debug.Log("delete file: " + files[i]);
                File.Delete(files[i]);
            }
        }
        // delete folder
        string[] dirs = Directory.GetDirectories(Application.persistentDataPath, "*", SearchOption.TopDirectoryOnly);
        for (int i = 0; i < dirs.Length; ++i)
        {
            if (Directory.Exists(dirs[i]))
            {
                Debug.Log("delete dir recursive: " + dirs[i]);
                Directory.Delete(dirs[i], true);
            }
        }
    }

    public void StartProcess(Action action)
    {
        mAction = action;
        StartExtractResources();
    }

    /// <summary>
    /// 资源解压完成
    /// </summary>
    public void Complete()
    {
        Debug.Log("End ExtractTool!!!");

        if (mAction != null)
        {
            mAction();
        }
        // Removes only this component, not the Main GameObject.
        Destroy(this);
    }
}
