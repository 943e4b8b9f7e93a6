/*
 * Checks start-up: the default game runs the version check before the entry Lua, and a blank
 * preload line does not stop loading. VersionCheckTests writes a local Version.json whose
 * VersionPath is a file URL to a server.json beside it, so each test sets the server's answer on
 * disk. Those tests cover an up-to-date client, a newer app on iPhone and the update switch turned
 * off. Its last test calls GetNewerPart directly on version names.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartRunsTheVersionCheckThenTheEntryLuaThroughAWrap()
        {
            using (World world = new World())
            {
                world.RunUntil(() => world.Log.Contains("entry lua: client version 1.0.0.0"));
                Assert.NotNull(ZenroZa.Game.CGameApp.GetApp().scriptLua);
                Assert.Equal("1.0.0.0", ZenroZa.Game.CGameApp.STR_CLIENT_VERSION);
                // SimpleLoading sits under UIRoot and shows the version check's notice.
                UILabel tips = GameObject.Find("UIRoot/UI_SimpleLoading(Clone)/AnchorCenter/tips/m_tips_lb").GetComponent<UILabel>();
                Assert.Equal(CommonString.GetVersionCheckNotice(), tips.text);
            }
        }

        [Fact]
        public void ABlankLineInThePreloadListIsSkipped()
        {
            string assets = World.WithScript("LogUtil.Log('after the blank line')");
            // Main.lua, an empty line and Test.lua, each ending in CRLF; loading must pass the
            // empty entry and still run the chunk from WithScript.
            File.WriteAllText(Path.Combine(assets, "Script", "PreloadLua", "PreloadLua.txt"), "Main.lua\r\n\r\nTest.lua\r\n");
            using (World world = new World(RuntimePlatform.WindowsPlayer, assets))
            {
                world.RunUntil(() => world.Log.Contains("Lua loaded"));
                Assert.Contains("[Log] after the blank line", world.Log);
            }
        }
    }

    public class VersionCheckTests
    {
        /// <summary>
        /// Doubled braces are literal JSON braces for string.Format: {0} is the update switch and
        /// {1} is the server path.
        /// </summary>
        const string LocalVersion = "{{\"IsOpenVersionUpdate\": {0}, \"IsOpenLog\": true, \"VersionName\": \"1.2.3.4\", \"VersionPath\": \"{1}\"}}";

        static World StartWith(RuntimePlatform platform, bool update, string serverJson)
        {
            string assets = World.CopyStreamingAssets();
            string server = Path.Combine(assets, "server.json");
            File.WriteAllText(server, serverJson);
            File.WriteAllText(Path.Combine(assets, "Version.json"), string.Format(LocalVersion, update ? "true" : "false", "file://" + server));
            return new World(platform, assets);
        }

        [Fact]
        public void UpToDateCompletesAndLoadsLua()
        {
            using (World world = StartWith(RuntimePlatform.WindowsPlayer, true, "{\"WinVersion\": \"1.2.3.9\", \"NewsPath\": \"news\"}"))
            {
                world.RunUntil(() => world.Log.Contains("entry lua: client version 1.2.3.4"));
                Assert.Equal("news", ZenroZa.Game.CGameApp.newsContent);
                Assert.Null(PlayerLoop.LastOpenedURL);
            }
        }

        [Fact]
        public void NewerAppOpensTheStoreAndStops()
        {
            using (World world = StartWith(RuntimePlatform.IPhonePlayer, true, "{\"IosVersion\": \"1.3.0.0\", \"IOSAppUrl\": \"https://store.example/app\"}"))
            {
                world.RunUntil(() => PlayerLoop.LastOpenedURL != null);
                // Ten more frames pass before the log is checked for any line from the entry Lua.
                world.RunFrames(10);
                Assert.Equal("https://store.example/app", PlayerLoop.LastOpenedURL);
                Assert.DoesNotContain("entry lua", world.Log);
                UILabel tips = GameObject.Find("UIRoot/UI_SimpleLoading(Clone)/AnchorCenter/tips/m_tips_lb").GetComponent<UILabel>();
                Assert.Equal(CommonString.GetDownloadNewApkNotice(), tips.text);
            }
        }

        [Fact]
        public void UpdateSwitchedOffSkipsTheServer()
        {
            // "not read" is not JSON, so the test passes only because the switch being off means
            // the server file is never read, and ServerVersion stays null.
            using (World world = StartWith(RuntimePlatform.WindowsPlayer, false, "not read"))
            {
                world.RunUntil(() => world.Log.Contains("entry lua: client version 1.2.3.4"));
                Assert.Null(AppVersionManager.Instance.ServerVersion);
            }
        }

        [Fact]
        public void VersionPartsCompareInOrder()
        {
            Assert.Equal((int)VersionNameIndex.BIG_VERSION_UPDATE, AppVersionManager.GetNewerPart("2.0.0", "1.9.9"));
            Assert.Equal((int)VersionNameIndex.RESOURCES_UPDATE, AppVersionManager.GetNewerPart("1.2.4", "1.2.3.7"));
            // An older big part wins over a newer little part.
            Assert.Equal(-1, AppVersionManager.GetNewerPart("1.9.0", "2.0.0"));
            Assert.Equal(-1, AppVersionManager.GetNewerPart("-1", "1.0.0.0"));
        }
    }
}
