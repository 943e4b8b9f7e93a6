/*
 * Supplies the status texts shown during startup, such as extraction, version check, resource
 * update, expansion download, new-package notice and local check, each in a Chinese and an English
 * form. Every getter asks UseCN which form to return, so the language of all these messages is
 * switched in that one method.
 */
using UnityEngine;

/// <summary>
/// 公共显示的字符串
/// </summary>
public class CommonString  {
    /// <summary>
    /// Chinese texts; each has an English partner with the same name ending in _EN, and the getters
    /// pair them by hand, so a new message needs both strings and its own getter.
    /// </summary>
    private static readonly string mExtractNotice_CN = "正在解压游戏资源，不消耗网络流量，请稍等片刻...";
    private static readonly string mVersionCheckNotice_CN = "版本检查中...";
    private static readonly string mResourcesUpdateNotice_CN = "资源更新中";
    private static readonly string mObbDownloadNotice_CN = "正在准备下载游戏扩展包，请稍等!!!";
    private static readonly string mExtractObbNotice_CN = "正在解压扩展文件，不消耗网络流量，请稍等片刻...";
    
    private static readonly string mExtractNotice_EN = "Extracting game resource, the processing is free from download, please wait a moment";
    private static readonly string mVersionCheckNotice_EN = "Version check...";
    private static readonly string mResourcesUpdateNotice_EN = "Resources updating";
    private static readonly string mObbDownloadNotice_EN = "Please wait while preparing expansion contents";
    private static readonly string mExtractObbNotice_EN = "Extracting expansion contents,the processing is free from download, please wait a moment";

    private static readonly string mDownloadNewApkNotice_CN = "当前已有新版本，请前往下载";
    private static readonly string mDownloadNewApkNotice_EN = "A new version is available for download";

    private static readonly string mLocalResourcesCheckingNotice_CN = "正在检查本地资源...";
    private static readonly string mLocalResourcesCheckingNotice_EN = "Local resource check...";

    /// <summary>
    /// Returns false unconditionally, so each getter below returns its English text.
    /// </summary>
    private static bool UseCN()
    {
        return false;
    }

    /// <summary>
    /// Same shape as every getter here: one branch on UseCN, with no formatting or lookup.
    /// </summary>
    public static string GetDownloadNewApkNotice()
    {
        if (UseCN())
        {
            return mDownloadNewApkNotice_CN;
        }
        else
        {
            return mDownloadNewApkNotice_EN;
        }
    }

    /// <summary>
    /// ExtractTool shows this text while it copies streamed assets into persistent storage.
    /// </summary>
    public static string GetExtractNotice()
    {
        if (UseCN())
        {
            return mExtractNotice_CN;
        }
        else
        {
            return mExtractNotice_EN;
        }
    }

    public static string GetVersionCheckNotice()
    {
        if (UseCN())
        {
            return mVersionCheckNotice_CN;
        }
        else
        {
            return mVersionCheckNotice_EN;
        }
    }

    public static string GetResourcesUpdateNotice()
    {
        if (UseCN())
        {
            return mResourcesUpdateNotice_CN;
        }
        else
        {
            return mResourcesUpdateNotice_EN;
        }
    }

    public static string GetObbDownloadNotice()
    {
        if (UseCN())
        {
            return mObbDownloadNotice_CN;
        }
        else
        {
            return mObbDownloadNotice_EN;
        }
    }

    public static string GetExtractObbNotice()
    {
        if (UseCN())
        {
            return mExtractObbNotice_CN;
        }
        else
        {
            return mExtractObbNotice_EN;
        }
    }

    public static string GetLocalResourcesCheckingNotice()
    {
        if (UseCN())
        {
            return mLocalResourcesCheckingNotice_CN;
        }
        else
        {
            return mLocalResourcesCheckingNotice_EN;
        }
    }
}
