
/// <summary>
/// Holds a device's CPU, graphics and memory details, and a low, normal or high capability level.
/// </summary>
public struct DeviceInfo
{
    public string cpu_name;
    public float cpu_freq;
    public int graphicsMemorySize;
    public int processorCount;
    public int systemMemorySize;
    public string graphicsDeviceName;

}

public enum DevicePropertyLevel
{
    LOW,
    NORMAL,
    HIGH
}
