/*
 * Tests the gold a rewarded video gives, from the gold panel and from adBtnControl's timed ad
 * button, and the path taken when no video is ready. Each grant adds 3 to the Counts entry in
 * PlayerPrefs and shows the total on goldCountText. Engine.RewardVideoReady decides whether a
 * video is there to play.
 */
using GameFrame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    // Gold from a rewarded video, through the ad kit's stand-in and its answer to TTAdsMgr.
    public class RewardVideoTests : EngineTest
    {
        private static Transform OpenGoldPanel()
        {
            // The panel is built after the click; half a second lets it appear under shopRoot
            // before it is looked up.
            Engine.Click(UIManager.instance.goldCreateButton.gameObject);
            Engine.Run(0.5f);
            return UIManager.instance.shopRoot.Find("UnityADPanel(Clone)");
        }

        [Fact]
        public void AVideoWatchedFromTheGoldPanelGivesThreeGold()
        {
            StartGameScene();
            Engine.Click(OpenGoldPanel().Find("Video").gameObject);
            // Gold is not added in the click's frame but one step later.
            Assert.Equal(0, PlayerPrefs.GetInt("Counts"));
            Engine.Step();
            Assert.Equal(3, PlayerPrefs.GetInt("Counts"));
            Assert.Equal("X3", UIManager.instance.goldCountText.GetComponent<Text>().text);
        }

        [Fact]
        public void WithNoVideoReadyTheNoVideoPanelOpensAndTheAdButtonWaits()
        {
            StartGameScene();
            adBtnControl timers = UIManager.instance.totalPanel.GetComponent<adBtnControl>();
            timers.showAdBtnTime = 2;
            Engine.RewardVideoReady = false;
            Engine.Click(OpenGoldPanel().Find("Video").gameObject);
            Engine.Run(0.5f);
            Assert.NotNull(UIManager.instance.tipsRoot.Find("noVideoPanel(Clone)"));
            // Without a video the gold panel closes and noVideoPanel opens under tipsRoot instead.
            Assert.Null(UIManager.instance.shopRoot.Find("UnityADPanel(Clone)"));
            Engine.Run(3f);
            Assert.Equal(0, PlayerPrefs.GetInt("Counts"));
            // The 2 s show timer has passed, but the button stays hidden while no video is ready;
            // it shows within a second of one becoming ready.
            Assert.False(UIManager.instance.unityADButton.gameObject.activeSelf);
            Engine.RewardVideoReady = true;
            Engine.Run(1f);
            Assert.True(UIManager.instance.unityADButton.gameObject.activeSelf);
        }

        [Fact]
        public void TheAdButtonShowsAndHidesOnItsTimersAndItsVideoGivesGold()
        {
            StartGameScene();
            adBtnControl timers = UIManager.instance.totalPanel.GetComponent<adBtnControl>();
            timers.showAdBtnTime = 5;
            timers.hideAdBtnTime = 3;
            GameObject button = UIManager.instance.unityADButton.gameObject;
            // In this run the button shows between 3.9 s and 4.1 s, hides again within the next
            // 2.5 s, and shows once more within 5 s after that.
            Engine.Run(3.9f);
            Assert.False(button.activeSelf);
            Engine.Run(0.2f);
            Assert.True(button.activeSelf);
            Engine.Run(2.5f);
            Assert.False(button.activeSelf);
            Engine.Run(5f);
            Assert.True(button.activeSelf);
            Engine.Click(button);
            Engine.Run(0.5f);
            Assert.Equal(3, PlayerPrefs.GetInt("Counts"));
            // Watching grants the 3 gold and hides the button again.
            Assert.False(button.activeSelf);
        }
    }
}
