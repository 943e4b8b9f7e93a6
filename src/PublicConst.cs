using UnityEngine;

/// <summary>
/// Names and paths of the packaged files. Paths that WWW reads are URLs; the flag file is a
/// plain file-system path.
/// </summary>
public static class PublicConst
{
    public const string STR_SCRIPT_FOLDER = "Script";
    public const string STR_SCRIPT_PRELOADLUAFILE_NAME = "PreloadLua.txt";
    public const string STR_TEMPLATE_FOLDER = "Template/";
    public const string STR_TEMPLATE_POSTNAME = ".json";
    public const string STR_RESOURCE_POSTNAME = ".assetbundle";
    public const string STR_SCENE_POSTNAME = ".unity3d";

    /// <summary>
    /// LocalVersionData as JSON.
    /// </summary>
    public static string PACKAGE_VERSION
    {
        get { return StreamingAssetsURL + "/Version.json"; }
    }

    /// <summary>
    /// One path per line, relative to StreamingAssets, of the files ExtractTool copies.
    /// </summary>
    public static string EXTRACT_FILE
    {
        get { return StreamingAssetsURL + "/ExtractList.txt"; }
    }

    public static string EXTRACT_FLAG_FILE
    {
        get { return Application.persistentDataPath + "/ExtractFlag.txt"; }
    }

    /// <summary>
    /// Asset bundles are built per platform, each into a folder of its own.
    /// </summary>
    public static string GetPlatformFolder(string fileName)
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                return "Android/" + fileName;
            case RuntimePlatform.IPhonePlayer:
                return "IOS/" + fileName;
            default:
                return "Windows/" + fileName;
        }
    }

    // On Android the path is already a jar:file:// URL.
    static string StreamingAssetsURL
    {
        get
        {
            string path = Application.streamingAssetsPath;
            return path.Contains("://") ? path : "file://" + path;
        }
    }
}
