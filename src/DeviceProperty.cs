/*
 * Decides the device's quality level once and keeps it in PlayerPrefs. On first run it loads the
 * JSON tables and reads the hardware info. It then rates the device by exact model, then by iPad
 * or iPhone in the model name, then by the CPU table combined with a screen-area level. Later runs
 * reuse the stored level. In both cases a non-HIGH level on a screen with more pixels than
 * 1920×1080 lowers the resolution.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class DeviceProperty : Singleton<DeviceProperty>
{	
    public DeviceInfoList devicenfoList = null;
	public DevicePropertyLevel Level = DevicePropertyLevel.HIGH;
    public DeviceInfo deviceInfo = new DeviceInfo();

    //分辨率及显存阀值
    private Dictionary<int, DevicePropertyLevel> resolutionLevelList = new Dictionary<int, DevicePropertyLevel>()
    {
        {3151872, DevicePropertyLevel.HIGH},
        {2304000, DevicePropertyLevel.HIGH},
        {2073600, DevicePropertyLevel.HIGH},
        {1024000, DevicePropertyLevel.NORMAL},
        {983040, DevicePropertyLevel.NORMAL},
        {921600, DevicePropertyLevel.NORMAL},  //标清
        {727040, DevicePropertyLevel.NORMAL},
        {786432, DevicePropertyLevel.LOW}
    };

	public static string mcpuListFilePath = Application.streamingAssetsPath + "/Template/cpuList.json";

    /// <summary>
    /// 存储档质量的key </summary>
    public static string LEVE_VALUE_KEY = "DEVICLE_LEVEL";

	public void StartInitDevecieInfo()
	{
        // A stored level skips detection entirely, so a level found earlier or set through
        // SetLevel is kept until the key is deleted.
        if (PlayerPrefs.HasKey(LEVE_VALUE_KEY))
        {
            Level = (DevicePropertyLevel)PlayerPrefs.GetInt(LEVE_VALUE_KEY);
            MatchingResolution();
        }
        else
        {
            string jsonStr = ( Resources.Load("Config/cpuList") as TextAsset ).text;
            LoadCpuListHandler(jsonStr);
        }
	}

    /// <summary>
    /// 加载机型解析配置文件
    /// </summary>
    /// <param name="text"></param>
    public void LoadCpuListHandler(string text)
    {
        // A null parse result becomes an empty table, which rates every device LOW unless its
        // model name contains iPad or iPhone. The level is saved before the resolution is changed.
        devicenfoList = JsonMapper.ToObject<DeviceInfoList>(text);
        if (devicenfoList == null)
        {
            devicenfoList = new DeviceInfoList();
        }
        devicenfoList.InitMapList();
        InitDeviceLevel();
        PlayerPrefs.SetInt(LEVE_VALUE_KEY, (int)Level);
        MatchingResolution();
    }

    public void MatchingResolution()
    {
        if (Level != DevicePropertyLevel.HIGH)
        {
            int screenArea = Screen.width * Screen.height;
            if (screenArea > 2073600)
            {
                int decreaseModifyWidth = 1136;
                if (Level == DevicePropertyLevel.NORMAL)
                {
                    decreaseModifyWidth = 1280;
                }
                // The height keeps the aspect ratio using integer division. A 2560×1440 screen at
                // NORMAL becomes 1280×(1280*1440/2560) = 1280×720, and at LOW it becomes 1136×639.
                int decreaseModifyHeight = decreaseModifyWidth * Screen.height / Screen.width;
                Screen.SetResolution(decreaseModifyWidth, decreaseModifyHeight, true);
            }
        }     
    }

	public void InitDeviceInfo()
	{		
		deviceInfo.graphicsMemorySize = SystemInfo.graphicsMemorySize;
        deviceInfo.systemMemorySize = SystemInfo.systemMemorySize;
        deviceInfo.processorCount = SystemInfo.processorCount;
        deviceInfo.graphicsDeviceName = SystemInfo.graphicsDeviceName;
        // The device-info plug-in is Android's: elsewhere the CPU stays unknown, which the table
        // rates LOW, after the model and Apple rules.
        deviceInfo.cpu_name = string.Empty;
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        using (var plugin = new AndroidJavaClass("com.melvotix.deviceinfo.DeviceInfo"))
        {
            double cpu_freq_value = double.Parse(plugin.CallStatic<string>("GetMaxCpuFreq"));
            // The returned text is parsed with the current culture, then divided by one million
            // and rounded to one decimal, so "2208000" gives 2.208, which is stored as 2.2.
            cpu_freq_value = System.Math.Round(cpu_freq_value / 1000000.0, 1);
            deviceInfo.cpu_freq = (float)cpu_freq_value;
            Debug.Log(deviceInfo.cpu_freq);

            deviceInfo.cpu_name = plugin.CallStatic<string>("GetSystemProperty", "ro.board.platform");
            Debug.Log(deviceInfo.cpu_name);
        }
	}

	public void InitDeviceLevel()
	{
        InitDeviceInfo();
        Level = CaculateProperQualityLevel();
	}



    /// <summary>
    /// 计算合适的设备档次
    /// </summary>
    private DevicePropertyLevel CaculateProperQualityLevel()
    {
        if (devicenfoList.IsContainsDeviceInfo(SystemInfo.deviceModel))
        {
            return devicenfoList.GetModelInfo(SystemInfo.deviceModel);
        }
        else
        {
            //苹果设备直接干高档次
            if (SystemInfo.deviceModel.Contains("iPad") || SystemInfo.deviceModel.Contains("iPhone"))
            {
                return DevicePropertyLevel.HIGH;
            }
            else
            {
                // The board name and frequency pick the CPU entry, and the screen-area level picks
                // the element of its levelList.
                return devicenfoList.GetCPULevel(deviceInfo.cpu_name, deviceInfo.processorCount, deviceInfo.cpu_freq, ResolutionLevel());
            }
        }    
    }

    /// <summary>
    /// 按照分辨率计算出的等级
    /// </summary>
    private DevicePropertyLevel ResolutionLevel()
    {
        // Returns the level of the first entry visited whose pixel-count threshold the screen area
        // reaches. A 640×480 screen (307200 pixels) reaches none and gets LOW.
        int area = Screen.width * Screen.height;
        foreach (var res in resolutionLevelList)
        {
            if (area >= res.Key)
            {
                return res.Value;
            }
        }
        return DevicePropertyLevel.LOW;
    }

    /// <summary>
    /// Only updates the field and PlayerPrefs; it does not call MatchingResolution or change
    /// Unity's quality settings.
    /// </summary>
    public void SetLevel(int level)
    {
        Level = (DevicePropertyLevel)level;
        PlayerPrefs.SetInt(LEVE_VALUE_KEY, (int)Level);
    }



    /// <summary>
    ///  根据具体品质设置质量
    /// </summary>
    private void SetQuality(DevicePropertyLevel level)
    {
        if (level == DevicePropertyLevel.LOW)
        {
            SetQuality(0);
        }
        else if (level == DevicePropertyLevel.NORMAL)
        {
            SetQuality(3);
        }
        else
        {
            SetQuality(5);
        }
    } 

	public void SetQuality(int value)
	{
		// Negative values are ignored, and values past the last defined quality level are clamped
		// to it, so 9 with six levels becomes 5. The level is applied with applyExpensiveChanges
		// set to false.
		if (value < 0) {
			return;
		}
		
		if (value >= QualitySettings.names.Length) {
			value = QualitySettings.names.Length -1;
		}
		
		currQuality = QualitySettings.GetQualityLevel ();
				
		if (value != currQuality) {
			QualitySettings.SetQualityLevel (value, false);
			currQuality = QualitySettings.GetQualityLevel ();
		}
	}

	private void afterQualityChange()
	{
		int currLevel = QualitySettings.GetQualityLevel ();
		// Quality level 2 gives a shader maximum LOD of 300.
		int maxLod = (currLevel + 1) * 100;
		Shader.globalMaximumLOD = maxLod;
	}

    /// <summary>
    /// 当前图像品质
    /// </summary>
    private int currQuality = 0;
}
