/*
 * Checks the menu's buttons and the two requests it makes to the local server at start, the update
 * check and the more-games list. Each is answered before StartMenuScene, so the menu's requests
 * find the answer. Application.openedURLs records the addresses that the buttons open.
 */
using System.Linq;
using GameFrame;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    // The menu plays through the loading scene, checks for updates and shows more games.
    public class MenuTests : EngineTest
    {
        [Fact]
        public void PlayGoesThroughTheLoadingSceneToTheGame()
        {
            StartMenuScene();
            // Level is set to 3 beforehand, so the later assertion of 1 shows that Play resets it.
            GameController.level = 3;
            Engine.Click(GameObject.Find("/Canvas/Panel/Play"));
            Engine.Step();
            Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
            Engine.Run(1.1f);
            // After LoadingScene and 1.1 s, the game runs in GameScene at build index 2 with the
            // A0StartDoor room. Menu is gone and GameInformation has come along.
            Assert.Equal(("GameScene", 2), (SceneManager.GetActiveScene().name, SceneManager.GetActiveScene().buildIndex));
            Assert.Equal(1, GameController.level);
            Assert.NotNull(GameController.gameController.mainRoot.Find("A0StartDoor"));
            Assert.Null(Object.FindObjectOfType<Menu>());
            Assert.NotNull(Object.FindObjectOfType<GameInformation>());
        }

        [Fact]
        public void ZanOpensTheRatingPageAndAboutUsItsPanel()
        {
            StartMenuScene();
            Engine.Click(GameObject.Find("/Canvas/Panel/Zan"));
            Engine.Click(GameObject.Find("/Canvas/Panel/AboutUs"));
            // Only Zan opens an address; AboutUs opens its panel.
            Assert.Equal(new[] { GameInformation.gameInformation.PJAddress }, Application.openedURLs);
            Assert.NotNull(GameObject.Find("/Canvas/Panel/AboutMePanel(Clone)"));
        }

        [Fact]
        public void ANewerVersionOnTheServerOpensTheUpdatePanelAndTheSameNone()
        {
            // A first line of 2 opens the update panel, whose ok button opens the address on the
            // second line; a first line of 1, below, opens no panel.
            Server.Answer("/android_updata/001.txt", "2\nhttp://update.example/game.apk");
            StartMenuScene();
            Engine.Click(Object.FindObjectOfType<upDataPanel>().transform.Find("root/ok").gameObject);
            Assert.Equal("http://update.example/game.apk", Application.openedURLs.Single());

            // A new start lets the menu ask again and get the new answer.
            NewStart();
            Server.Answer("/android_updata/001.txt", "1\nhttp://update.example/game.apk");
            StartMenuScene();
            Assert.Null(Object.FindObjectOfType<upDataPanel>());
        }

        [Fact]
        public void TheMoreGamesPanelShowsTheOtherGamesAndOpensTheirAddresses()
        {
            Server.Answer("/more_games_room/config.txt", "http://games.example/two_2_002\nhttp://games.example/this_1_001\n");
            // The header of a 64 x 32 PNG.
            Server.Answer("/more_games_room/2.PNG", new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 64, 0, 0, 0, 32 });
            StartMenuScene();
            // A panel opened before the request has ended shows the games once it has.
            GameObject early = Object.Instantiate(Resources.Load<GameObject>("UIRes/MoreGamePanel"));
            Engine.Run(0.1f);
            // After 0.1 s the early panel has its one button.
            Assert.Single(early.GetComponent<CreateMoreGameInfo>().content.GetComponentsInChildren<Button>());
            Object.Destroy(early);
            // Destroy takes effect at the end of the frame, so a Step comes before the search for
            // the other panel.
            Engine.Step();
            CreateMoreGameInfo panel = Object.FindObjectOfType<CreateMoreGameInfo>();
            Button game = Assert.Single(panel.content.GetComponentsInChildren<Button>());
            Assert.Equal((64f, 32f), (game.GetComponent<Image>().sprite.rect.width, game.GetComponent<Image>().sprite.rect.height));
            Engine.Click(game.gameObject);
            Assert.Equal("http://games.example/two", Application.openedURLs.Single());
            Engine.Click(panel.close.gameObject);
            Engine.Step();
            Assert.Null(Object.FindObjectOfType<CreateMoreGameInfo>());
        }
    }
}
