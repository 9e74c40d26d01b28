using GameFrame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    // J30 sound, J32 the camera fit, J33 the redirect panel.
    public class SoundAndScreenTests : EngineTest
    {
        private static SoundsManager Sounds(string name)
        {
            GameObject go = new GameObject(name);
            SoundsManager sounds = go.AddComponent<SoundsManager>();
            sounds.audiosource = go.AddComponent<AudioSource>();
            sounds.Pick = new AudioClip { name = "pick" };
            return sounds;
        }

        [Fact]
        public void OneKeptSoundsManagerPlaysAndTheSoundButtonMutesEverySource()
        {
            SoundsManager first = Sounds("SoundsManager");
            Engine.Step();
            SoundsManager second = Sounds("SoundsManager");
            Engine.Step();
            Assert.True(second == null);
            Assert.Same(first, SoundsManager.instance);
            SoundsManager.PlaySound_Pick();
            Assert.Contains(first.Pick, first.audiosource.played);

            Image button = new GameObject("Sound", typeof(Image)).GetComponent<Image>();
            SoundSet set = button.gameObject.AddComponent<SoundSet>();
            set.noSoundSprite = new Sprite();
            set.hasSoundSprite = new Sprite();
            set.SetSound();
            Assert.Equal(0f, first.gameSound);
            Assert.Equal(0f, first.audiosource.volume);
            Assert.Same(set.noSoundSprite, button.sprite);
            set.SetSound();
            Assert.Equal(1f, first.gameSound);
            Assert.Equal(1f, first.audiosource.volume);
            Assert.Same(set.hasSoundSprite, button.sprite);
        }

        [Fact]
        public void TheCameraSizeFollowsTheScreen()
        {
            Screen.width = 1024;
            Screen.height = 768;
            GameObject go = new GameObject("Camera", typeof(Camera), typeof(CameraSizeAdjust));
            Engine.Step();
            Assert.Equal(3.2f * 1136 / 1024 * 768 / 640, go.GetComponent<Camera>().orthographicSize, 3);
            Screen.width = 1136;
            Screen.height = 640;
            go = new GameObject("Camera", typeof(Camera), typeof(CameraSizeAdjust));
            Engine.Step();
            Assert.Equal(3.2f, go.GetComponent<Camera>().orthographicSize, 3);
            Screen.width = 1280;
            Screen.height = 720;
        }

        [Fact]
        public void TheRedirectPanelOpensTheApkAddressOrQuits()
        {
            GameObject panel = new GameObject("gotoChina");
            panel.SetActive(false);
            Transform root = new GameObject("root").transform;
            root.SetParent(panel.transform, false);
            foreach (string n in new[] { "no", "ok" })
            {
                new GameObject(n, typeof(Image), typeof(Button)).transform.SetParent(root, false);
            }
            foreach (string n in new[] { "message", "message1" })
            {
                new GameObject(n, typeof(Text)).transform.SetParent(root, false);
            }
            panel.AddComponent<gotoChina>();
            panel.SetActive(true);
            Engine.Click(root.Find("ok").gameObject);
            Assert.Contains(PurchaseManager.updata_apkURL, Application.openedURLs);
            Assert.False(Application.quit);
            Engine.Click(root.Find("no").gameObject);
            Assert.True(Application.quit);
        }
    }
}
