using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Starts the game as the Player does: a clean world, "Main Camera", "Main" with CGameApp,
    /// "UIRoot" with its camera, then frames. Everything the engine logs while it runs is kept in Log.
    /// </summary>
    public class World : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string StreamingAssets;
        public readonly string Persistent;
        readonly StringWriter log = new StringWriter();
        readonly TextWriter consoleOut = Console.Out;

        public World(RuntimePlatform platform = RuntimePlatform.WindowsPlayer, string streamingAssets = null, string resources = null, string persistent = null)
        {
            Persistent = persistent ?? Directory.CreateTempSubdirectory("game-tests").FullName;
            StreamingAssets = streamingAssets ?? Path.Combine(Root, "Assets", "StreamingAssets");
            PlayerLoop.Reset();
            PlayerLoop.Configure(platform, StreamingAssets, resources ?? Path.Combine(Root, "Assets", "Resources"), Persistent);
            Console.SetOut(log);
            GameObject mainCamera = new GameObject("Main Camera");
            mainCamera.tag = "MainCamera";
            mainCamera.transform.position = new Vector3(0f, 1f, -10f);
            mainCamera.AddComponent<Camera>();
            new GameObject("Main").AddComponent<ZenroZa.Game.CGameApp>();
            GameObject uiRoot = new GameObject("UIRoot");
            uiRoot.AddComponent<UIRoot>();
            GameObject camera = new GameObject("Camera");
            camera.transform.parent = uiRoot.transform;
            camera.AddComponent<Camera>();
            camera.AddComponent<UICamera>();
        }

        public string Log
        {
            get { return log.ToString(); }
        }

        /// <summary>
        /// Runs frames until the condition holds, or fails after the limit.
        /// </summary>
        public void RunUntil(Func<bool> condition, int maxFrames = 300)
        {
            for (int i = 0; i < maxFrames && !condition(); i++)
            {
                PlayerLoop.RunFrame();
                if (i > 30)
                {
                    System.Threading.Thread.Sleep(5);
                }
            }
            Assert.True(condition(), "condition not reached; log:\n" + Log);
        }

        public void RunFrames(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                PlayerLoop.RunFrame();
            }
        }

        /// <summary>
        /// A copy of the shipped StreamingAssets in a temporary folder, for a test to change.
        /// </summary>
        public static string CopyStreamingAssets()
        {
            return Copy("StreamingAssets");
        }

        /// <summary>
        /// A copy of the shipped Resources with these files (path, text) added or replaced.
        /// </summary>
        public static string ResourcesWith(params string[] pathsAndTexts)
        {
            string target = Copy("Resources");
            for (int i = 0; i < pathsAndTexts.Length; i += 2)
            {
                Write(Path.Combine(target, pathsAndTexts[i]), pathsAndTexts[i + 1]);
            }
            return target;
        }

        public static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        static string Copy(string folder)
        {
            string target = Directory.CreateTempSubdirectory("game-" + folder).FullName;
            string source = Path.Combine(Root, "Assets", folder);
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(target, Path.GetRelativePath(source, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return target;
        }

        /// <summary>
        /// A copy of the shipped StreamingAssets whose preload list also runs this Lua script.
        /// </summary>
        public static string WithScript(string lua)
        {
            string assets = CopyStreamingAssets();
            File.WriteAllText(Path.Combine(assets, "Script", "Test.lua"), lua);
            File.AppendAllText(Path.Combine(assets, "Script", "PreloadLua", "PreloadLua.txt"), "Test.lua\r\n");
            return assets;
        }

        /// <summary>
        /// Runs a Lua chunk in the game's state and returns its first result.
        /// </summary>
        public object Lua(string chunk)
        {
            object[] results = ZenroZa.Game.CGameApp.GetApp().scriptLua.DoString(chunk, "test");
            return results != null && results.Length > 0 ? results[0] : null;
        }

        public void Dispose()
        {
            Console.SetOut(consoleOut);
            PlayerLoop.Reset();
        }

        static string FindRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "Assets", "StreamingAssets")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }
    }
}
