/*
 * Checks rooms whose components set the directional light, the street lights and the music as the
 * rooms are turned on and off. The light test reads and writes the Directional light and
 * StreetLights ints and the TownPower step. The music test needs StartFromMenu so that
 * SoundsManager.instance exists. Each music room is deactivated before its component is set up and
 * activated after, so its enabling already sees the fields.
 */
using GameFrame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    // Lights and music of rooms, the music that of the menu's SoundsManager.
    public class LightAndMusicTests : MenuStartTest
    {
        [Fact]
        public void LightsFollowTheSavedLightAndTheTestRoomState()
        {
            StartGameScene();
            GameObject sun = GameController.gameController.contentRoot.Find("Directional light").gameObject;
            PlayerPrefs.SetInt("Directional light", 6);
            GameObject pub = InRoom("BeerPub", typeof(BeerPubCloseLight));
            // With 6 saved, the pub's arrival turns the sun off and the pub's deactivation turns
            // it back on.
            Assert.False(sun.activeSelf);
            pub.SetActive(false);
            Assert.True(sun.activeSelf);
            PlayerPrefs.SetInt("Directional light", -6);
            pub.SetActive(true);
            pub.SetActive(false);
            // With -6 saved, the sun stays off while the pub goes on and off.
            Assert.False(sun.activeSelf);
            GameObject own = InRoom("OwnLight", typeof(LightSetMySelf));
            Engine.Step();
            // LightSetMySelf turns its own object off within a frame, with -6 still saved.
            Assert.False(own.activeSelf);

            GameObject black = InRoom("Black", typeof(SpriteRenderer));
            TestRoomShowLight room = InRoom("TestRoom").AddComponent<TestRoomShowLight>();
            room.black = black;
            room.animator = room.gameObject.AddComponent<Animator>();
            room.animator.enabled = false;
            Engine.Step();
            // After a frame, the first TestRoomShowLight has hidden the black sprite's renderer,
            // enabled the animator, recorded TownPower and saved 6 under StreetLights.
            Assert.False(black.GetComponent<SpriteRenderer>().enabled);
            Assert.True(room.animator.enabled);
            Assert.True(Steps.CheckStep("TownPower"));
            Assert.Equal(6, PlayerPrefs.GetInt("StreetLights"));
            TestRoomShowLight again = InRoom("TestRoom").AddComponent<TestRoomShowLight>();
            again.black = black;
            Engine.Step();
            // A second one, made with TownPower already recorded and no animator, is expected to
            // turn the whole black object off.
            Assert.False(black.activeSelf);
        }

        [Fact]
        public void RoomsChangeAndPauseTheMusic()
        {
            StartFromMenu();
            SoundsManager sounds = SoundsManager.instance;
            AudioClip menuMusic = sounds.audiosource.clip;
            AudioClip final = new AudioClip { name = "final" };
            GameObject room = InRoom("Final");
            room.SetActive(false);
            room.AddComponent<FinalLoad1943>().ac = final;
            room.SetActive(true);
            Assert.Same(final, sounds.audiosource.clip);
            Assert.True(sounds.audiosource.isPlaying);
            GameObject pause = InRoom("Quiet", typeof(ChangMusic));
            pause.SetActive(false);
            // Turning the ChangMusic room off stops the music.
            Assert.False(sounds.audiosource.isPlaying);

            GameObject over = InRoom("GameOver");
            over.SetActive(false);
            SetLanguages set = over.AddComponent<SetLanguages>();
            set.back = InRoom("Back", typeof(Text)).GetComponent<Text>();
            set.clear = InRoom("Clear", typeof(Text)).GetComponent<Text>();
            set.gameo = new AudioClip { name = "gameover" };
            set.bgM = menuMusic;
            over.SetActive(true);
            Assert.Same(set.gameo, sounds.audiosource.clip);
            // On enable, SetLanguages plays gameo, hides UIManager's object and writes
            // Language.BackToMenu() into back.
            Assert.False(UIManager.instance.gameObject.activeSelf);
            Assert.Equal(Language.BackToMenu(), set.back.text);
            over.SetActive(false);
            // Turning the room off restores bgM, here the menu's clip, and plays it.
            Assert.Same(menuMusic, sounds.audiosource.clip);
            Assert.True(sounds.audiosource.isPlaying);
        }
    }
}
