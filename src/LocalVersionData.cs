using UnityEngine;

/// <summary>
/// 本地版本号数据结构
/// </summary>
public class LocalVersionData
{
    /// <summary>
    /// 本地的平台 0 安卓 1 IOS
    /// </summary>
    public int Platform;
    public bool IsOpenTestLogin;
    public bool IsOpenDebug;
    public bool IsOpenLog;
    /// <summary>
    /// The update and expansion flags default to on, so a config missing them still runs those
    /// steps.
    /// </summary>
    public bool IsOpenVersionUpdate = true;
    public bool IsOpenResourcesUpdate = true;
    public bool IsObbPackage = true;
    public string VersionCode = "1";
    public string VersionName = "-1";

    /// <summary>
    /// 版本配置文件路径
    /// </summary>
    public string VersionPath;
}
