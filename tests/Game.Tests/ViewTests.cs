/*
 * Drives the game through World and checks what a player would see. One test turns on debugging in
 * a copied StreamingAssets, preloads a Lua line that logs an error, and clicks the console button
 * to find that error shown. The other two build prefabs from text placed in a copied Resources
 * folder. They check the references, numbers, enums and assets those prefabs set, and that a clip
 * played once stops after its length. Every test holds its World in a using block, so Dispose
 * restores console output and resets the player loop.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ViewTests
    {
        [Fact]
        public void TheDebugConsoleShowsTheLinesItCatches()
        {
            string assets = World.WithScript("LogUtil.LogError('caught by the console')");
            string version = Path.Combine(assets, "Version.json");
            // This is a plain text replace, so it only takes effect if Version.json contains
            // exactly "IsOpenDebug": false with one space after the colon.
            File.WriteAllText(version, File.ReadAllText(version).Replace("\"IsOpenDebug\": false", "\"IsOpenDebug\": true"));
            using (World world = new World(RuntimePlatform.WindowsPlayer, assets))
            {
                // Runs up to 300 frames until the captured console output reports Lua loaded, and
                // fails with the whole log otherwise.
                world.RunUntil(() => world.Log.Contains("Lua loaded"));
                GameObject button = GameObject.Find("UIRoot/UI_DebugInfo(Clone)/m_ConsoleBtn");
                UICamera.Notify(button, "OnClick", null);
                world.RunFrames(1);
                GameObject console = GameObject.Find("UIRoot/UI_DebugInfo(Clone)/console");
                Assert.True(console.activeSelf);
                // The console label is expected to prefix the message logged by the preloaded
                // Test.lua with [Error].
                Assert.Contains("[Error] caught by the console", console.GetComponent<UILabel>().text);
            }
        }

        [Fact]
        public void AViewSetsNumbersEnumsReferencesAndAssets()
        {
            // Arguments come in path and text pairs. Two-space indentation nests a child object,
            // and .Component.field = value lines set fields from numbers, enum names, sibling
            // names or resource paths.
            string resources = World.ResourcesWith(
                "Views/Tabs.prefab", string.Join("\n",
                    "Tabs: TabSelectMarkAnimation ModelTextureManager SkinnedMeshRenderer",
                    "  .TabSelectMarkAnimation.TabBtnList = A, B",
                    "  .TabSelectMarkAnimation.SelectMarkTwn = Mark",
                    "  .TabSelectMarkAnimation.SelectedBtnFontSize = 1.5",
                    "  .ModelTextureManager.damagedTexture = Textures/Damaged",
                    "  .SkinnedMeshRenderer.sharedMaterials = Materials/Body",
                    "  A: UILabel",
                    "  B: UILabel",
                    "  Mark: TweenPosition",
                    "  Grid: UIGrid",
                    "    .UIGrid.maxPerLine = 4",
                    "    .UIGrid.arrangement = Vertical"),
                "Textures/Damaged.png", "",
                "Materials/Body.mat", "Custom/UVAnimation");
            // A null StreamingAssets falls back to the shipped folder under Root, while Resources
            // is the edited copy.
            using (World world = new World(RuntimePlatform.WindowsPlayer, null, resources))
            {
                GameObject tabs = (GameObject)Object.Instantiate(Resources.Load("Views/Tabs"));
                TabSelectMarkAnimation marks = tabs.GetComponent<TabSelectMarkAnimation>();
                // Index 1 is B because the list was written as A, B.
                Assert.Same(tabs.transform.Find("B").gameObject, marks.TabBtnList[1]);
                Assert.Same(tabs.transform.Find("Mark").GetComponent<TweenPosition>(), marks.SelectMarkTwn);
                Assert.Equal(1.5f, marks.SelectedBtnFontSize);
                UIGrid grid = tabs.transform.Find("Grid").GetComponent<UIGrid>();
                Assert.Equal(4, grid.maxPerLine);
                Assert.Equal(UIGrid.Arrangement.Vertical, grid.arrangement);

                ModelTextureManager model = tabs.GetComponent<ModelTextureManager>();
                world.RunFrames(1);
                model.ChangeTexture(ModelTextureManager.TextureType.Damaged);
                Material body = tabs.GetComponent<SkinnedMeshRenderer>().sharedMaterials[0];
                Assert.Equal("Damaged", body.mainTexture.name);
                // The material file's text names its shader, so Body.mat carries
                // Custom/UVAnimation.
                Assert.Equal("Custom/UVAnimation", body.shader.name);
            }
        }

        [Fact]
        public void AnAnimationPlaysAListedClipForItsLength()
        {
            string resources = World.ResourcesWith(
                "Units/Tank.prefab", "Tank: Animation\n  .Animation.clips = Clips/Stand, Clips/Fire\n",
                "Clips/Stand.anim", "",
                "Clips/Fire.anim", "0.5");
            using (World world = new World(RuntimePlatform.WindowsPlayer, null, resources))
            {
                GameObject tank = (GameObject)Object.Instantiate(Resources.Load("Units/Tank"));
                Animation body = tank.GetComponent<Animation>();
                AnimationSysytem.BattleActorAnimationController controller = new AnimationSysytem.BattleActorAnimationController();
                controller.InitAnimation(body);
                controller.AddState((int)AnimationSysytem.ActorAnimationType.FIRE).AddClip("Fire", false, 0f);
                controller.PlayAnimation((int)AnimationSysytem.ActorAnimationType.FIRE, WrapMode.Once);
                Assert.True(body.IsPlaying("Fire"));
                world.RunFrames(10);
                Assert.True(body.isPlaying);
                world.RunFrames(6);
                Assert.False(body.isPlaying);
            }
        }
    }
}
