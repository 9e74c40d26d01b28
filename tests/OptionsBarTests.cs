/*
 * Checks the options bar that UIManager shows in GameScene after a start from the menu. The bar
 * hides itself about three seconds after showing and stays while the shop is open. Its buttons
 * open the gold panel, the more-games address and the menu.
 */
using GameFrame;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    // The options bar and its buttons.
    public class OptionsBarTests : MenuStartTest
    {
        [Fact]
        public void TheBarSlidesInAndHidesItselfAfterThreeSeconds()
        {
            StartFromMenu();
            GameObject bar = UIManager.instance.optionsContent.gameObject;
            // After the start, the bar is gone by 3.7 s.
            Engine.Run(3.7f);
            Assert.False(bar.activeSelf);
            PlayerPrefs.SetInt("Counts", 4);
            Engine.Click(UIManager.instance.optionButton.gameObject);
            // 0.7 s brings the bar to movePointB's x, to three decimals, with the Counts value 4
            // shown as X4; it is gone again 3 s later.
            Engine.Run(0.7f);
            Assert.True(bar.activeSelf);
            Assert.Equal(UIManager.instance.movePointB.position.x, bar.transform.position.x, 3);
            Assert.Equal("X4", UIManager.instance.goldCountText.GetComponent<Text>().text);
            Assert.True(UIManager.instance.goldCountText.gameObject.activeSelf);
            Engine.Run(3f);
            Assert.False(bar.activeSelf);
        }

        [Fact]
        public void TheBarStaysWhileTheShopIsOpen()
        {
            StartFromMenu();
            UIManager.ShowShopPanel();
            Engine.Run(4f);
            Assert.True(UIManager.instance.optionsContent.gameObject.activeSelf);
        }

        [Fact]
        public void TheBarsButtonsOpenTheGoldPanelTheMoreGamesAddressAndTheMenu()
        {
            StartFromMenu();
            Engine.Click(UIManager.instance.goldCreateButton.gameObject);
            Assert.NotNull(UIManager.instance.shopRoot.Find("UnityADPanel(Clone)"));
            Engine.Click(UIManager.instance.moreGameButton.gameObject);
            Assert.Contains(GameInformation.gameInformation.moreGameAddress, Application.openedURLs);
            Engine.Click(UIManager.instance.backToMenuButton.gameObject);
            Engine.Step();
            // The menu scene loads on the next frame.
            Assert.Equal("MenuScene", SceneManager.GetActiveScene().name);
        }
    }
}
