/*
 * Starts the game on Android against a local HTTP server that answers a version file, a resources
 * list and one script, then checks the results of the update. It checks that the newer resources
 * are downloaded into the persistent folder, that the entry Lua that runs is the downloaded one,
 * and that the loading screen ends on the resources-update notice with a full progress bar. The
 * server loop runs on a background task while the listener is open, and answers paths it does not
 * know with a 404 and an empty body.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ResourceUpdateTests
    {
        const string NewMain = "LogUtil.Log('updated entry lua')\n";

        [Fact]
        public void ANewerResourcesVersionDownloadsItsFilesIntoThePersistentFolder()
        {
            // A listener on port 0 gets a free port from the system and is stopped at once, so the
            // HttpListener below can take that port under the same URL.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            string assets = World.CopyStreamingAssets();
            File.WriteAllText(Path.Combine(assets, "Version.json"), "{\"IsOpenVersionUpdate\": true, \"IsOpenResourcesUpdate\": true, \"IsOpenLog\": true, \"VersionName\": \"1.0.0.0\", \"VersionPath\": \"" + url + "version\"}");
            using (HttpListener listener = new HttpListener())
            using (World world = new World(RuntimePlatform.Android, assets))
            {
                // HttpListener prefixes must end in a slash, and url already does.
                listener.Prefixes.Add(url);
                listener.Start();
                // The preload list is listed but not found: the unpacked one must stay.
                Task.Run(async () =>
                {
                    // Serves requests one at a time for as long as the listener runs.
                    while (true)
                    {
                        HttpListenerContext context = await listener.GetContextAsync();
                        string body = null;
                        switch (context.Request.Url.AbsolutePath)
                        {
                            case "/version": body = "{\"AndroidVersion\": \"1.0.1.0\", \"AndroidResourcesUrl\": \"" + url + "res\"}"; break;
                            // The list names PreloadLua.txt, which this server answers with 404,
                            // and Main.lua, which it serves.
                            case "/res/files.txt": body = "Script/PreloadLua/PreloadLua.txt\nScript/Main.lua\n"; break;
                            case "/res/Script/Main.lua": body = NewMain; break;
                        }
                        // Known paths get 200 with their text as UTF-8, and unknown ones get 404
                        // with no bytes.
                        context.Response.StatusCode = body == null ? 404 : 200;
                        context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(body ?? ""));
                        context.Response.Close();
                    }
                });
                world.RunUntil(() => world.Log.Contains("Lua loaded"), 3000);
                Assert.Contains("updated entry lua", world.Log);
                // The persistent Main.lua must hold the server's text exactly.
                Assert.Equal(NewMain, File.ReadAllText(Path.Combine(world.Persistent, "Script", "Main.lua")));
                // The preload list must be exactly "Main.lua" with a CRLF ending, not the two-line
                // list the server sent.
                Assert.Equal("Main.lua\r\n", File.ReadAllText(Path.Combine(world.Persistent, "Script", "PreloadLua", "PreloadLua.txt")));
                GameObject loading = GameObject.Find("UIRoot/UI_SimpleLoading(Clone)");
                // The loading window's tips label is found by path under its clone, and it ends on
                // the resources-update notice.
                Assert.Equal(CommonString.GetResourcesUpdateNotice(), loading.transform.Find("AnchorCenter/tips/m_tips_lb").GetComponent<UILabel>().text);
                Assert.Equal(1f, loading.GetComponentInChildren<UIProgressBar>().value);
            }
        }
    }
}
