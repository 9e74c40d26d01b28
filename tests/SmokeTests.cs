using GameFrame;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class SmokeTests : EngineTest
    {
        [Fact]
        public void GameSceneLoadsTheFirstRoom()
        {
            StartGameScene();
            Assert.Equal("A0/A0StartDoor", PlayerPrefs.GetString("SaveScene"));
            Assert.NotNull(GameController.gameController.mainRoot.Find("A0StartDoor"));
        }
    }
}
