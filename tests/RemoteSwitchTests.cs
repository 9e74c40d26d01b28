/*
 * Tests the remote switch. MenuScene's start asks the game-info server with game id 001, and
 * GameInformation.switchOpen ends true whether the server answers with state 1 or fails. Zan and
 * MoreGame open addresses built from the same id.
 */
using GameFrame;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // The game-info server's answer, or its error, sets switchOpen; PJ and MoreGame open their addresses.
    public class RemoteSwitchTests : EngineTest
    {
        [Fact]
        public void TheGameInfoAnswerOpensTheSwitch()
        {
            Server.Answer("/getgameinfo.php", "{\"state\":1,\"comment\":1}");
            StartMenuScene();
            Assert.Contains("/getgameinfo.php?gameid=001", Server.requests);
            Assert.True(GameInformation.switchOpen);

            Engine.Click(GameObject.Find("/Canvas/Panel/Zan"));
            Engine.Click(GameObject.Find("/Canvas/Panel/MoreGame"));
            Assert.Equal(new[] { "http://pj.example/001", "http://moregame.example/001" }, Application.openedURLs);
        }

        [Fact]
        public void AnErrorOpensTheSwitchToo()
        {
            StartMenuScene();
            Assert.True(GameInformation.switchOpen);
        }
    }
}
