/*
 * Builds a throwaway copy of the game's Resources with extra view files, starts the Windows player
 * with Lua that opens one window, and drags over that window. These checks cover a dynamic grid, a
 * looping list, a gallery, scroll markers and a paging view. ResourcesWith copies the shipped tree
 * and then writes the extra files. Start passes it the window's view and a script that gives the
 * window its UI type and opens it. Drag starts a synthetic touch and then runs frames. TouchTests
 * reuses Start, Drag and ResourcesWith.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Scroll lists and paging views, each in a window of its own that Lua opens, dragged as the
    /// Player's --drag does.
    /// </summary>
    public class ScrollTests
    {
        // A copy of the shipped Resources with these files (path, content).
        internal static string ResourcesWith(params string[] files)
        {
            // Each call gets a new temporary folder, so calls never write into each other's copy.
            string resources = Directory.CreateTempSubdirectory("game-resources").FullName;
            string shipped = Path.Combine(World.Root, "Assets", "Resources");
            // Each file's path relative to Assets/Resources is recreated under the copy, with its
            // folders made first.
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(resources, Path.GetRelativePath(shipped, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // files alternates path and text: files[0] is a path and files[1] its content, and so
            // on. An odd count makes files[i + 1] throw, and a path whose folder is not in the
            // shipped tree makes WriteAllText throw, because no folder is created here.
            for (int i = 0; i < files.Length; i += 2)
            {
                File.WriteAllText(Path.Combine(resources, files[i]), files[i + 1]);
            }
            return resources;
        }

        // The game with the window's view (and other files), and Lua that opens the window after
        // running the given chunk.
        internal static World Start(string window, string view, string lua, params string[] files)
        {
            // The window's view goes last, at UI/<window>.prefab, so it overwrites any file at
            // that path among the caller's files.
            string resources = ResourcesWith(files.Concat(new[] { Path.Combine("UI", window + ".prefab"), view }).ToArray());
            // For example, window "UI_Grid" gives "UI_GridGetUIType = function() return 7 end".
            // The caller's chunk follows, which may define UI_GridInit, and the last statement
            // asks UIManger to show the window.
            lua = window + "GetUIType = function() return 7 end\n" + lua + "\nUIManger.Instance:ShowUIWindow('" + window + "')";
            World world = new World(RuntimePlatform.WindowsPlayer, World.WithScript(lua), resources);
            // The script runs as the entry Lua. The window is opened by its last statement, after
            // "Lua loaded" can appear.
            world.RunUntil(() => world.Log.Contains("Lua loaded"));
            // Two more frames pass before the test reads or touches the window.
            world.RunFrames(2);
            return world;
        }

        // A touch on the object at the path (null: the bare screen), moved in five steps, then up.
        internal static void Drag(World world, string path, float dx, float dy)
        {
            // The touch begins on the given object, or at the screen centre for null, and moves by
            // (dx, dy) in 5 steps. The 40 frames that follow must cover the release and any motion
            // after it, because the tests assert right after this returns.
            PlayerLoop.StartTouch(path == null ? null : GameObject.Find(path), new Vector2(dx, dy), 5);
            world.RunFrames(40);
        }

        // A 400x300 clip over a list scrolled up and down; 100x100 cells.
        const string Clip = @"
  view: UIPanel UIScrollView
    .UIPanel.clipping = SoftClip
    .UIPanel.baseClipRegion = 0,0,400,300
    .UIScrollView.movement = Vertical";

        [Fact]
        public void ADynamicGridLargerThanItsViewAnswersEachItemOnScreenWithItsCell()
        {
            // Cell centres start at (-150, 100), which puts the first cell's left and top edges on
            // those of the 400x300 clip centred at the origin. Eight items make each line of
            // 100x100 cells.
            string view = "UI_Grid: UIPanel" + Clip + @"
    grid: UIDynamicGrid
      .Transform.localPosition = -150,100,0
      .UIDynamicGrid.maxPerLine = 8
      .UIDynamicGrid.cellWidth = 100
      .UIDynamicGrid.cellHeight = 100
";
            string lua = @"
                function UI_GridInit(t)
                    grid = ExtensionTool.GetComponentInChildren(ExtensionTool.FindChildGo(t, 'grid'), UIDynamicGrid.GetClassType())
                    grid.cellPrefabPath = 'UI/Cell'
                    shown = {}
                    grid.onUpdateItem = function(cell, index) shown[index] = cell end
                    grid.itemsCount = 50
                end";
            // UI/Cell.prefab is a bare UIWidget, and the grid loads it through cellPrefabPath for
            // each cell it makes.
            using (World world = Start("UI_Grid", view, lua, "UI/Cell.prefab", "Cell: UIWidget"))
            {
                // Five columns by four rows of cells serve eight columns by seven rows of items.
                Drag(world, "UIRoot/UI_Grid/view", 0f, 200f);
                // Item 17 is row 2 (17 / 8) and column 1 (17 % 8).
                world.Lua("grid:ScrollTo(17)");
                UIDynamicGrid grid = GameObject.Find("UIRoot/UI_Grid/view/grid").GetComponent<UIDynamicGrid>();
                int answered = 0;
                // GetCell answers only items that hold a cell right now. Each such cell must be
                // the one Lua's onUpdateItem received for that index and must sit at column i % 8
                // and row i / 8. For example, item 17 sits at (100, -200, 0).
                for (int i = 0; i < 50; i++)
                {
                    Transform cell = grid.GetCell(i);
                    if (cell != null)
                    {
                        Assert.Same(cell, world.Lua("return shown[" + i + "]"));
                        Assert.Equal(new Vector3(i % 8 * 100f, -(i / 8) * 100f, 0f), cell.localPosition);
                        answered++;
                    }
                }
                int onScreen = 0;
                // Counts children that are active and also visible inside the panel's clip.
                for (int i = 0; i < grid.transform.childCount; i++)
                {
                    UIWidget cell = grid.transform.GetChild(i).GetComponent<UIWidget>();
                    onScreen += cell.gameObject.activeSelf && cell.isVisible ? 1 : 0;
                }
                // Rows 2 to 4 (ScrollTo brought row 2 whole into view), columns 0 to 3, are on
                // screen; all twenty cells hold an item, row 4's by recycling.
                Assert.Equal(12, onScreen);
                Assert.Equal(20, answered);
                // Item 36 is row 4 (36 / 8) and column 4, right of the visible columns 0 to 3, yet
                // it still holds a cell.
                Assert.NotNull(grid.GetCell(36));
            }
        }

        [Fact]
        public void ALoopScrollViewMovesTheFirstLineBelowTheLastWithTheNextDataIndices()
        {
            // Four items per line of 100x100 cells, and 24 children item0 to item23 make six
            // lines. For example, i = 3 adds "      item3: UIWidget".
            string view = "UI_Loop: UIPanel" + Clip + @"
    list: UIGrid LoopScrollView
      .Transform.localPosition = -150,100,0
      .UIGrid.maxPerLine = 4
      .UIGrid.cellWidth = 100
      .UIGrid.cellHeight = 100
" + string.Concat(Enumerable.Range(0, 24).Select(i => "      item" + i + ": UIWidget\n"));
            // Init gets a callback that appends each object it receives to calls, in the order
            // received.
            string lua = @"
                function UI_LoopInit(t)
                    calls = {}
                    local loop = ExtensionTool.GetComponentInChildren(ExtensionTool.FindChildGo(t, 'list'), LoopScrollView.GetClassType())
                    loop:Init(true, function(go) calls[#calls + 1] = go end, 38)
                end";
            using (World world = Start("UI_Loop", view, lua))
            {
                // Clears whatever Init's setup already reported, so only the drag's calls are
                // counted.
                world.Lua("calls = {}");
                Drag(world, "UIRoot/UI_Loop/view", 0f, 150f);
                // Moved items are renamed to their new data index, so the first line's four items
                // are looked up as 24 to 27.
                Transform list = GameObject.Find("UIRoot/UI_Loop/view/list").transform;
                for (int k = 0; k < 4; k++)
                {
                    Transform item = list.Find((24 + k).ToString());
                    Assert.Equal(new Vector3(k * 100f, -600f, 0f), item.localPosition);
                    // The k-th object passed to the callback is the moved item in column k.
                    Assert.Same(item.gameObject, world.Lua("return calls[" + (k + 1) + "]"));
                }
                // Exactly four calls are made, because one line moved.
                Assert.Null(world.Lua("return calls[5]"));
            }
        }

        [Fact]
        public void TheGalleryRescalesByTheDistanceFromTheCentreAndADragEndsWithTheNearestItemCentred()
        {
            // The 800-wide clip is centred on the origin. The grid of five items starts at x -300
            // and is both centred by UICenterOnChild and rescaled by the gallery.
            string view = @"UI_Gallery: UIPanel
  view: UIPanel UIScrollView
    .UIPanel.clipping = SoftClip
    .UIPanel.baseClipRegion = 0,0,800,300
    grid: UIGrid UICenterOnChild
      .Transform.localPosition = -300,0,0
      a: UIPanel UIWidget
      b: UIPanel UIWidget
      c: UIPanel UIWidget
      d: UIPanel UIWidget
      e: UIPanel UIWidget
  mask: UIPanel
  gallery: UIScrollGallery
    .UIScrollGallery.TargetScrollView = view
    .UIScrollGallery.TargetGrid = view/grid
    .UIScrollGallery.TargetCenterOn = view/grid
    .UIScrollGallery.TargetMaskPanel = mask
";
            string lua = @"
                function UI_GalleryInit(t)
                    gallery = ExtensionTool.GetComponentInChildren(ExtensionTool.FindChildGo(t, 'gallery'), UIScrollGallery.GetClassType())
                    gallery:RegisterCenterOnCallBack(function(go) centred = go end)
                end";
            using (World world = Start("UI_Gallery", view, lua))
            {
                Transform a = GameObject.Find("UIRoot/UI_Gallery/view/grid/a").transform;
                Transform b = GameObject.Find("UIRoot/UI_Gallery/view/grid/b").transform;
                // The grid's reposition centres a.
                world.RunUntil(() => world.Lua("return centred") != null);
                // MaxScale 3 then RepositionChild rescales each child by its distance from the
                // centre.
                world.Lua("gallery.MaxScale = 3 gallery:RepositionChild()");
                // Out of 400 + 200: a at the centre is whole, b at 200 two thirds.
                Assert.Equal(3f, a.localScale.x, 3);
                // Scale grows linearly from 1 at the far end to MaxScale at the centre, so b gets
                // 1 + (3 - 1) * 2/3 = 2.333.
                Assert.Equal(1f + 2f * 2f / 3f, b.localScale.x, 3);

                // 250 pixels left (222 units) leave b 22 short of the centre; it springs there.
                Drag(world, "UIRoot/UI_Gallery/view", -250f, 0f);
                // The callback registered in Init reports b as the newly centred item.
                Assert.Same(b.gameObject, world.Lua("return centred"));
                // After the spring, b's world x is 0, and it has reached the full MaxScale of 3.
                Assert.Equal(0f, b.position.x, 2);
                Assert.Equal(3f, b.localScale.x, 3);
            }
        }

        [Fact]
        public void TheScrollMarkersShowWhereTheListGoesOnAtBothEnds()
        {
            // Six 100-high rows from y 95 downward overflow the 300-high clip, so
            // disableDragIfFits still lets the view drag.
            string view = "UI_Marks: UIPanel" + Clip + @"
    .UIScrollView.disableDragIfFits = true
    list: UIGrid
      .Transform.localPosition = 0,95,0
      .UIGrid.arrangement = Vertical
      .UIGrid.cellHeight = 100
      i1: UIWidget
      i2: UIWidget
      i3: UIWidget
      i4: UIWidget
      i5: UIWidget
      i6: UIWidget
  marks: UIScrollViewEx
    .UIScrollViewEx.LeftScrollMark = marks/down
    .UIScrollViewEx.RightScrolMark = marks/up
    .UIScrollViewEx.ScrollViewHandle = view
    .UIScrollViewEx.UIGridHandle = view/list
    down:
    up:
";
            using (World world = Start("UI_Marks", view, ""))
            {
                Transform marks = GameObject.Find("UIRoot/UI_Marks/marks").transform;
                GameObject down = marks.Find("down").gameObject;
                GameObject up = marks.Find("up").gameObject;
                // At the start, only the object named down shows, because the list goes on below
                // the clip.
                Assert.True(down.activeSelf);
                Assert.False(up.activeSelf);
                // A drag of 600 upward, more than the list overflows, leaves the list at its far
                // end, so only up shows.
                Drag(world, "UIRoot/UI_Marks/view", 0f, 600f);
                Assert.False(down.activeSelf);
                Assert.True(up.activeSelf);
                // A drag of 800 downward brings the list back to its start, and the marks return
                // to their first state.
                Drag(world, "UIRoot/UI_Marks/view", 0f, -800f);
                Assert.True(down.activeSelf);
                Assert.False(up.activeSelf);
            }
        }

        [Fact]
        public void ADragViewTurnsTwoPagesAndOneBackEachFollowingTheFinger()
        {
            // Page 2 of 5, as SetSelect(2) and Init would leave it; the tween's end comes from the view.
            string view = @"UI_Pages: UIPanel
  page view: UIDragView TweenPosition
    .Transform.localPosition = -2272,0,0
    .TweenPosition.enabled = false
    .TweenPosition.onFinished = page view UIDragView.TweenFinished
    .UIDragView.Count = 5
    .UIDragView._CurrentIndex = 2
    .UIDragView.CurrentIndex = 2
    .UIDragView.DragCount = 2
    .UIDragView.CallBackFunction = OnPage
    p1: UIDragItem UIWidget
      .Transform.localPosition = 1136,0,0
    p2: UIDragItem UIWidget
      .Transform.localPosition = 2272,0,0
    p3: UIDragItem UIWidget
      .Transform.localPosition = 3408,0,0
";
            // OnPage stores its three arguments in page, which the test joins with spaces.
            using (World world = Start("UI_Pages", view, "function OnPage(panel, data, current) page = { panel, data, current } end"))
            {
                Transform pages = GameObject.Find("UIRoot/UI_Pages/page view").transform;
                // Two turns to the left, then one back: each follows the finger, then snaps a page on.
                string[] items = { "p2", "p3", "p1" };
                float[] moves = { -300f, -300f, 300f };
                float[] rests = { -3408f, -4544f, -3408f };
                // Each answer is panel, data and current joined; for example, "1 4 3" after the
                // first turn.
                string[] answers = { "1 4 3", "2 5 4", "2 2 3" };
                for (int i = 0; i < 3; i++)
                {
                    float from = pages.localPosition.x;
                    // The touch starts on the visible page's item, so the drag reaches the view
                    // through that child.
                    PlayerLoop.StartTouch(GameObject.Find("UIRoot/UI_Pages/page view/" + items[i]), new Vector2(moves[i], 0f), 5);
                    world.RunFrames(6);
                    Assert.Equal(from + moves[i], pages.localPosition.x, 2);
                    world.RunFrames(20);
                    Assert.Equal(rests[i], pages.localPosition.x, 2);
                    Assert.Equal(answers[i], world.Lua("return table.concat(page, ' ')"));
                }
                // Panel 1 went after panel 3 for page 4; panel 2, after panel 1 for page 5, came
                // back before panel 3 for page 2.
                Assert.Equal(4544f, GameObject.Find("UIRoot/UI_Pages/page view/p1").transform.localPosition.x, 2);
                // Panel 2 is back at 2 * 1136 = 2272.
                Assert.Equal(2272f, GameObject.Find("UIRoot/UI_Pages/page view/p2").transform.localPosition.x, 2);
            }
        }
    }
}
