/*
 * Tests picking up a tool. A pressed PickUpTool fills the first empty toolbar grid, records its
 * step and save state, and hides itself. A full toolbar grows by one grid, and a pickup waits for
 * its steps or picks itself up on a timer. RoomTest's constructor has already started GameScene,
 * so the UI and the toolbar exist before each test's first line.
 */
using GameContent;
using GameFrame;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class PickingUpAToolTests : RoomTest
    {
        [Fact]
        public void APickedToolLandsInTheFirstEmptyGridAndIsSaved()
        {
            // Rope fills grid 0 first, so the Key should land in grid 1, the next empty one.
            UIManager.InitTool("Rope", 1);
            PickUpTool key = Add<PickUpTool>("KeyOnFloor", null, p =>
            {
                p.toolName = "Key";
                p.useTime = 2;
            });
            // One step lets the new component run its start-up before it is pressed.
            Engine.Step();
            key.PressDown(Vector3.zero);
            Engine.Run(1f);
            Transform grid = UI.toolRoot.GetChild(1);
            Assert.Equal("Key", grid.name);
            Assert.Equal(2, grid.GetComponent<ClickOnTools>().useTimes);
            Assert.True(grid.Find("ToolPic").gameObject.activeSelf);
            Assert.True(Steps.CheckStep("Key"));
            Assert.False(key.gameObject.activeSelf);
            // The save entry is keyed by the picked object's name, KeyOnFloor, not by the tool's
            // name.
            Assert.Equal(-6, PlayerPrefs.GetInt("KeyOnFloor"));
            Assert.Equal(new[] { "Rope", "Key" }, GameSave.instance.df.toolsNames);
            Assert.Contains("Key", PlayerPrefs.GetString("GameSaveData0"));
        }

        [Fact]
        public void AFullToolbarGetsANewGridOneGapBelowAndMovesUpAGap()
        {
            Transform bar = UI.toolRoot;
            float top = bar.position.y;
            for (int i = 0; i < 6; i++)
            {
                UIManager.InitTool("Tool" + i, 1);
            }
            Engine.Run(0.2f);
            Assert.Equal("Tool5", bar.GetChild(5).name);
            // Six tools overflow the bar: the sixth grid sits 103 units under the fifth, and the
            // bar itself moves up by the same 103.
            Assert.Equal(103f, bar.GetChild(4).position.y - bar.GetChild(5).position.y, 3);
            Assert.Equal(103f, bar.position.y - top, 3);
            Assert.Equal(618f, ((RectTransform)bar).sizeDelta.y);
        }

        [Fact]
        public void AToolWaitsForItsStepsAndAnAutomaticOneTakesItselfUp()
        {
            PickUpTool coin = Add<PickUpTool>("Coin", null, p => p.stepNeedPick.Add("BoxOpened"));
            Add<PickUpTool>("Note", null, p => p.autoPickupTime = 1f);
            Engine.Step();
            coin.PressDown(Vector3.zero);
            // At 0.5 s the Note's autoPickupTime of 1 s has not passed and the Coin still lacks
            // BoxOpened, so grid 0 is still empty; another 0.6 s (1.1 s in all) passes the Note's
            // time.
            Engine.Run(0.5f);
            Assert.True(coin.gameObject.activeSelf);
            Assert.Equal("EmptyTool", UI.toolRoot.GetChild(0).name);
            Engine.Run(0.6f);
            Assert.Equal("Note", UI.toolRoot.GetChild(0).name);
            Steps.AddStep("BoxOpened");
            coin.PressDown(Vector3.zero);
            // No Engine.Run here: with the step done, the pickup fills grid 1 at once, because the
            // Note already holds grid 0.
            Assert.Equal("Coin", UI.toolRoot.GetChild(1).name);
        }
    }
}
