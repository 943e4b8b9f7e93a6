using System;
using System.Collections.Generic;
using UnityEngine;
using Framework;
using LitJson;
using ZenroZa.Game;

/// <summary>
/// Posts client reports (errors, device info) as a form to the report URL that Lua sets. The post
/// goes through NetManager's HttpMessageManager, which calls onPost with the reply or onFail.
/// </summary>
public class ClientReport
{
    // Lua passes the other report types by number.
    public enum ReportType
    {
        DeviceInfo = 1,
    }

    private static string mReportUrl;

    public static void SetReportUrl(string url)
    {
        mReportUrl = url;
    }

    public static void Report(ReportType type, string content, HttpMessageManager.OnPostCallBack onPost, Action onFail)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        form["type"] = ((int)type).ToString();
        form["content"] = content;
        form["version"] = CGameApp.STR_CLIENT_VERSION;
        form["platform"] = Application.platform.ToString();
        form["device"] = SystemInfo.deviceModel;
        NetManager.Instance.HttpMessager.Post(mReportUrl, form, onPost, onFail);
    }

    /// <summary>
    /// Reports the device as JSON: the model and hardware figures, the CPU found by DeviceProperty
    /// and the device level in use.
    /// </summary>
    public static void PostDeviceInfo(HttpMessageManager.OnPostCallBack onPost, Action onFail)
    {
        DeviceProperty property = DeviceProperty.getInstance();
        Dictionary<string, object> info = new Dictionary<string, object>();
        info["deviceModel"] = SystemInfo.deviceModel;
        info["graphicsDeviceName"] = SystemInfo.graphicsDeviceName;
        info["graphicsMemorySize"] = SystemInfo.graphicsMemorySize;
        info["systemMemorySize"] = SystemInfo.systemMemorySize;
        info["processorCount"] = SystemInfo.processorCount;
        info["cpu_name"] = property.deviceInfo.cpu_name;
        info["cpu_freq"] = (double)property.deviceInfo.cpu_freq;
        info["level"] = property.Level.ToString();
        Report(ReportType.DeviceInfo, JsonMapper.ToJson(info), onPost, onFail);
    }
}
