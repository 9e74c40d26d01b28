/*
 * Checks the tips panel opened from UIManager's tips button. The first page costs 5 from Counts
 * unless the level's tips are bought, and a paid page is recorded as bought. Too little gold opens
 * lookAdpanel. Page text comes from ReadXml.tipsAll, keyed by level, page and language.
 */
using GameFrame;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace GameTests
{
    // The tips button opens the tips panel for 5 gold or bought tips; its text comes from Tips.xml.
    public class TipsTests : EngineTest
    {
        // The menu reads Tips.xml; then GameScene, as the loading scene loads it.
        private void StartGame()
        {
            StartMenuScene();
            SceneManager.LoadScene(2);
            Engine.Step();
            Engine.Step();
        }

        /// <summary>
        /// Clicks the tips button and waits 0.7 s for the panel before reading its Tips component.
        /// </summary>
        private static Tips OpenTips()
        {
            Engine.Click(UIManager.instance.tipsButton.gameObject);
            Engine.Run(0.7f);
            return UIManager.instance.tipsRoot.GetComponentInChildren<Tips>();
        }

        [Fact]
        public void FiveGoldBuyAPageAndTooLittleOpensTheLookAdPanel()
        {
            PlayerPrefs.SetInt("Counts", 7);
            StartGame();
            Tips tips = OpenTips();
            Assert.Equal("仔细看看门的周围，也许有东西藏在那里。", tips.text_Tips.text);
            Assert.Equal("1/45", tips.text_TipsPage.text);
            // 7 gold minus 5 leaves 2, and TipsG1T0 is saved and listed among SaveBuy's buys.
            Assert.Equal(2, PlayerPrefs.GetInt("Counts"));
            Assert.Equal(6, PlayerPrefs.GetInt("TipsG1T0"));
            Assert.Contains("TipsG1T0", SaveBuy.instance.GetBuys());

            // With 2 gold the next page cannot be paid, so lookAdpanel opens and the active page
            // stays 0.
            Engine.Click(tips.btn_Next);
            Engine.Run(0.5f);
            Assert.NotNull(UIManager.instance.tipsRoot.GetComponentInChildren<lookAdpanel>());
            Assert.Equal(0, Tips.activeTipsID);
        }

        [Fact]
        public void BoughtTipsShowTheTextOfTheirLevelPageAndLanguage()
        {
            Application.systemLanguage = SystemLanguage.Japanese;
            Tips.level = 2;
            PlayerPrefs.SetInt("TipsG2", 6);
            PlayerPrefs.SetInt("Counts", 7);
            StartGame();
            // These are set after the menu has read Tips.xml, so they replace its entries. A key
            // joins level, page and language: 21日本 is level 2, page 1, in Japanese.
            ReadXml.tipsAll["21日本"] = "level 2, page 1";
            ReadXml.tipsAll["22日本"] = "level 2, page 2";
            Tips tips = OpenTips();
            Assert.Equal("level 2, page 1", tips.text_Tips.text);

            Engine.Click(tips.btn_Next);
            Assert.Equal(("level 2, page 2", "2/45"), (tips.text_Tips.text, tips.text_TipsPage.text));
            // Counts is still 7 because TipsG2 marks level 2 as bought, so paging costs nothing.
            Assert.Equal(7, PlayerPrefs.GetInt("Counts"));
        }
    }
}
