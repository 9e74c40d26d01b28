/*
 * Exercises the tool bar through grids made by UIManager.InitTool and clicked with Engine.Click. A
 * click chooses a tool and shows its sprite and name, a second click drops it, an empty grid is
 * never chosen, and choosing another tool drops the first. Each grid's read button opens the
 * tool's paper or panel over the big black background, and that background's close child empties
 * it again.
 */
using GameFrame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    public class ChoosingAndReadingAToolTests : RoomTest
    {
        [Fact]
        public void AClickChoosesAToolAndShowsItsNameASecondDropsIt()
        {
            // The tips table, read as MenuScene's ReadXml reads it.
            new GameObject("ReadXml").AddComponent<ReadXml>();
            // One frame runs the ReadXml object first, so the tool's name can come from its table;
            // for Key the shown name is expected to be 钥匙.
            Engine.Step();
            // InitTool returns the grid's transform. Its Image is where the chosen sprite appears
            // and is cleared again.
            Transform grid = UIManager.InitTool("Key", 1);
            Image image = grid.GetComponent<Image>();
            Engine.Click(grid.gameObject);
            Assert.Same(grid, UI.choosingTool);
            Assert.Same(UI.choosingToolSprite, image.sprite);
            Assert.Equal("钥匙", UI.toolNameShowText.text);
            Engine.Click(grid.gameObject);
            Assert.Null(UI.choosingTool);
            Assert.Null(image.sprite);
        }

        [Fact]
        public void AnEmptyGridIsNotChosenAndChoosingAnotherToolDropsTheFirst()
        {
            Transform key = UIManager.InitTool("Key", 1);
            Transform rope = UIManager.InitTool("Rope", 1);
            // After two tools fill the first grids, child 2 holds none, and clicking it chooses
            // nothing.
            Engine.Click(UI.toolRoot.GetChild(2).gameObject);
            Assert.Null(UI.choosingTool);
            Engine.Click(key.gameObject);
            // Choosing rope while key is chosen clears key's sprite.
            Engine.Click(rope.gameObject);
            Assert.Same(rope, UI.choosingTool);
            Assert.Null(key.GetComponent<Image>().sprite);
        }

        [Fact]
        public void TheReadButtonOpensTheToolsPanelOrAPaperWithItsPicture()
        {
            // A Lines child is added under the Letter room, which the letter's panel is later
            // expected to carry as Letter/Lines.
            Obj("Lines", Room("UsingThings/Letter").transform);
            Transform key = UIManager.InitTool("Key", 1);
            Transform letter = UIManager.InitTool("Letter", 1);
            // Child 1 of a grid is its read button.
            Engine.Click(key.GetChild(1).gameObject);
            Engine.Run(0.5f);
            Transform paper = UI.usingRoot.Find("Key");
            Assert.Equal("Tools/Key", paper.GetComponent<Image>().sprite.name);
            Assert.True(UI.bigBlackBG.activeSelf);
            Engine.Click(letter.GetChild(1).gameObject);
            Engine.Run(0.5f);
            // Reading another tool destroys the key's paper.
            Assert.True(paper == null);
            Assert.NotNull(UI.usingRoot.Find("Letter/Lines"));
            // Child 0 of the black background closes it; one frame later usingRoot is empty and
            // the background is hidden.
            Engine.Click(UI.bigBlackBG.transform.GetChild(0).gameObject);
            Engine.Step();
            Assert.Equal(0, UI.usingRoot.childCount);
            Assert.False(UI.bigBlackBG.activeSelf);
        }
    }
}
