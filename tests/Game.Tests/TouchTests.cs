/*
 * Opens small windows through ScrollTests.Start and drags with ScrollTests.Drag to check the
 * follow camera's drag switch and that Lua touch observers and listeners stop after removal. The
 * last test instead instantiates a prefab directly on a 1024x768 screen. It checks that two
 * camera-fitting scripts set the same orthographic size and that LookAtCamera faces the way the
 * main camera does.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The touch manager's events to Lua, the camera that a drag moves, and the scripts that fit
    /// the cameras to the screen.
    /// </summary>
    public class TouchTests
    {
        [Fact]
        public void ADragOnTheScreenMovesTheFollowCameraOnlyWhileDragIsOn()
        {
            // Two markers at x -20 and 20 match the x values of the two points given to
            // SetCameraMoveList.
            string view = "UI_Field: UIPanel\n  end_enemy:\n    .Transform.localPosition = -20,0,0\n  end_player:\n    .Transform.localPosition = 20,0,0\n";
            string lua = @"
                function UI_FieldInit(t)
                    follow = CallLuaScript.Instance:SetCameraFollow()
                    follow:SetCamerLimit()
                    follow:SetCamerDragCDTime(2)
                    follow:SetCameraMoveList('-20,1,-10:20,1,-10')
                    follow:SetDragEnable(true)
                end";
            using (World world = ScrollTests.Start("UI_Field", view, lua))
            {
                // Against the finger, by sensitivity 0.05 times the 200 pixels.
                ScrollTests.Drag(world, null, 200f, 0f);
                // The camera x moves from 0 to -10 on a 200-pixel drag to the right.
                Assert.Equal(-10f, Camera.main.transform.position.x, 2);
                world.Lua("follow:SetDragEnable(false)");
                // The same drag again must leave the camera where the first drag put it.
                ScrollTests.Drag(world, null, 200f, 0f);
                Assert.Equal(-10f, Camera.main.transform.position.x, 2);
            }
        }

        [Fact]
        public void LuaObserversAndListenersGetTouchEventsAndNoneAfterTheyAreRemoved()
        {
            // The target is under the centre of the screen, where a touch starts, in front of the
            // loading screen.
            string view = "UI_Touch: UIPanel\n  target: BoxCollider\n    .Transform.localPosition = 0,1,-5\n";
            // counts holds touch events, gesture events and target presses, in that order. The
            // observers and listener are added in the window's Init, after drag events are
            // enabled.
            string lua = @"
                tm = TouchManager.Instance()
                counts = { 0, 0, 0 }
                function OnTouch(e) counts[1] = counts[1] + 1 end
                function OnGesture(e) counts[2] = counts[2] + 1 end
                function OnTarget(e) counts[3] = counts[3] + 1 end
                function UI_TouchInit(t)
                    target = ExtensionTool.FindChildGo(t, 'target')
                    tm:AddTouchEventObserver(OnTouch)
                    tm:AddGestureEventObserver(OnGesture)
                    tm:AddObjectListener(target, OnTarget, 0)
                    tm:EnableDragEvent(true)
                end";
            using (World world = ScrollTests.Start("UI_Touch", view, lua))
            {
                // Down and up; the drag's start, four updates and end; the target pressed.
                ScrollTests.Drag(world, null, 30f, 0f);
                Assert.Equal("2 6 1", world.Lua("return table.concat(counts, ' ')"));
                // Each removal passes the same function as its add, and the listener is removed
                // with the same target and 0.
                world.Lua("tm:RemoveTouchEventObserver(OnTouch) tm:RemoveGestureEventObserver(OnGesture) tm:RemoveObjectListener(target, OnTarget, 0)");
                ScrollTests.Drag(world, null, 30f, 0f);
                // A second drag leaves the counts unchanged.
                Assert.Equal("2 6 1", world.Lua("return table.concat(counts, ' ')"));
            }
        }

        [Fact]
        public void OnANarrowerScreenTheCamerasFitAndABoardTurnsAsTheMainCamera()
        {
            // UI_Fit has no UIPanel, and it is instantiated straight from Resources rather than
            // opened as a window.
            string resources = ScrollTests.ResourcesWith("UI/UI_Fit.prefab",
                "UI_Fit:\n  board: LookAtCamera\n    .Transform.localEulerAngles = 0,90,0\n  fitA: Camera UIAccpet\n  fitB: Camera test1\n");
            using (World world = new World(RuntimePlatform.WindowsPlayer, null, resources))
            {
                // 1024x768 is 4:3, narrower than 1280:720.
                Screen.SetResolution(1024, 768, true);
                Transform fit = ((GameObject)Object.Instantiate(Resources.Load("UI/UI_Fit"))).transform;
                world.RunFrames(1);
                // The expected size is (1280 / 720) * (768 / 1024) = 1.7778 * 0.75 = 1.3333, for
                // both UIAccpet and test1.
                Assert.Equal(1280f / 720f * 768f / 1024f, fit.Find("fitA").GetComponent<Camera>().orthographicSize, 4);
                Assert.Equal(1280f / 720f * 768f / 1024f, fit.Find("fitB").GetComponent<Camera>().orthographicSize, 4);
                // board starts turned 90 degrees, so its forward matching the main camera's means
                // it was turned.
                Assert.Equal(Camera.main.transform.forward, fit.Find("board").forward);
            }
        }
    }
}
