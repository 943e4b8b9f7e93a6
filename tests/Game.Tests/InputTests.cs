/*
 * Each test starts a WindowsPlayer World with a Lua script, finishes building the scene in C#,
 * injects a drag with PlayerLoop.StartTouch and runs frames, then checks positions, visibility and
 * the Lua callbacks.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The device's touch as the Player's --drag sends it, through NGUI's camera and FingerGestures,
    /// and the preferences that outlive a start.
    /// </summary>
    public class InputTests
    {
        static World Start(string lua)
        {
            World world = new World(RuntimePlatform.WindowsPlayer, World.WithScript(lua));
            world.RunUntil(() => world.Log.Contains("Lua loaded"));
            return world;
        }

        [Fact]
        public void ADragOnAScrollViewMovesItsContentOutOfTheClipAndItRunsOnAndComesBack()
        {
            using (World world = Start(@"
                local cs = CallLuaScript.Instance
                view = cs:CreateGameObject('Scroll')
                cs:SetComponent(view, 'UIPanel')
                cs:RegScrollViewDragStartEvent(cs:SetComponent(view, 'UIScrollView'), 'OnScrollDragStart')
                cs:RegUICameraDragStartEvent('OnCameraDragStart')
                scrollStarts = 0
                function OnScrollDragStart(go) scrollStarts = scrollStarts + 1 end
                function OnCameraDragStart(go) cameraDragged = go == view end"))
            {
                GameObject view = GameObject.Find("Scroll");
                // The view is put under UIRoot, whose pixelSizeAdjustment scales the expected
                // movement below.
                view.transform.parent = GameObject.Find("UIRoot").transform;
                UIPanel panel = view.GetComponent<UIPanel>();
                panel.clipping = UIDrawCall.Clipping.SoftClip;
                // A 400 by 300 clip centred on the panel reaches 150 units up and down, so content
                // moved about 266.7 units (300 * 640 / 720) ends up outside it.
                panel.baseClipRegion = new Vector4(0f, 0f, 400f, 300f);
                UIScrollView scroll = view.GetComponent<UIScrollView>();
                scroll.movement = UIScrollView.Movement.Vertical;
                int momentumMoves = 0;
                scroll.onMomentumMove += () => momentumMoves++;
                GameObject item = new GameObject("Item");
                item.transform.parent = view.transform;
                UIWidget widget = item.AddComponent<UIWidget>();
                // One frame runs before the first visibility check.
                world.RunFrames(1);
                Assert.True(widget.isVisible);

                // Down, then five steps of 60 pixels up: 300 pixels are 300 * 640 / 720 UI units.
                PlayerLoop.StartTouch(view, new Vector2(20f, 300f), 5);
                world.RunFrames(6);
                float moved = 300f * GameObject.Find("UIRoot").GetComponent<UIRoot>().pixelSizeAdjustment;
                Assert.Equal(moved, item.transform.position.y, 2);
                // With Movement.Vertical, x stays at 0.
                Assert.Equal(0f, item.transform.position.x);
                Assert.False(widget.isVisible);
                // The drag-start callback fires once for the whole drag, not once per step;
                // Convert.ToInt64 accepts whatever numeric type the Lua number comes back as.
                Assert.Equal(1L, System.Convert.ToInt64(world.Lua("return scrollStarts")));
                // cameraDragged is true only if the UI camera's drag-start callback received the
                // Scroll view.
                Assert.True((bool)world.Lua("return cameraDragged"));

                // Released, it runs on, then springs back inside the clip.
                world.RunFrames(2);
                // Two more frames after release carry the content further up than where the finger
                // left it.
                Assert.True(item.transform.position.y > moved);
                Assert.True(momentumMoves > 0);
                world.RunUntil(() => widget.isVisible);
            }
        }

        [Fact]
        public void ADragOnTheScreenMovesTheMainSceneCameraThroughTheTouchManagerWithinItsBox()
        {
            using (World world = Start(@"
                local cs = CallLuaScript.Instance
                cs:SetComponent(cs:CreateGameObject('Camera Motion Boundaries'), 'BoxCollider')
                cs:SetupMainSceneCameraFollow():SetEnable(true)"))
            {
                GameObject.Find("Camera Motion Boundaries").GetComponent<BoxCollider>().size = new Vector3(8f, 8f, 40f);
                Transform camera = Camera.main.transform;
                world.RunFrames(1);

                // The camera goes against the finger by sensitivity 0.05 times each drag step, as
                // far as the box's side at x = -4.
                PlayerLoop.StartTouch(null, new Vector2(100f, -40f), 5);
                // Worked through: the finger moves 100 right and 40 down, so the camera would go
                // 100 * 0.05 = 5 left but stops at -4, and goes 40 * 0.05 = 2 up from y 1 to 3,
                // while z stays at -10; 60 frames are two seconds of game time.
                world.RunFrames(60);
                Assert.Equal(-4f, camera.position.x, 2);
                Assert.Equal(1f + 2f, camera.position.y, 2);
                Assert.Equal(-10f, camera.position.z, 2);
            }
        }
    }
}
