/*
 * Tests that start the game on a scripted Lua file plus written asset files, show one UI view from
 * a prefab and then check what Lua and the components did, through the log, GameObject.Find paths
 * under UIRoot and Lua's own state. Start writes the files and runs frames until Lua reports it
 * has loaded. Show builds the view's Lua: its hooks, the object it was shown with and a Find
 * helper that the test's own Lua then uses. Each test disposes its World with using.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Battle actors, damage numbers, effects and the model exhibition, from Lua, with views shown
    /// through UIManger and prefabs loaded from bundles.
    /// </summary>
    public class BattleTests
    {
        // The game started with this Lua, and these files (path, content): "Windows/..." are
        // bundles in StreamingAssets, the rest go to a copy of Resources.
        static World Start(string lua, params string[] files)
        {
            string assets = World.WithScript(lua);
            string resources = World.ResourcesWith();
            // Files come in (path, content) pairs, so an odd count runs past the end of the array.
            for (int i = 0; i < files.Length; i += 2)
            {
                // "Windows/..." bundles are read as bytes and turned into AssetBundles, while
                // Resources files are found by path plus any extension; "UI/Battle.prefab" thus
                // serves a load of "UI/Battle".
                World.Write(Path.Combine(files[i].StartsWith("Windows/") ? assets : resources, files[i]), files[i + 1]);
            }
            World world = new World(RuntimePlatform.WindowsPlayer, assets, resources);
            // No test step runs before this log line, so the view and its Lua exist when the test
            // body starts.
            world.RunUntil(() => world.Log.Contains("Lua loaded"));
            return world;
        }

        // Shows the view UI/<name>, whose Lua Update runs update each frame, and keeps its object
        // in root.
        static string Show(string name, string lua, string update = "")
        {
            // The test's Lua comes last, so it can use root and Find. Find takes a child's path
            // under root and a component type's name, e.g. Find('TankA',
            // 'BattleUnitActorComponent').
            return "function " + name + "GetUIType() return 1 end\n"
                + "function " + name + "Update(dt) " + update + " end\n"
                + "root = UIManger.Instance:ShowUIWindow('" + name + "').UIobj\n"
                + "function Find(child, type) return CallLuaScript.Instance:GetComponentInChildren(ExtensionTool.FindGoChild(root, child), type) end\n"
                + lua;
        }

        /// <summary>
        /// The prefab's indented ".Transform.localPosition" line applies to TankB, the object one
        /// level up, and puts it 30 units along x from TankA. Each frame the view's Update calls
        /// ActorIdentifyMgr's Update.
        /// </summary>
        [Fact]
        public void UnitsWithIdsAndDelegatesFromLuaGetRangeEvents()
        {
            using (World world = Start(Show("Battle", @"
                    for id, name in ipairs({'TankA', 'TankB'}) do
                        local unit = Find(name, 'BattleUnitActorComponent')
                        unit.actorId = id
                        unit.onEnterAlertCollision = function(self, other) LogUtil.Log('enter ' .. self .. ' ' .. other) end
                        unit.onExitAlertCollision = function(self, other) LogUtil.Log('exit ' .. self .. ' ' .. other) end
                        unit:AddIdentifyRange(1, 10, 5)
                    end", "ActorIdentifyMgr.Singleton():Update()"),
                "UI/Battle.prefab", "Battle: UIPanel\n  TankA: BattleUnitActorComponent\n  TankB: BattleUnitActorComponent\n    .Transform.localPosition = 30, 0, 0\n"))
            {
                // Both units are children of the shown Battle view, which sits under UIRoot.
                Transform tankB = GameObject.Find("UIRoot/Battle/TankB").transform;
                world.RunFrames(2);
                // At 30 apart, no enter event has been raised yet.
                Assert.DoesNotContain("enter 1 2", world.Log);
                // Moving TankB to x = 8 brings the pair close enough for enter events in both
                // directions.
                tankB.localPosition = new Vector3(8, 0, 0);
                world.RunFrames(2);
                // Each unit is its own actor: neither replaced the other.
                Assert.Contains("enter 1 2", world.Log);
                Assert.Contains("enter 2 1", world.Log);
                // Moving TankB back to x = 30 must raise both exit events.
                tankB.localPosition = new Vector3(30, 0, 0);
                world.RunFrames(2);
                Assert.Contains("exit 1 2", world.Log);
                Assert.Contains("exit 2 1", world.Log);
                Assert.DoesNotContain("[Error]", world.Log);
            }
        }

        /// <summary>
        /// PlayText's fourth argument is the number shown and its fifth is passed to the callback,
        /// as "text done hit" shows.
        /// </summary>
        [Fact]
        public void PlayTextFromLuaShowsTheNumberAndCallsBack()
        {
            using (World world = Start(Show("Damage", @"
                    Find('Text', 'DamageTextEffectCustomLabalCtrl'):PlayText(1, 2, 3, 123, 'hit', function(p) LogUtil.Log('text done ' .. p) end)"),
                "UI/Damage.prefab", "Damage: UIPanel\n  Text: DamageTextEffectCustomLabalCtrl\n    label: UILabel TweenPosition TweenScale TweenAlpha\n"))
            {
                // The label's text is checked before any frame has run, so PlayText sets it at
                // once.
                Assert.Equal("123", GameObject.Find("UIRoot/Damage/Text/label").GetComponent<UILabel>().text);
                world.RunUntil(() => world.Log.Contains("text done hit"));
            }
        }

        // A failed load reaches EffectResoucrceManager only once ResourceManager calls its
        // handlers with null. A texture cached under the effect's name is no prefab, until the
        // cache is cleared.
        [Fact]
        public void AnEffectWhoseFirstLoadFailedOrGaveNoPrefabIsCreatedLater()
        {
            // LateBoom has no bundle yet, so its first load fails. Dud.t2d is empty, so the
            // Texture2DNeedCallback load yields a blank texture that is cached under Dud's name.
            using (World world = Start(Show("Late", @"
                    player = Find('Host', 'EffectPlayer')
                    player:CreateEffectWithName('LateBoom')
                    CallLuaScript.Instance:Texture2DNeedCallback('Dud', function() dud = true end, '.t2d')"),
                "UI/Late.prefab", "Late: UIPanel\n  Host: EffectPlayer\n  Dud: EffectPlayer\n",
                "Windows/Dud.t2d", "",
                "Windows/Dud.assetbundle", "Dud: ParticleSystem ParticleSystemRenderer\n"))
            {
                world.RunUntil(() => world.Lua("return dud") != null);
                // Dud's effect now finds that cached texture instead of a prefab and logs its
                // type.
                world.Lua("Find('Dud', 'EffectPlayer'):CreateEffectWithName('Dud')");
                Assert.Contains("Error Type:UnityEngine.Texture2D", world.Log);
                // Once the cache is emptied, the next try loads Dud.assetbundle, which holds
                // particle prefab text.
                Framework.ResourceManager.Instance.RemoveAllResouece();
                world.Lua("Find('Dud', 'EffectPlayer'):CreateEffectWithName('Dud')");
                world.RunUntil(() => GameObject.Find("UIRoot/Late/Dud/Dud(Clone)") != null);
                // The bundle for LateBoom is written only after a load error has been logged and
                // one more frame has run, so the next try cannot reuse a pending load.
                world.RunUntil(() => world.Log.Contains("load asset error"));
                world.RunFrames(1);
                World.Write(Path.Combine(world.StreamingAssets, "Windows", "LateBoom.assetbundle"), "LateBoom: ParticleSystem ParticleSystemRenderer\n");
                world.Lua("player:CreateEffectWithName('LateBoom')");
                world.RunUntil(() => GameObject.Find("UIRoot/Late/Host/LateBoom(Clone)") != null);
            }
        }

        /// <summary>
        /// Fire's particle system is stopped and then played again from Lua. Smoke has no
        /// ParticlesCtrl, and ChangeSpeed is given Smoke's object directly.
        /// </summary>
        [Fact]
        public void ParticlesPlayedAfterStopEmitAgainAndASpeedSetBeforeStartIsKept()
        {
            using (World world = Start(Show("Sparks", @"
                    local fire = Find('Fire', 'ParticlesCtrl')
                    fire:Stop()
                    fire:Play()
                    ParticlesCtrl.ChangeSpeed(ExtensionTool.FindGoChild(root, 'Smoke'), 2)"),
                "UI/Sparks.prefab", "Sparks: UIPanel\n  Fire: ParticlesCtrl\n    p: ParticleSystem ParticleSystemRenderer\n  Smoke: ParticleSystem ParticleSystemRenderer\n"))
            {
                // The speed set on a ParticlesCtrl added by ChangeSpeed outlasts its Start.
                world.RunFrames(1);
                // One frame has run, so any Start on Smoke's components has happened, and the
                // speed of 2 must still hold.
                Assert.Equal(2f, GameObject.Find("UIRoot/Sparks/Smoke").GetComponent<ParticleSystem>().playbackSpeed);
                ParticleSystem particles = GameObject.Find("UIRoot/Sparks/Fire/p").GetComponent<ParticleSystem>();
                Assert.True(particles.isPlaying);
                Assert.True(particles.enableEmission);
            }
        }

        // Two copies of one tank: each renderer has its own material, and the track's speed comes
        // from the .mat file.
        [Fact]
        public void ExhibitedTanksPlayStandWithTheirOwnMaterialsAndTheNextModelKeepsItsOwnAnimation()
        {
            // The Tank bundle's settings load Mats/Track, whose file names the UVAnimation shader
            // and sets _WaveSpeedX to 0.5. The two .png files load as blank textures named Normal
            // and Damaged, and the empty .anim files as clips named Stand and Jeep_Stand.
            using (World world = Start(Show("Exhibit", @"
                    stage = Find('Stage', 'UIModelExhibition')
                    stage:CreateModel('Models/Tank', 'Models/TankAnim', 2)
                    Find('Stage2', 'UIModelExhibition'):CreateModel('Models/Tank', 'Models/TankAnim', 2)"),
                "UI/Exhibit.prefab", "Exhibit: UIPanel\n  Stage: UIModelExhibition\n  Stage2: UIModelExhibition\n",
                "Clips/Stand.anim", "",
                "Clips/Jeep_Stand.anim", "",
                "Mats/Track.mat", "UVAnimation\n_WaveSpeedX = 0.5\n",
                "Tex/Normal.png", "",
                "Tex/Damaged.png", "",
                "Windows/Models/Tank.assetbundle", "Tank: Animation BattleUnitActorComponent\n  Body: SkinnedMeshRenderer ModelTextureManager\n"
                    + "    .SkinnedMeshRenderer.sharedMaterials = Mats/Track\n    .ModelTextureManager.normalTexture = Tex/Normal\n    .ModelTextureManager.damagedTexture = Tex/Damaged\n",
                "Windows/Models/TankAnim.assetbundle", "TankAnim: Animation\n  .Animation.clips = Clips/Stand\n",
                "Windows/Models/Jeep.assetbundle", "Jeep: Animation ExhibitUnitComponent\n  .Animation.clips = Clips/Jeep_Stand\n"))
            {
                world.RunUntil(() => GameObject.Find("UIRoot/Exhibit/Stage/Tank(Clone)") != null);
                world.RunUntil(() => GameObject.Find("UIRoot/Exhibit/Stage2/Tank(Clone)") != null);
                // Stand comes from the TankAnim bundle, which is given as CreateModel's second
                // argument.
                Assert.True(GameObject.Find("UIRoot/Exhibit/Stage/Tank(Clone)").GetComponent<Animation>().IsPlaying("Stand"));
                world.Lua(@"
                    tanks = { Find('Stage', 'BattleUnitActorComponent'), Find('Stage2', 'BattleUnitActorComponent') }
                    tanks[2]:ChangeTexture(1)
                    tanks[1]:ChangeTexture(2)
                    tanks[1]:StopTankTrack()");
                Material first = GameObject.Find("UIRoot/Exhibit/Stage/Tank(Clone)/Body").GetComponent<SkinnedMeshRenderer>().material;
                Material second = GameObject.Find("UIRoot/Exhibit/Stage2/Tank(Clone)/Body").GetComponent<SkinnedMeshRenderer>().material;
                // Each tank shows the texture chosen for it, e.g. ChangeTexture(2) gives
                // "Damaged", so the two copies do not share one material.
                Assert.Equal("Damaged", first.mainTexture.name);
                Assert.Equal("Normal", second.mainTexture.name);
                // StopTankTrack zeroed the speed only on the first tank's material, and the second
                // keeps the 0.5 read from Track.mat.
                Assert.Equal(0f, first.GetFloat("_WaveSpeedX"));
                Assert.Equal(0.5f, second.GetFloat("_WaveSpeedX"));
                world.Lua("tanks[1]:StartTankTrack()");
                Assert.Equal(0.5f, first.GetFloat("_WaveSpeedX"));

                // With '-1' passed instead of an animation bundle, the Jeep's only clip comes from
                // its own bundle, Jeep_Stand.
                world.Lua("stage:CreateModel('Models/Jeep', '-1', 2)");
                world.RunUntil(() => GameObject.Find("UIRoot/Exhibit/Stage/Jeep(Clone)") != null);
                Animation jeep = GameObject.Find("UIRoot/Exhibit/Stage/Jeep(Clone)").GetComponent<Animation>();
                Assert.Null(jeep.GetClip("Stand"));
                // ExhibitUnitComponent plays the state whose name holds "Stand".
                Assert.True(jeep.IsPlaying("Jeep_Stand"));
                // Creating the Jeep on Stage removed the Tank model that Stage showed before.
                Assert.Null(GameObject.Find("UIRoot/Exhibit/Stage/Tank(Clone)"));
            }
        }
    }
}
