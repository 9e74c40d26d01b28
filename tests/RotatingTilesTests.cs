/*
 * Tests RotateKeyDoor with two tiles that turn 90 degrees a tap and must reach 90 and 180. A
 * solved door writes Solved under its own name and adds the TilesRight step. A door built later
 * with the same name reads that save at start, snaps its tiles to their keys and leaves them
 * without a ClickToRotate. With finishCanRotate set, the tiles stay turnable and a wrong turn
 * takes the step away.
 */
using GameContent;
using GameFrame;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // Rotating tiles: RotateKeyDoor with a ClickToRotate on each tile, pressed as GameController would.
    public class RotatingTilesTests : EngineTest
    {
        private static RotateKeyDoor Door(string name)
        {
            RotateKeyDoor door = InRoom(name).AddComponent<RotateKeyDoor>();
            door.rotateAngle = 90;
            // correctKeys pairs by index with gos: tile 0 needs 90 and tile 1 needs 180, which is
            // two taps of 90.
            door.correctKeys = new float[] { 90, 180 };
            door.gos.Add(InRoom("Tile0"));
            door.gos.Add(InRoom("Tile1"));
            door.stepsAdd = "TilesRight";
            return door;
        }

        private static void Tap(GameObject tile)
        {
            tile.GetComponent<ClickToRotate>().PressDown(tile.transform.position);
            // 0.15 s is long enough for a turn to end.
            Engine.Run(0.15f);
        }

        [Fact]
        public void TurningTheTilesToTheRightAnglesSolvesAndALaterStartSnapsThem()
        {
            StartGameScene();
            RotateKeyDoor door = Door("Tiles");
            Engine.Step();
            Tap(door.gos[0]);
            Assert.Equal(90f, door.gos[0].transform.eulerAngles.z, 3);
            Assert.NotEqual("Solved", PlayerPrefs.GetString("Tiles"));
            // A second tap before the first turn has ended still turns a full step.
            door.gos[1].GetComponent<ClickToRotate>().PressDown(Vector3.zero);
            Engine.Step();
            Tap(door.gos[1]);
            Assert.Equal("Solved", PlayerPrefs.GetString("Tiles"));
            Assert.True(Steps.CheckStep("TilesRight"));
            // Once solved without finishCanRotate, a tap no longer turns the tile, so it stays at
            // 90.
            Tap(door.gos[0]);
            Assert.Equal(90f, door.gos[0].transform.eulerAngles.z, 3);

            RotateKeyDoor later = Door("Tiles");
            // Starting at 45 degrees shows that the start snaps a tile to its key instead of
            // keeping its angle.
            later.gos[0].transform.rotation = Quaternion.Euler(0, 0, 45);
            Engine.Step();
            Assert.Equal(90f, later.gos[0].transform.eulerAngles.z, 3);
            Assert.Equal(180f, later.gos[1].transform.eulerAngles.z, 3);
            Assert.Null(later.gos[0].GetComponent<ClickToRotate>());
        }

        [Fact]
        public void WhenTilesTurnOnAfterSolvingAWrongTurnRemovesTheStep()
        {
            StartGameScene();
            RotateKeyDoor door = Door("Tiles");
            door.finishCanRotate = true;
            // With both keys at 90, one tap each solves the door, and a further tap on tile 1 (to
            // 180) makes it wrong again.
            door.correctKeys = new float[] { 90, 90 };
            Engine.Step();
            Tap(door.gos[0]);
            Tap(door.gos[1]);
            Assert.True(Steps.CheckStep("TilesRight"));
            Tap(door.gos[1]);
            Assert.False(Steps.CheckStep("TilesRight"));
        }
    }
}
