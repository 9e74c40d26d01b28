// Angle code: a press on a tile sums the codes of the tiles' angles; 33 solves it.
using GameContent;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class AngleCodeTests : EngineTest
    {
        [Fact]
        public void TurningATileToCodesSumming33SolvesIt()
        {
            StartGameScene();
            GameObject door = InRoom("Door");
            door.SetActive(false);
            CheckAngles check = InRoom("Angles", typeof(CheckAngles)).GetComponent<CheckAngles>();
            check.openObjs.Add(door);
            check.trans = new Transform[9];
            // Nine tiles stand at x = -4..4. Tile 0 is turned to 90 degrees and the others to 180,
            // and each one turns 90 degrees per click.
            for (int i = 0; i < 9; i++)
            {
                GameObject tile = InRoom("Tile" + i, typeof(BoxCollider2D));
                tile.transform.position = new Vector3(i - 4, 0, 0);
                tile.transform.eulerAngles = new Vector3(0, 0, i == 0 ? 90 : 180);
                ClickToRotate.AddClickToRotate(tile, 90, null);
                check.trans[i] = tile.transform;
            }
            Engine.Step();
            // Only the last tile is clicked. The door is expected still closed after 0.2 seconds
            // and open after 0.3, so opening lags the click by a time between those two.
            ClickAt(check.trans[8].gameObject);
            Engine.Run(0.2f);
            Assert.False(door.activeSelf);
            Engine.Run(0.1f);
            Assert.True(door.activeSelf);
        }
    }
}
