/*
 * Starts GameScene twice with NewStart between the two starts. The second start must bring back
 * the first run's step, its tool and the room it ended in, along with an object state saved in
 * PlayerPrefs.
 */
using GameFrame;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // A new game starts in A0/A0StartDoor; a later start gets its steps, tools, room and saved states back.
    public class StartAndContinueTests : EngineTest
    {
        /// <summary>
        /// Registers a Hall prefab with a Box child under A1/Hall. It is registered before each
        /// start, so both LoadMain and the restored room can find it.
        /// </summary>
        private static void RegisterHall()
        {
            GameObject hall = Engine.NewPrefab("Hall");
            new GameObject("Box").transform.SetParent(hall.transform, false);
            Engine.RegisterAsset("A1/Hall", hall);
        }

        [Fact]
        public void ASecondStartContinuesTheFirst()
        {
            RegisterHall();
            StartGameScene();
            Assert.NotNull(GameController.gameController.mainRoot.Find("A0StartDoor"));
            Assert.True(UIManager.instance.screenBlack.activeSelf);
            Steps.AddStep("DoorOpen");
            UIManager.InitTool("Key", 2, "KeyNote");
            GameSave.instance.SaveTools();
            // Box is saved as hidden, so on the second start Hall/Box must come back inactive.
            PlayerPrefs.SetInt("Box", (int)SaveState.hide);
            GameController.LoadMain("A1", "Hall");
            Engine.Run(1f);
            // The one-second run lets the room change finish and the black screen clear.
            Assert.False(UIManager.instance.screenBlack.activeSelf);

            NewStart();
            RegisterHall();
            StartGameScene();
            Assert.True(Steps.CheckStep("DoorOpen"));
            ClickOnTools key = UIManager.instance.toolRoot.GetChild(0).GetComponent<ClickOnTools>();
            Assert.Equal(("Key", 2, "KeyNote"), (key.name, key.useTimes, key.readName));
            Assert.False(GameController.gameController.mainRoot.Find("Hall/Box").gameObject.activeSelf);
        }
    }
}
