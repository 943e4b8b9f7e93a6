/*
 * Holds the CPU and device-model tables deserialized from JSON and turns them into lookup maps.
 * InitMapList must run after the lists are filled and before any lookup, because
 * IsContainsDeviceInfo, GetModelInfo and GetCPULevel read only the maps. CPU entries are grouped
 * by CPUID and then by frequency text, and models are keyed by modelID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class DeviceInfoList
{
    public List<CPUInfo> cpuList = new List<CPUInfo>();
    public List<DeviceModelInfo> modelInfoList = new List<DeviceModelInfo>();

    private Dictionary<string, Dictionary<string, CPUInfo>> cpuMapList = new Dictionary<string, Dictionary<string, CPUInfo>>();
    private Dictionary<string, DeviceModelInfo> modelMapList = new Dictionary<string, DeviceModelInfo>();
    public DeviceInfoList()
    {

    }

    public void InitMapList()
    {
        for (int i = 0; i < cpuList.Count; i++)
        {
            // A later entry with the same CPUID and frequency text replaces the earlier one. A
            // null CPUID or frequency makes the Dictionary calls throw.
            string _key = cpuList[i].CPUID;
            if (cpuMapList.ContainsKey(_key))
            {
                Dictionary<string, CPUInfo> _curList = cpuMapList[_key];
                if (_curList.ContainsKey(cpuList[i].cpu_freq))
                {
                    _curList[cpuList[i].cpu_freq] = cpuList[i];
                }
                else
                {
                    _curList.Add(cpuList[i].cpu_freq, cpuList[i]);
                }
            }
            else
            {
                Dictionary<string, CPUInfo> _curList = new Dictionary<string, CPUInfo>();
                _curList.Add(cpuList[i].cpu_freq, cpuList[i]);
                cpuMapList.Add(cpuList[i].CPUID, _curList);
            }
		}

        for (int i = 0; i < modelInfoList.Count; i++)
        {
            // For models the first entry with a given modelID wins, and later duplicates are
            // skipped.
            if (!modelMapList.ContainsKey(modelInfoList[i].modelID))
            {
                modelMapList.Add(modelInfoList[i].modelID, modelInfoList[i]);
            }
		}
    }

    /// <summary>
    /// 配置文件时添加数据，程序请勿调用!!!
    /// </summary>
    public void AddCPUToList(CPUInfo info)
    {
        cpuList.Add(info);
    }

    /// <summary>
    /// 配置文件时添加数据，程序请勿调用!!!
    /// </summary>
    public void AddModelInfoToList(DeviceModelInfo info)
    {
        modelInfoList.Add(info);
    }

    public bool IsContainsDeviceInfo(string modelId)
    {
        return modelMapList.ContainsKey(modelId);
    }

    /// <summary>
    /// 通过型号获取设备等级 
    /// </summary>
    public DevicePropertyLevel GetModelInfo(string modelId)
    {
        if (modelMapList.ContainsKey(modelId))
        {
            return modelMapList[modelId].level;
        }
        return DevicePropertyLevel.LOW;
    }
	
	/// <summary>
    /// 通过CPUID,核数和主频和评级来确认cpu等级 
	/// </summary>
    public DevicePropertyLevel GetCPULevel(string cpuId, int processCount, float cpuFreq, DevicePropertyLevel resolutionLevel)
    {
        // Starts from the first frequency visited and switches to any entry whose frequency is
        // below the device's but above the current pick. With entries visited as 1.8, 2.2, 2.6 and
        // a device at 2.4, the pick goes from 1.8 to 2.2 and stays there. A device slower than
        // every entry keeps the first one visited.
        if (cpuMapList.ContainsKey(cpuId))
        {
            //挑选最适合的历史机型
            CPUInfo info = null;
            foreach (var h_info in cpuMapList[cpuId])
            {
                if (info == null)
                {
                    info = h_info.Value;
                }
                if (cpuFreq > float.Parse(h_info.Key, CultureInfo.InvariantCulture) && float.Parse(info.cpu_freq, CultureInfo.InvariantCulture) < float.Parse(h_info.Key, CultureInfo.InvariantCulture))
                {
                    info = h_info.Value;
                }
            }
            // The resolution level's integer value is the index into the chosen entry's levelList,
            // so that list needs an element for every level that can be passed.
            return info.levelList[(int)resolutionLevel];
        }
        return DevicePropertyLevel.LOW;
    }

}
