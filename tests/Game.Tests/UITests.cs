/*
 * Tests UIManger windows and several widgets by running Lua against a resources copy. Start writes
 * the shop view and five one-line views into that copy and runs Prelude as the entry Lua. Tests
 * then call world.Lua, advance frames and read the log, which AssertInOrder searches for "[Log]
 * <line>" entries in sequence. Click sends OnClick by path through UICamera.Notify, without any
 * touch. Window looks under UIRoot, including inactive windows.
 */
using System.IO;
using System.Text.Json;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// UIManger's windows and the UI widgets, driven from Lua with views of the tests' own beside
    /// the shipped ones.
    /// </summary>
    public class UITests
    {
        // Window(name, type) gives a window its type and hooks that log "<name> <hook>".
        const string Prelude = @"
            M = UIManger.Instance
            function Window(name, uiType)
                _G[name .. 'GetUIType'] = function() return uiType end
                for _, hook in ipairs({ 'Init', 'OnShow', 'OnHide', 'OnResume', 'OnStop', 'OnDestroy', 'OnMaskLayerClick' }) do
                    _G[name .. hook] = function() LogUtil.Log(name .. ' ' .. hook) end
                end
            end
            Window('UI_A', 7)
            Window('UI_B', 7)
            Window('UI_Full', 1)
            Window('UI_Dialog', 3)
            Window('UI_Alert', 3)
            Window('UI_Shop', 7)
            function UI_ShopInit(t)
                shop = t
                local click = Extensions.MouseClick(ExtensionTool.FindChildTransform(t, 'buy'), function(sender, args)
                    clicked = sender.UserState
                end)
                click.UserState = 'item-7'
                CallLuaScript.Instance:SetToggleEvent(ExtensionTool.FindChildGo(t, 'toggle'))
            end
            function ShopOnToggleClick(toggle) toggled = toggle end
            function Child(name, type) return ExtensionTool.GetComponentInChildren(ExtensionTool.FindChildGo(shop, name), type.GetClassType()) end";

        /// <summary>
        /// buy is hooked by MouseClick in UI_ShopInit, and toggle by SetToggleEvent. count animates
        /// its label, and tabs selects a button with a font scale of 1.5 and the mark position (5,
        /// 6, 0) that AClickedTabGetsTheMarkAndItsStyle checks. path is filled by SetPathInfo.
        /// </summary>
        const string ShopView = @"UI_Shop: UIPanel
  buy: BoxCollider
  toggle: UIToggle BoxCollider
    .UIToggle.boundLuaName = Shop.Tab
  count: UILabel LabelValueAnimation
    .UILabel.text = 0
  tabs: TabSelectMarkAnimation
    .TabSelectMarkAnimation.TabBtnList = tabs/first, tabs/second
    .TabSelectMarkAnimation.SelectMarkTwn = tabs/mark
    .TabSelectMarkAnimation.SelectedBtnFontSize = 1.5
    .TabSelectMarkAnimation.SelectedBtnMarkPos = 5, 6, 0
    first: BoxCollider
      label: UILabel
    second: BoxCollider
      label: UILabel
      Remind:
    mark: TweenPosition
  path: UIPathCtrl
";

        // A copy of the shipped Resources with the windows' views added.
        static World Start()
        {
            // The shop view goes to UI/UI_Shop.prefab in the copy.
            string resources = World.ResourcesWith("UI/UI_Shop.prefab", ShopView);
            foreach (string name in new[] { "UI_A", "UI_B", "UI_Full", "UI_Dialog", "UI_Alert" })
            {
                // Each of the five windows gets a bare UIPanel view of its own name.
                File.WriteAllText(Path.Combine(resources, "UI", name + ".prefab"), name + ": UIPanel\n");
            }
            World world = new World(RuntimePlatform.WindowsPlayer, World.WithScript(Prelude), resources);
            world.RunUntil(() => world.Log.Contains("Lua loaded"));
            return world;
        }

        static void AssertInOrder(string log, params string[] lines)
        {
            // Each search starts where the previous match began, so the lines must appear in this
            // order. A line given twice in a row matches the same entry both times. The trailing
            // newline keeps a line from matching a longer line that starts with the same text.
            int at = 0;
            foreach (string line in lines)
            {
                at = log.IndexOf("[Log] " + line + "\n", at);
                Assert.True(at >= 0, line + " missing or out of order in:\n" + log);
            }
        }

        static void Click(string path)
        {
            // The object gets OnClick directly, with no raycast or touch.
            UICamera.Notify(GameObject.Find(path), "OnClick", null);
        }

        // The window under UIRoot, active or not.
        static GameObject Window(string name)
        {
            // Transform.Find also finds inactive children, which GameObject.Find would miss.
            Transform window = GameObject.Find("UIRoot").transform.Find(name);
            return window == null ? null : window.gameObject;
        }

        [Fact]
        public void AWindowIsShownHiddenAndDestroyedWithItsHooksInOrder()
        {
            using (World world = Start())
            {
                world.Lua("M:ShowUIWindow('UI_A')");
                world.RunFrames(1);
                world.Lua("M:HideUI('UI_A')");
                world.RunFrames(1);
                Assert.False(Window("UI_A").activeSelf);
                world.Lua("M:DestroyUI('UI_A')");
                world.RunFrames(1);
                // Init, OnShow, OnHide and OnDestroy must be logged in that order across show,
                // hide and destroy.
                AssertInOrder(world.Log, "UI_A Init", "UI_A OnShow", "UI_A OnHide", "UI_A OnDestroy");
                Assert.Null(Window("UI_A"));
                // The Lua number from GetUIState is converted to long to compare with the enum.
                Assert.Equal((long)UIWindowsState.Destroy, System.Convert.ToInt64(world.Lua("return M:GetUIState('UI_A')")));
            }
        }

        [Fact]
        public void AFullScreenWindowHidesTwoWindowsAndRestoresBoth()
        {
            using (World world = Start())
            {
                world.Lua("M:ShowUIWindow('UI_A') M:ShowUIWindow('UI_B')");
                world.RunFrames(1);
                // After two type-7 windows, the type-1 window is shown, and both earlier windows
                // go inactive.
                world.Lua("M:ShowUIWindow('UI_Full')");
                world.RunFrames(1);
                Assert.False(Window("UI_A").activeSelf);
                Assert.False(Window("UI_B").activeSelf);
                world.Lua("M:HideUI('UI_Full')");
                world.RunFrames(1);
                Assert.True(Window("UI_A").activeSelf);
                Assert.True(Window("UI_B").activeSelf);
                // When UI_Full hides, each window it hid gets OnShow and then OnResume, A before
                // B.
                AssertInOrder(world.Log, "UI_Full OnHide", "UI_A OnShow", "UI_A OnResume", "UI_B OnShow", "UI_B OnResume");
            }
        }

        [Fact]
        public void AModalWindowGetsTheMaskAndAMaskClickReachesItsHook()
        {
            using (World world = Start())
            {
                world.Lua("M:ShowUIWindow('UI_Dialog')");
                // Waits until the type-3 window's opening animation has ended.
                world.RunUntil(() => !(bool)world.Lua("return M:GetProperty('UI_Dialog').isPaneAnimationPlaying"));
                GameObject mask = GameObject.Find("UIRoot/UIMaskLayer");
                Assert.True(mask.activeSelf);
                // The mask sits one depth below the dialog's panel.
                Assert.Equal(GameObject.Find("UIRoot/UI_Dialog").GetComponent<UIPanel>().depth - 1, mask.GetComponent<UIPanel>().depth);
                Click("UIRoot/UIMaskLayer");
                Assert.Contains("[Log] UI_Dialog OnMaskLayerClick", world.Log);

                // With a second modal on top, only the top one gets the click.
                world.Lua("M:ShowUIWindow('UI_Alert')");
                world.RunUntil(() => !(bool)world.Lua("return M:GetProperty('UI_Alert').isPaneAnimationPlaying"));
                Click("UIRoot/UIMaskLayer");
                Assert.Contains("[Log] UI_Alert OnMaskLayerClick", world.Log);
                // UI_Dialog's hook ran only for the first click, and the second click went to
                // UI_Alert alone.
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(world.Log, "UI_Dialog OnMaskLayerClick"));

                // A new property reads its type from Lua on the first question too.
                Assert.True((bool)world.Lua(@"
                    local p = GameObjProperty.New()
                    p.GetUIType = function() return 3 end
                    p.panelAnimation = M:GetProperty('UI_Dialog').panelAnimation
                    return p:IsNeedPlayAnimation()"));
            }
        }

        [Fact]
        public void AClickReachesLuaThroughMouseClickWithTheUserStateLuaSet()
        {
            using (World world = Start())
            {
                // No frame runs between showing and clicking, so Init's click hook must be in
                // place when ShowUIWindow returns.
                world.Lua("M:ShowUIWindow('UI_Shop')");
                Click("UIRoot/UI_Shop/buy");
                Assert.Equal("item-7", world.Lua("return clicked"));
            }
        }

        [Fact]
        public void AToggleChangeReachesItsLuaFunctionThroughSetToggleEvent()
        {
            using (World world = Start())
            {
                world.Lua("M:ShowUIWindow('UI_Shop')");
                world.RunFrames(1);
                Click("UIRoot/UI_Shop/toggle");
                // The toggle's own UIToggle is what Lua's ShopOnToggleClick received.
                Assert.Same(GameObject.Find("UIRoot/UI_Shop/toggle").GetComponent<UIToggle>(), world.Lua("return toggled"));
            }
        }

        [Fact]
        public void AClickedTabGetsTheMarkAndItsStyle()
        {
            using (World world = Start())
            {
                world.Lua("M:ShowUIWindow('UI_Shop')");
                world.RunFrames(1);
                Transform first = GameObject.Find("UIRoot/UI_Shop/tabs/first/label").transform;
                Transform second = GameObject.Find("UIRoot/UI_Shop/tabs/second/label").transform;
                // Before any click, the first tab's label already has the selected scale of 1.5.
                Assert.Equal(1.5f, first.localScale.x);
                Click("UIRoot/UI_Shop/tabs/second");
                // Once the second label reaches 1.5, the first is back at 1 and Remind under the
                // second button sits at SelectedBtnMarkPos.
                world.RunUntil(() => second.localScale.x == 1.5f);
                Assert.Equal(1f, first.localScale.x);
                Assert.Equal(new Vector3(5, 6, 0), GameObject.Find("UIRoot/UI_Shop/tabs/second/Remind").transform.localPosition);
            }
        }

        [Fact]
        public void LuaRestartsAValueAnimationOverTheDurationItSets()
        {
            using (World world = Start())
            {
                // m_duration is set to 0.1 before the first frame of the shown window.
                world.Lua("M:ShowUIWindow('UI_Shop') count = Child('count', LabelValueAnimation) count.m_duration = 0.1");
                world.RunFrames(1);
                world.Lua("count:BeginLabelValueAnimation(100, true)");
                UILabel label = GameObject.Find("UIRoot/UI_Shop/count").GetComponent<UILabel>();
                // The label counts from 0 up to 100, within a limit of 10 passed to RunUntil.
                world.RunUntil(() => label.text == "100", 10);
                // A long duration and a restart put the label back to 0 one frame later, so
                // BeginValueAnimation starts over instead of continuing from 100.
                world.Lua("count.m_duration = 1000 count:BeginValueAnimation()");
                world.RunFrames(1);
                Assert.Equal("0", label.text);
            }
        }

        [Fact]
        public void SetPathInfoPlacesItsPointsAlongTheCurve()
        {
            using (World world = Start())
            {
                // Five segments from (0, 0, 0) to (100, 0, 0) give four inner points, at t = 0.2
                // to 0.8.
                world.Lua("M:ShowUIWindow('UI_Shop') Child('path', UIPathCtrl):SetPathInfo(5, {x = 0, y = 0, z = 0}, {x = 100, y = 0, z = 0}, 50, 50)");
                Transform path = GameObject.Find("UIRoot/UI_Shop/path").transform;
                Assert.Equal(4, path.childCount);
                for (int i = 1; i <= 4; i++)
                {
                    // Both control points at (50, 50): x = 150t(1-t) + 100t^3, y = 150t(1-t).
                    float t = i / 5f;
                    Vector3 point = path.GetChild(i - 1).localPosition;
                    // At t = 0.2, x = 150 * 0.2 * 0.8 + 100 * 0.008 = 24.8 and y = 24.
                    Assert.Equal(150 * t * (1 - t) + 100 * t * t * t, point.x, 3);
                    Assert.Equal(150 * t * (1 - t), point.y, 3);
                }
            }
        }

        [Fact]
        public void WriteJsonWritesTablesAsObjectsAndSequencesAsArrays()
        {
            using (World world = Start())
            {
                // The table holds a string, an integer, a sequence and a nested table with a float
                // and an empty table. It is written to save.json in the persistent folder.
                world.Lua("ExtensionTool.WriteJson({ name = 'hero', level = 3, items = { 'a', 'b' }, bag = { gold = 2.5, gems = {} } }, 'save.json')");
                JsonElement save = JsonDocument.Parse(File.ReadAllText(Path.Combine(world.Persistent, "save.json"))).RootElement;
                Assert.Equal("hero", save.GetProperty("name").GetString());
                // The raw text "3" shows the integer is written without a decimal part.
                Assert.Equal("3", save.GetProperty("level").GetRawText());
                Assert.Equal("[\"a\",\"b\"]", save.GetProperty("items").GetRawText());
                Assert.Equal(2.5, save.GetProperty("bag").GetProperty("gold").GetDouble());
                // The empty table is written as the object {}, not as an array.
                Assert.Equal(JsonValueKind.Object, save.GetProperty("bag").GetProperty("gems").ValueKind);
            }
        }
    }
}
