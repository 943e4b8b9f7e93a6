/*
 * Drives the game's asset loaders from Lua and C# and checks when, and with what, their callbacks
 * answer. Each test copies the shipped StreamingAssets, adds the files it needs, starts a World on
 * the copy, and runs frames until the callbacks it waits for have fired. The cases are a prefab
 * that is missing and then added, a scene bundle with its frame delay, and JSON config text with
 * or without a UTF-8 byte order mark.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LoadTests
    {
        /// <summary>
        /// Waits for "entry lua" in the log, so the game's Lua state is ready before a test calls
        /// world.Lua.
        /// </summary>
        static World Started(string assets)
        {
            World world = new World(streamingAssets: assets);
            world.RunUntil(() => world.Log.Contains("entry lua"));
            return world;
        }

        [Fact]
        public void MissingPrefabCallsBackWithNilAndLaterRequestsAreAnswered()
        {
            string assets = World.CopyStreamingAssets();
            using (World world = Started(assets))
            {
                // request passes the same path and the same answer as both callbacks, so one
                // request adds two entries. That gives two here, a third from the CallLuaScript
                // request, and two more for five.
                world.Lua(@"app = ZenroZa.Game.CGameApp.GetApp()
answers = {}
function answer(asset, module) answers[#answers + 1] = module .. ' ' .. tostring(asset ~= nil) end
function request(module) app:SetDefaultModuleAvatar('Ava/Late', module, answer, 'Ava/Late', answer) end
request('first')");
                world.RunUntil(() => Convert.ToInt32(world.Lua("return #answers")) == 2);
                // A second request, through CallLuaScript, gets its nil too.
                world.Lua("CallLuaScript.Instance:GameObjectNeedCallback('Ava/Late', function(asset) answer(asset, 'again') end)");
                world.RunUntil(() => Convert.ToInt32(world.Lua("return #answers")) == 3);
                Directory.CreateDirectory(Path.Combine(assets, "Windows", "Ava"));
                // Written into the copy's Windows folder, matching the World's default
                // WindowsPlayer platform, and only after the three nil answers.
                File.WriteAllText(Path.Combine(assets, "Windows", "Ava", "Late.assetbundle"), "Late: Transform\n");
                world.Lua("request('after')");
                world.RunUntil(() => Convert.ToInt32(world.Lua("return #answers")) == 5);
                Assert.Equal("first false,first false,again false,after true,after true", world.Lua("return table.concat(answers, ',')"));
            }
        }

        [Fact]
        public void SceneLoadCallsBackAfterItsFramesWithTheScenesOwnLevelAndNoAnalysis()
        {
            string assets = World.CopyStreamingAssets();
            Directory.CreateDirectory(Path.Combine(assets, "Windows"));
            // An empty City bundle is enough for the scene request to find a file.
            File.WriteAllText(Path.Combine(assets, "Windows", "City.unity3d"), "");
            using (World world = Started(assets))
            {
                world.Lua("ZenroZa.Game.CGameApp.GetApp().GameScene:LoadScene('City/Run', function() loaded = true end)");
                // After DELAY_FRAME frames the callback has not run and the level is still Empty,
                // so more frames are needed before the load finishes.
                world.RunFrames(ZenroZa.Game.SceneManager.DELAY_FRAME);
                Assert.Null(world.Lua("return loaded"));
                Assert.Equal("Empty", PlayerLoop.LoadedLevel);
                world.RunUntil(() => world.Lua("return loaded") != null);
                Assert.Equal("Run", PlayerLoop.LoadedLevel);
                // The finished bundle load is not joined: a second request is answered.
                string again = null;
                Framework.ResourceManager.Instance.LoadScene("City/Run", (asset, name, paramObjs) => again = name);
                world.RunUntil(() => again != null);
            }
        }

        [Fact]
        public void TextConfigReachesLuaWholeWithOrWithoutAByteOrderMark()
        {
            string assets = World.CopyStreamingAssets();
            Directory.CreateDirectory(Path.Combine(assets, "Template"));
            File.WriteAllText(Path.Combine(assets, "Template", "Empty.json"), "{}");
            // EF BB BF is the UTF-8 byte order mark; both files must reach Lua as the same two
            // characters.
            File.WriteAllBytes(Path.Combine(assets, "Template", "Marked.json"), new byte[] { 0xEF, 0xBB, 0xBF, (byte)'{', (byte)'}' });
            using (World world = Started(assets))
            {
                world.Lua(@"configs = {}
local function keep(text, name) configs[name] = text end
TextConfigLoader.Instance:LoadConfigFile('Empty', '.json', keep)
TextConfigLoader.Instance:LoadConfigFile('Marked', '.json', keep)");
                world.RunUntil(() => world.Lua("return configs.Marked") != null && world.Lua("return configs.Empty") != null);
                Assert.Equal("{}", world.Lua("return configs.Empty"));
                Assert.Equal("{}", world.Lua("return configs.Marked"));
            }
        }
    }
}
