/*
 * Holds one CPU table entry as read from the JSON config: a CPU or board id, a frequency kept as
 * text, and a list of device levels that DeviceInfoList.GetCPULevel indexes by resolution level.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPUInfo
{
    public string CPUID = null;
    public int processCount = 4;
    public string cpu_freq = null;
    public List<DevicePropertyLevel> levelList;
    public DevicePropertyLevel level = DevicePropertyLevel.NORMAL;
    public string introduction = string.Empty;

    public CPUInfo()
    {
        processCount = 4;
        List<DevicePropertyLevel> v_levelList = new List<DevicePropertyLevel>();
        v_levelList.Add(DevicePropertyLevel.LOW);
        v_levelList.Add(DevicePropertyLevel.NORMAL);
        v_levelList.Add(DevicePropertyLevel.HIGH);
        this.levelList = v_levelList;
    } 
    
    public CPUInfo(string cpuId, int _processCount, float cpuFreq, string introduction = "")
    {
        processCount = 4;
        List<DevicePropertyLevel> v_levelList = new List<DevicePropertyLevel>();
        v_levelList.Add(DevicePropertyLevel.LOW);
        v_levelList.Add(DevicePropertyLevel.NORMAL);
        v_levelList.Add(DevicePropertyLevel.HIGH);
        this.levelList = v_levelList;
        CPUID = cpuId;
        processCount = _processCount;
        // Formatting with the invariant culture keeps a decimal point, so 2.2f becomes "2.2".
        // InitMapList uses this text as a key, and GetCPULevel parses it back the same way.
        cpu_freq = cpuFreq.ToString(System.Globalization.CultureInfo.InvariantCulture);
        this.introduction = introduction;
    }
}
