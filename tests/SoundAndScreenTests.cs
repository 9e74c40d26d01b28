/*
 * Checks three pieces of shared sound and screen handling: the kept SoundsManager and its sound
 * button, the orthographic size CameraSizeAdjust picks for a screen, and the two buttons of the
 * gotoChina panel. The sound test ends with sound back on, and the camera test puts the screen
 * back to 1280 by 720.
 */
using System.Linq;
using GameFrame;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    // Sound, the camera fit and the redirect panel.
    public class SoundAndScreenTests : MenuStartTest
    {
        [Fact]
        public void OneKeptSoundsManagerPlaysAndTheSoundButtonMutesEverySource()
        {
            StartFromMenu();
            SoundsManager first = SoundsManager.instance;
            Image button = UIManager.instance.optionsContent.Find("Sound").GetComponent<Image>();
            SoundSet set = button.GetComponent<SoundSet>();
            // The first click turns sound off: gameSound and the source volume both drop to 0 and
            // the button shows noSoundSprite. The second click puts all three back.
            Engine.Click(button.gameObject);
            Assert.Equal(0f, first.gameSound);
            Assert.Equal(0f, first.audiosource.volume);
            Assert.Same(set.noSoundSprite, button.sprite);
            Engine.Click(button.gameObject);
            Assert.Equal(1f, first.gameSound);
            Assert.Equal(1f, first.audiosource.volume);
            Assert.Same(set.hasSoundSprite, button.sprite);

            // After MenuScene loads again, exactly one object with a SoundsManager may exist, and
            // it must be the one from the first load; that object then plays the AboutUs click
            // sound.
            SceneManager.LoadScene("MenuScene");
            Engine.Run(0.1f);
            Assert.Same(first.gameObject, Assert.Single(Engine.SceneObjects(false), g => g.GetComponent<SoundsManager>() != null));
            Engine.Click(GameObject.Find("/Canvas/Panel/AboutUs"));
            Assert.Equal("Bubble", first.audiosource.played.Last().name);
        }

        [Fact]
        public void TheCameraSizeFollowsTheScreen()
        {
            Screen.width = 1024;
            Screen.height = 768;
            GameObject go = new GameObject("Camera", typeof(Camera), typeof(CameraSizeAdjust));
            Engine.Step();
            // The size is 3.2 times 1136 over the width times the height over 640. At 1024 by 768
            // that is 3.2 × 1.109375 × 1.2 = 4.26, and at 1136 by 640 both ratios are 1, so it
            // stays 3.2.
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
            // The panel is built inactive and gets its children before gotoChina is attached and
            // switched on, so the component's Awake runs with root, both buttons and both texts
            // already in place.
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
            // ok opens PurchaseManager.updata_apkURL without quitting, and no quits.
            Engine.Click(root.Find("ok").gameObject);
            Assert.Contains(PurchaseManager.updata_apkURL, Application.openedURLs);
            Assert.False(Application.quit);
            Engine.Click(root.Find("no").gameObject);
            Assert.True(Application.quit);
        }
    }
}
