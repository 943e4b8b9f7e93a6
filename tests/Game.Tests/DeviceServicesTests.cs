/*
 * Each test starts a World for the given platform, optionally over a copied streaming-assets
 * folder, and runs Lua against the device-service wraps. It then checks the outcome through Lua
 * globals, the static scheduled and cancelled records on LocalNotification, the UniWebView
 * component, or the Live2D model read by reflection. Those records and
 * LocalNotificationCS.NotificationStatus are static, so the tests that use them clear them first
 * or restore them afterwards.
 */
using System.IO;
using System.Reflection;
using com.solvelix.unity_localnotification;
using live2d;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The device's services (sign-in and billing SDK, notifications, the web view, Live2D) as Lua
    /// reaches them through the wraps.
    /// </summary>
    public class DeviceServicesTests
    {
        static World Start(RuntimePlatform platform, string streamingAssets = null)
        {
            World world = new World(platform, streamingAssets);
            world.RunUntil(() => world.Log.Contains("Lua loaded"));
            return world;
        }

        [Fact]
        public void OnAndroidLoginFailsAndPaymentIsUnpaid()
        {
            using (World world = Start(RuntimePlatform.Android))
            {
                // No frames run before the asserts, so the Login and PayOrderForm callbacks must
                // already have been called when this Lua call returns.
                world.Lua(@"
                    local sdk = SDKAndroidLoginManager.Instance
                    sdk:Login(function(ok) login = ok end)
                    sdk:PayOrderForm('order-1', 'gem_100', '0.99',
                        function() paid = 'paid' end, function() paid = 'error' end, function() paid = 'cancel' end)");
                // The Lua false comes back as a boxed bool, which Assert.Equal compares with
                // false.
                Assert.Equal(false, world.Lua("return login"));
                Assert.Equal("error", world.Lua("return paid"));
            }
        }

        [Fact]
        public void OffAndroidTheSdkFailsAndNotificationsReachNoDevice()
        {
            using (World world = Start(RuntimePlatform.WindowsPlayer))
            {
                LocalNotification.scheduled.Clear();
                // pcall turns the thrown error into a result, so the string is the failure flag
                // followed by the error message.
                string login = (string)world.Lua(@"
                    local ok, err = pcall(function() SDKAndroidLoginManager.Instance:Login(function() end) end)
                    return tostring(ok) .. ' ' .. tostring(err)");
                Assert.StartsWith("false", login);
                Assert.Contains("off Android", login);
                world.Lua("LocalNotificationCS.SendNotification(1, 60, 'Energy', 'full', 'ticker', 'icon')");
                Assert.Empty(LocalNotification.scheduled);
            }
        }

        [Fact]
        public void NotificationsAreScheduledAndCancelledOnTheDeviceOnlyWhileSwitchedOn()
        {
            using (World world = Start(RuntimePlatform.Android))
            {
                LocalNotification.scheduled.Clear();
                LocalNotification.cancelled.Clear();
                // Restoring NotificationStatus in finally keeps a failing Lua call from leaving
                // notifications switched off for later tests.
                try
                {
                    world.Lua(@"
                        LocalNotificationCS.SendNotification(1, 3600, 'Energy', 'Your energy is full', 'ticker', 'icon')
                        LocalNotificationCS.SendRepeatingNotificationCustom(2, 60, 86400, 'Daily', 'Come back', 'ticker', 'icon', true, false, true)
                        LocalNotificationCS.CancelNotification(2)
                        LocalNotificationCS.NotificationStatus = false
                        LocalNotificationCS.SendNotificationCustom(3, 10, 'Off', 'not scheduled', 'ticker', 'icon', true, true, true, 0)");
                }
                finally
                {
                    LocalNotificationCS.NotificationStatus = true;
                }
                // Id 2 was scheduled and then cancelled, which drops it from scheduled and records
                // it in cancelled; id 3 was sent after the status was switched off, so only id 1
                // remains.
                Assert.Equal(new[] { 1 }, LocalNotification.scheduled.Keys);
                // The delay is kept exactly as the seconds argument was given, 3600.
                Assert.Equal(3600, LocalNotification.scheduled[1].delay);
                Assert.Equal("Energy", LocalNotification.scheduled[1].title);
                Assert.Equal(new[] { 2 }, LocalNotification.cancelled);
            }
        }

        [Fact]
        public void LoadHtmlShowsThePageInsetAndAPageMessageArrivesWhole()
        {
            using (World world = Start(RuntimePlatform.WindowsPlayer))
            {
                world.Lua(@"
                    local web = ExtensionTool.AddComponent(CallLuaScript.Instance:CreateGameObject('WebPage'), WebView.GetClassType())
                    web:LoadHtml('<p>news</p>', 40, 10, 60, 12)
                    web:ShowAlertInWebview(2.5, true)");
                GameObject page = GameObject.Find("WebPage");
                UniWebView view = page.GetComponent<UniWebView>();
                Assert.True(view.shown);
                Assert.Equal("<p>news</p>", view.page);
                // The last four arguments of LoadHtml become the insets in the same order.
                Assert.Equal(new UniWebViewEdgeInsets(40, 10, 60, 12), view.insets);
                // ShowAlertInWebview(2.5, true) runs one script, showAlert(2.5); the boolean does
                // not appear in it.
                Assert.Equal(new[] { "showAlert(2.5)" }, view.scripts);

                UniWebViewMessage received = default;
                view.OnReceivedMessage += (v, message) => received = message;
                page.SendMessage("ReceivedMessage", "uniwebview://close?url=http://a.b/c&x=1", SendMessageOptions.DontRequireReceiver);
                Assert.Equal("close", received.path);
                Assert.Equal("http://a.b/c", received.args["url"]);
                Assert.Equal("1", received.args["x"]);
            }
        }

        [Fact]
        public void ALive2DModelGetsItsTexturesInListOrderWithOneCachedAndOneMissing()
        {
            string assets = World.CopyStreamingAssets();
            Directory.CreateDirectory(Path.Combine(assets, "Windows"));
            Directory.CreateDirectory(Path.Combine(assets, "Template"));
            // Empty texture files are enough, because the asserts check only each texture's name
            // or null; tex_none.png is never written, so its load fails.
            File.WriteAllText(Path.Combine(assets, "Windows", "tex_b.png"), "");
            File.WriteAllText(Path.Combine(assets, "Windows", "tex_c.png"), "");
            File.WriteAllText(Path.Combine(assets, "Template", "girl.moc.bytes"), "moc");
            using (World world = Start(RuntimePlatform.WindowsPlayer, assets))
            {
                world.Lua(@"
                    local first = ExtensionTool.AddComponent(CallLuaScript.Instance:CreateGameObject('GirlB'), Live2dModelComponent.GetClassType())
                    first:InitData('girl', 'tex_b.png', 'idle')");
                Live2dModelComponent first = GameObject.Find("GirlB").GetComponent<Live2dModelComponent>();
                // Waiting for the first model's only texture leaves tex_b cached before the second
                // model asks for it.
                world.RunUntil(() => first.textureFiles[0] != null);
                // tex_b is cached now, so its load answers before tex_c's; tex_none fails.
                world.Lua(@"
                    local second = ExtensionTool.AddComponent(CallLuaScript.Instance:CreateGameObject('GirlCB'), Live2dModelComponent.GetClassType())
                    second:InitData('girl', 'tex_c.png,tex_b.png,tex_none.png', 'idle')");
                Live2dModelComponent second = GameObject.Find("GirlCB").GetComponent<Live2dModelComponent>();
                // live2DModel is private, so it is read by reflection and polled until it is set
                // before its textures are checked.
                FieldInfo modelField = typeof(Live2dModelComponent).GetField("live2DModel", BindingFlags.NonPublic | BindingFlags.Instance);
                world.RunUntil(() => modelField.GetValue(second) != null);
                Live2DModelUnity model = (Live2DModelUnity)modelField.GetValue(second);
                // Textures keep their list positions even though tex_b answered first: tex_c, then
                // tex_b, then null for the missing tex_none, whose failure is logged.
                Assert.Equal("tex_c", model.textures[0].name);
                Assert.Equal("tex_b", model.textures[1].name);
                Assert.Null(model.textures[2]);
                Assert.Contains("load texture2d error!", world.Log);
            }
        }
    }
}
