/*
 * Checks tools used on room objects through RoomTest's helpers. A Put accepts only its listed
 * tool, flies the tool picture to the pressed spot, spends the tool and opens in two timed phases.
 * A ClickScaleOnMain leaves its tool in the grid while uses remain. A tool in the sixth grid takes
 * that grid away once spent.
 */
using System.Linq;
using GameContent;
using GameFrame;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class UsingAToolTests : RoomTest
    {
        [Fact]
        public void OnlyTheListedToolFliesToTheDoorIsSpentAndOpensItInTwoPhasesFadingSprites()
        {
            GameObject open = Obj("Open", null, false), shut = Obj("Shut"), light = Obj("Light", null, false), chain = Obj("Chain");
            SpriteRenderer shutSprite = shut.AddComponent<SpriteRenderer>();
            Put door = Add<Put>("Door", null, p =>
            {
                p.useNames.Add("Key");
                p.firstShow.Add(open);
                p.firstHide.Add(shut);
                p.secondShow.Add(light);
                p.secondHide.Add(chain);
                p.stepsAdd = "DoorOpened";
            });
            Transform grid = UIManager.InitTool("Key", 1);
            Vector3 target = new Vector3(3, 0, 0);
            // With no tool selected, pressing the door does nothing and its collider stays on.
            door.PressDown(target);
            Assert.True(door.GetComponent<Collider2D>().enabled);
            Engine.Click(grid.gameObject);
            door.PressDown(target);
            // Clicking the grid selected Key; ToolPic(Clone) is the picture that flies from it to
            // the door.
            Transform flying = UI.totalPanel.Find("ToolPic(Clone)");
            Engine.Run(0.35f);
            // Destroyed where it ended.
            Assert.True(flying == null && flying.position == target);
            // Key's only use is spent, so its grid is emptied and renamed EmptyTool.
            Assert.Equal("EmptyTool", grid.name);
            Assert.Equal(0, grid.childCount);
            // After the first phase, open is shown while shut is still fading, with alpha between
            // 0.7 and 0.95.
            Assert.True(open.activeSelf && !light.activeSelf);
            Assert.InRange(shutSprite.color.a, 0.7f, 0.95f);
            Engine.Run(0.4f);
            // The second phase shows light and hides chain and shut. Game.isFree stays false until
            // the whole sequence ends.
            Assert.True(light.activeSelf && !chain.activeSelf && !shut.activeSelf);
            Assert.False(Game.isFree);
            Engine.Run(0.4f);
            Assert.True(Game.isFree);
            Assert.True(Steps.CheckStep("DoorOpened"));
            Assert.Empty(GameSave.instance.df.toolsNames);
            Assert.False(door.GetComponent<Collider2D>().enabled);
            // The door and each of the four objects get an integer saved under their own names.
            Assert.Equal(new[] { 5, 6, -6, 6, -6 }, new[] { "Door", "Open", "Shut", "Light", "Chain" }.Select(PlayerPrefs.GetInt));
        }

        [Fact]
        public void AToolWithUsesLeftStaysAndTheCloseUpGrowsFromTheClickedSpot()
        {
            GameObject box = Obj("Box", null, false);
            Transform lid = Obj("Lid", box.transform).transform;
            lid.localPosition = new Vector3(1, 1, 0);
            ClickScaleOnMain hole = Add<ClickScaleOnMain>("Keyhole", null, c =>
            {
                c.toolName.Add("Key");
                c.showTar = box;
                c.scaleTar = lid;
            });
            hole.transform.position = new Vector3(-2, 0, 0);
            Transform grid = UIManager.InitTool("Key", 2);
            Engine.Click(grid.gameObject);
            hole.PressUp(Vector3.zero);
            Engine.Run(0.45f);
            // Two uses minus one leaves one, so the grid and its icon remain.
            Assert.Equal(1, grid.GetComponent<ClickOnTools>().useTimes);
            Assert.True(grid.GetChild(0).gameObject.activeSelf && box.activeSelf);
            // Mid-animation the lid is partly scaled and lies between its start and its resting
            // place. 0.3 s later it is back at (1, 1, 0) with scale one.
            Assert.InRange(lid.localScale.x, 0.2f, 0.8f);
            Assert.InRange(lid.localPosition.x, -1.8f, 0.8f);
            Engine.Run(0.3f);
            Assert.True(lid.localPosition == new Vector3(1, 1, 0) && lid.localScale == Vector3.one);
        }

        [Fact]
        public void ASpentToolPastTheFifthGridTakesItsGridAway()
        {
            for (int i = 0; i < 5; i++)
            {
                UIManager.InitTool("Tool" + i, 1);
            }
            // Five tools fill the first five grids, so Key goes into a sixth. Spending its single
            // use and stepping once leaves five grids, unlike the first test, where the emptied
            // grid stays as EmptyTool.
            UIManager.InitTool("Key", 1).GetComponent<ClickOnTools>().DecreaseUseTims();
            Engine.Step();
            Assert.Equal(5, UI.toolRoot.childCount);
        }
    }
}
