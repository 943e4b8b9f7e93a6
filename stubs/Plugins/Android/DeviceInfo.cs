// Stand-in for the device-info plug-in com.melvotix.deviceinfo.DeviceInfo: fixed plausible values of one device (an msm8953 at 2.0 GHz).
namespace com.melvotix.deviceinfo
{
    public class DeviceInfo
    {
        // The maximum CPU frequency in kHz, as text.
        public static string GetMaxCpuFreq()
        {
            return "2016000";
        }

        // The game asks only for "ro.board.platform".
        public static string GetSystemProperty(string key)
        {
            return "msm8953";
        }
    }
}
