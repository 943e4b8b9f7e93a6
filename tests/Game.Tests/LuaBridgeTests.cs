/*
 * Each test hands a Lua script to a WindowsPlayer World through World.WithScript and waits for
 * "Lua loaded". It then checks the script's effects through world.Lua, the log, or the C# objects
 * the script touched.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Lua reaching C# through the wraps, from a script that the preload list runs at the start.
    /// </summary>
    public class LuaBridgeTests
    {
        static World Start(string lua)
        {
            World world = new World(RuntimePlatform.WindowsPlayer, World.WithScript(lua));
            world.RunUntil(() => world.Log.Contains("Lua loaded"));
            return world;
        }

        [Fact]
        public void EveryWrapIsRegisteredAndObjectsGoBothWays()
        {
            using (World world = Start(@"
                local app = ZenroZa.Game.CGameApp.GetApp()
                local scene = ZenroZa.Game.SceneManager.New(app)
                scene.NeedLoadCount = 4
                app.GameScene = scene
                touched = CallLuaScript.Instance:CreateGameObject('Touched')
                TouchManager.Instance():AddObjectListener(touched, function(ev)
                    LogUtil.Log('touch ' .. ev.TouchType .. ' ' .. ev.TouchIndex .. ' ' .. tostring(ev.TouchObject == touched))
                end, 0)"))
            {
                // Every RegisterLib(L, "name") in each *Wrap.cs under src must leave its name
                // reachable from Lua: for TouchManager the check evaluates return TouchManager ~=
                // nil, and the name serves as the failure message.
                foreach (string wrap in Directory.GetFiles(Path.Combine(World.Root, "src"), "*Wrap.cs"))
                {
                    // The pattern allows spaces around the parenthesis and after L, and it
                    // captures the quoted name up to the next quote.
                    foreach (Match lib in Regex.Matches(File.ReadAllText(wrap), @"RegisterLib\s*\(\s*L,\s*""([^""]+)"""))
                    {
                        Assert.True((bool)world.Lua("return " + lib.Groups[1].Value + " ~= nil"), lib.Groups[1].Value);
                    }
                }
                // The SceneManager made in Lua from the app went back into the app's field.
                Assert.Equal(4, ZenroZa.Game.CGameApp.GetApp().GameScene.NeedLoadCount);

                // The Lua listener became an Action<TouchEvent>; TouchType is TouchEventBase's field.
                FingerEvent finger = new FingerEvent();
                // A finger with index 1 over Touched, passed to OnFingerDown, must reach the Lua
                // listener as touch type 0, index 1 and the very object Lua created, which logs
                // touch 0 1 true.
                finger.Finger = new FingerGestures.Finger();
                finger.Finger.Index = 1;
                finger.Selection = GameObject.Find("Touched");
                TouchManager.Instance().OnFingerDown(finger);
                Assert.Contains("touch 0 1 true", world.Log);
            }
        }

        [Fact]
        public void OverloadsAreChosenByTheArgumentTypes()
        {
            using (World world = Start(@"
                local app = ZenroZa.Game.CGameApp.GetApp()
                intScene = ZenroZa.Game.SceneManager.New(app)
                strScene = ZenroZa.Game.SceneManager.New(app)
                local HOTween = Holoville.HOTween.HOTween
                local TweenParms = Holoville.HOTween.TweenParms
                HOTween.To(intScene, 0.2, TweenParms.New():Prop('NeedLoadCount', 100):IntId(7))
                HOTween.To(strScene, 0.2, TweenParms.New():Prop('NeedLoadCount', 100):Id('7'))
                HOTween.Pause(7)"))
            {
                // 20 frames, about 0.67 s, outlast both 0.2 s tweens.
                world.RunFrames(20);
                // A number picks Pause(int), not Pause(string): only the tween with int id 7 stopped.
                Assert.Equal(0L, System.Convert.ToInt64(world.Lua("return intScene.NeedLoadCount")));
                Assert.Equal(100L, System.Convert.ToInt64(world.Lua("return strScene.NeedLoadCount")));
            }
        }

        [Fact]
        public void NilIsNullAsAnArgumentAndAnErrorAsSelf()
        {
            using (World world = Start(@"
                LuaEventBridge.Instance:SetEventHandler(function(id, go) LogUtil.Log('event ' .. id .. ' ' .. tostring(go)) end)
                LuaEventBridge.Instance:SendToLuaEvent('UI_EVENT_NIL', nil)
                local ok, err = pcall(CallLuaScript.CreateGameObject, nil, 'x')
                LogUtil.Log('nil self ' .. tostring(ok) .. ' ' .. err)"))
            {
                // tostring of the nil the handler received gives the word nil.
                Assert.Contains("event UI_EVENT_NIL nil", world.Log);
                Assert.Contains("nil self false", world.Log);
                // The failed call created no object named x.
                Assert.Null(GameObject.Find("x"));
            }
        }

        [Fact]
        public void AnEnumArrivesAsANumber()
        {
            using (World world = Start("eventType = TouchEventBase.New(3).TouchType"))
            {
                // The number Lua read from TouchType must equal E_TouchType.Dragging's numeric
                // value.
                Assert.Equal((long)E_TouchType.Dragging, System.Convert.ToInt64(world.Lua("return eventType")));
            }
        }

        [Fact]
        public void ALuaErrorInACallbackIsLoggedAndTheFramesGoOn()
        {
            using (World world = Start(@"
                clicks = 0
                LuaEventBridge.Instance:SetEventHandler(function(id, go)
                    clicks = clicks + 1
                    error('click failed ' .. id)
                end)"))
            {
                GameObject button = new GameObject("Buy");
                // The event id Buy reaches the handler as UI_EVENT_Buy, as the expected log line
                // shows.
                button.AddComponent<UIEventSender>().eventID = "Buy";
                world.RunFrames(1);
                UICamera.Notify(button, "OnClick", null);
                world.RunFrames(1);
                // A second click after the first error still reaches the handler, so clicks ends
                // at 2 and the frames in between kept running.
                UICamera.Notify(button, "OnClick", null);
                world.RunFrames(1);
                Assert.Contains("click failed UI_EVENT_Buy", world.Log);
                Assert.Equal(2L, System.Convert.ToInt64(world.Lua("return clicks")));
            }
        }
    }
}
