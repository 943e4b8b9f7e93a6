/*
 * Holds the version numbers and download locations per platform, with "-1" as the default version.
 */
using UnityEngine;


/// <summary>
/// 服务器端获取的版本信息
/// </summary>
public class VersionData
{
    public string AndroidAppUrl;
    public string IOSAppUrl;

    public string AndroidVersion = "-1";
    public string IosVersion = "-1";
    public string WinVersion = "-1";

    public string AndroidResourcesUrl;
    public string IOSResourcesUrl;
    public string WINResourcesUrl;


    public string NewsPath;
}
