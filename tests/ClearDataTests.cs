using GameFrame;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace GameTests
{
    // The menu's clear data keeps gold and purchases, also at a later clear, and forgets steps,
    // rooms and hunter flags.
    public class ClearDataTests : EngineTest
    {
        // The menu's ReStart button, then Yes in its clear-data panel.
        private static void ClearDataFromTheMenu()
        {
            Engine.Click(GameObject.Find("/Canvas/Panel/ReStart"));
            Engine.Step();
            Engine.Click(GameObject.Find("/Canvas/Panel/ClearDataPanel(Clone)/Yes"));
        }

        [Fact]
        public void ClearingKeepsGoldAndPurchasesAndForgetsTheGame()
        {
            PlayerPrefs.SetInt("Counts", 12);
            StartMenuScene();
            SceneManager.LoadScene(2);
            Engine.Run(0.1f);
            Steps.AddStep("DoorOpen");
            PurchaseManager.PurchaseAD();
            HunterComming.isUnder = true;
            SceneManager.LoadScene("MenuScene");
            Engine.Run(0.1f);

            ClearDataFromTheMenu();
            Assert.Equal((12, 6), (PlayerPrefs.GetInt("Counts"), PlayerPrefs.GetInt("ADS")));
            Assert.Equal("", PlayerPrefs.GetString("SaveScene") + PlayerPrefs.GetString("GameSaveData0"));
            Assert.False(Steps.CheckStep("DoorOpen"));
            Assert.False(HunterComming.isUnder);

            // A new start and a second clear keep the purchases too.
            NewStart();
            StartMenuScene();
            ClearDataFromTheMenu();
            Assert.Equal(6, PlayerPrefs.GetInt("ADS"));
        }
    }
}
