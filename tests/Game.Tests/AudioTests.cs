/*
 * Each test starts a World whose resources hold one sound effect and two music tracks, runs frames
 * until the Lua entry point is logged, and binds the Lua global audio to the AudioManager
 * instance; it then runs frames and checks what the manager allows or plays.
 */
using Framework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Clip lengths come from their files. A frame is 1/30 s of game time.
    /// </summary>
    public class AudioTests
    {
        static World Started()
        {
            World world = new World(resources: World.ResourcesWith("Sounds/Boom.wav", "1", "Sounds/Track1.ogg", "1.5", "Sounds/Track2.ogg", "2"));
            world.RunUntil(() => world.Log.Contains("entry lua"));
            world.Lua("audio = Framework.AudioManager.GetInstance");
            return world;
        }

        [Fact]
        public void AOneShotHoldsItsPathsSlotForItsLength()
        {
            using (World world = Started())
            {
                world.Lua("target = CallLuaScript.Instance:CreateGameObject('Target')");
                const string play = "return audio:PlayOneShotWithLimitSoundVolume('Sounds/Boom', 1, 1, target)";
                AutoDestroySound first = (AutoDestroySound)world.Lua(play);
                Assert.Same(GameObject.Find("Target").transform, first.transform.parent);
                // While the first one-shot holds the Sounds/Boom slot, a second request returns
                // nil, which arrives here as null.
                Assert.Null(world.Lua(play));
                // 25 frames are about 0.83 s, still inside the 1 s clip plus its half-second hold.
                world.RunFrames(25);
                Assert.Null(world.Lua(play));
                // The slot is given back half a second after the clip's end.
                world.RunFrames(25);
                Assert.NotNull(world.Lua(play));
            }
        }

        [Fact]
        public void TheMusicListMovesOnAfterTheFirstTracksLength()
        {
            using (World world = Started())
            {
                world.Lua("audio:AddBgMusicPath('Sounds/Track1', 1) audio:AddBgMusicPath('Sounds/Track2', 1) audio:PlayLoopMusic()");
                AudioSource music = GameObject.Find("AudioManager").GetComponent<AudioSource>();
                Assert.Equal("Track1", music.clip.name);
                // 40 frames are about 1.33 s, short of Track1's 1.5 s; the next 10 frames take it
                // to about 1.67 s, past it.
                world.RunFrames(40);
                Assert.Equal("Track1", music.clip.name);
                world.RunFrames(10);
                Assert.Equal("Track2", music.clip.name);
            }
        }
    }
}
