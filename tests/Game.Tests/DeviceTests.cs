/*
 * Checks how the game rates a device's level at start. On Android, the first World reads the CPU
 * list from a changed Resources copy and the screen size, picks NORMAL and lowers the resolution.
 * A second World on the same persistent folder keeps NORMAL without reading the CPU again. Off
 * Android, the level is LOW and the CPU name is empty.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void AnAndroidDeviceIsRatedFromTheCpuListAndScreenThenTheSavedLevelIsUsed()
        {
            // The device-info stand-in answers msm8953 at 2.0 GHz: the 1.8 entry is the nearest
            // below it, also where the locale writes a decimal comma. A 2560x1440 screen rates
            // HIGH, so that entry's third level.
            string resources = World.ResourcesWith("Config/cpuList.json",
                "{\"cpuList\": [{\"CPUID\": \"msm8953\", \"cpu_freq\": \"1.5\", \"levelList\": [0, 0, 0]}, {\"CPUID\": \"msm8953\", \"cpu_freq\": \"1.8\", \"levelList\": [0, 0, 1]}], \"modelInfoList\": []}");
            // Made once and passed to both worlds, so the second start can find what the first one
            // saved.
            string persistent = Directory.CreateTempSubdirectory("game-tests").FullName;
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The previous culture is kept and put back after the first world. Under de-DE, the
            // CPU list's "1.8" must still be read as one point eight.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            using (World world = new World(RuntimePlatform.Android, resources: resources, persistent: persistent))
            {
                Screen.SetResolution(2560, 1440, true);
                world.RunUntil(() => world.Log.Contains("entry lua"));
                // Lua numbers come back as double, so the enum is cast to match.
                Assert.Equal((double)DevicePropertyLevel.NORMAL, world.Lua("return ZenroZa.Game.CGameApp.GetApp().DeviceLevel"));
                Assert.Equal("msm8953", DeviceProperty.getInstance().deviceInfo.cpu_name);
                // A NORMAL device above 1920x1080 is lowered to 1280 wide.
                Assert.Equal(1280, Screen.width);
                Assert.Equal(720, Screen.height);
            }
            CultureInfo.CurrentCulture = culture;
            // HIGH differs from both NORMAL and the LOW a new rating would give, so NORMAL below
            // points to the saved level.
            DeviceProperty.getInstance().Level = DevicePropertyLevel.HIGH;
            using (World world = new World(RuntimePlatform.Android, resources: resources, persistent: persistent))
            {
                // Rated again, this screen would give LOW.
                world.RunUntil(() => world.Log.Contains("entry lua"));
                Assert.Equal((double)DevicePropertyLevel.NORMAL, world.Lua("return ZenroZa.Game.CGameApp.GetApp().DeviceLevel"));
                Assert.DoesNotContain("msm8953", world.Log);
            }
        }

        [Fact]
        public void OffAndroidThereIsNoPluginAndTheUnknownCpuRatesLow()
        {
            // The default platform is WindowsPlayer.
            using (World world = new World())
            {
                world.RunUntil(() => world.Log.Contains("entry lua"));
                Assert.Equal(DevicePropertyLevel.LOW, DeviceProperty.getInstance().Level);
                Assert.Equal(string.Empty, DeviceProperty.getInstance().deviceInfo.cpu_name);
            }
        }
    }
}
