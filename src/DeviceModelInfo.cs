/*
 * One device-model table entry: a model string matched against SystemInfo.deviceModel, and the
 * level that model gets.
 */
using UnityEngine;

public class DeviceModelInfo {
	public string modelID = null;
	public DevicePropertyLevel level = DevicePropertyLevel.NORMAL;
	public string introduction = null;
	public DeviceModelInfo()
    {			
	}

    public DeviceModelInfo(string modelId, string introduction = "")
    {
        this.modelID = modelId;
        this.introduction = introduction;
    }
}
