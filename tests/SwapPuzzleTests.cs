/*
 * Builds a three-piece MoveToOpen puzzle in the room and drives it by calling PressUp on each
 * piece's ClickToMove, as a release over that piece would. Two picks swap the pieces: nowOrder
 * changes at once, but the door opens only after the movement ends. A second case checks that
 * pieces farther apart than maxDistance stay where they are.
 */
using UnityEngine;
using Xunit;

namespace GameTests
{
    // Swap puzzle: MoveToOpen with a ClickToMove on each piece, released on as GameController would.
    public class SwapPuzzleTests : EngineTest
    {
        /// <summary>
        /// Pieces sit gap units apart along x, in order 012; correctOrder 102 needs pieces 0 and 1
        /// swapped.
        /// </summary>
        private static MoveToOpen Puzzle(float gap)
        {
            MoveToOpen puzzle = InRoom("Swap").AddComponent<MoveToOpen>();
            puzzle.correctOrder = "102";
            for (int i = 0; i < 3; i++)
            {
                GameObject piece = InRoom("Piece" + i, typeof(SpriteRenderer), typeof(BoxCollider2D));
                piece.transform.position = new Vector3(i * gap, 0, 0);
                puzzle.moveTars.Add(piece);
            }
            puzzle.openObjs.Add(InRoom("Door"));
            puzzle.openObjs[0].SetActive(false);
            return puzzle;
        }

        private static void Pick(GameObject piece)
        {
            piece.GetComponent<ClickToMove>().PressUp(piece.transform.position);
        }

        [Fact]
        public void SwappingIntoTheCorrectOrderSolves()
        {
            StartGameScene();
            MoveToOpen puzzle = Puzzle(2);
            // The step lets the puzzle set up its pieces; Pick reads a ClickToMove that Puzzle
            // never adds itself.
            Engine.Step();
            Pick(puzzle.moveTars[0]);
            // The first picked piece is tinted red while it waits for a partner.
            Assert.Equal(Color.red, puzzle.moveTars[0].GetComponent<SpriteRenderer>().color);
            Pick(puzzle.moveTars[1]);
            Assert.Equal("102", puzzle.nowOrder);
            // nowOrder already reads 102, but the door waits for the swap movement to finish.
            Assert.False(puzzle.openObjs[0].activeSelf);
            Engine.Run(0.25f);
            Assert.Equal(new Vector3(2, 0, 0), puzzle.moveTars[0].transform.position);
            Assert.Equal(Vector3.zero, puzzle.moveTars[1].transform.position);
            Assert.True(puzzle.openObjs[0].activeSelf);
            // Once solved, even the untouched third piece no longer takes clicks.
            Assert.False(puzzle.moveTars[2].GetComponent<BoxCollider2D>().enabled);
        }

        [Fact]
        public void PiecesFartherThanMaxDistanceAreNotSwapped()
        {
            StartGameScene();
            MoveToOpen puzzle = Puzzle(5);
            // With gap 5 and maxDistance 4, pieces 0 and 1 are too far apart, so the order,
            // positions and colliders all stay as they were.
            puzzle.maxDistance = 4;
            Engine.Step();
            Pick(puzzle.moveTars[0]);
            Pick(puzzle.moveTars[1]);
            Engine.Run(0.25f);
            Assert.Equal("012", puzzle.nowOrder);
            Assert.Equal(new Vector3(5, 0, 0), puzzle.moveTars[1].transform.position);
            Assert.True(puzzle.moveTars[1].GetComponent<BoxCollider2D>().enabled);
        }
    }
}
