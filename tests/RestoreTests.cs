/*
 * Tests the menu's Restore button. After SaveBuy.instance.Save has recorded ADS and TipsG2, a
 * click on Restore sets each recorded name to 6 in PlayerPrefs and leaves unrecorded ones, such as
 * TipsG1, at 0.
 */
using Example;
using GameFrame;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace GameTests
{
    // The menu's restore button brings back the purchases that SaveBuy recorded.
    public class RestoreTests : EngineTest
    {
        [Fact]
        public void RestoreBringsBackWhatSaveBuyRecorded()
        {
            Scenes.Register();
            SceneManager.LoadScene("MenuScene");
            Engine.Run(0.1f);
            SaveBuy.instance.Save("ADS");
            SaveBuy.instance.Save("TipsG2");
            Engine.Click(GameObject.Find("/Canvas/Panel/Restore"));
            Assert.Equal(6, PlayerPrefs.GetInt("ADS"));
            Assert.Equal(6, PlayerPrefs.GetInt("TipsG2"));
            Assert.Equal(0, PlayerPrefs.GetInt("TipsG1"));
        }
    }
}
