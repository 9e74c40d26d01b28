/*
 * Tests SkipPuzzle. The skip button's collider is enabled only after the puzzle's needed step is
 * done. A press then solves the puzzle either by spending a stored skip held in SkipPuzzleKey or
 * through a paid order. After a skip the door is open, HasSolved is written under the puzzle's
 * save key, SkipPuzzleKey is 0 and the button is hidden.
 */
using System.Collections.Generic;
using GameContent;
using GameFrame;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // The skip button of a puzzle, pressed as GameController passes a press on to it.
    public class SkipPuzzleTests : MenuStartTest
    {
        /// <summary>
        /// Kept as fields so tests can check the door and the puzzle after the helper returns.
        /// </summary>
        private AbstractPuzzleSolved puzzle;
        private GameObject door;

        // A puzzle that opens a door once its step "Found" is done, and its skip button.
        private SkipPuzzle SkippablePuzzle()
        {
            StartFromMenu();
            door = InRoom("Door");
            door.SetActive(false);
            puzzle = InRoom("Lock").AddComponent<AbstractPuzzleSolved>();
            puzzle.stepsNeed = new List<string> { "Found" };
            puzzle.openObjs = new List<GameObject> { door };
            puzzle.closeObjs = new List<GameObject>();
            // These lists all share one empty list, so PuzzleSolve has nothing to apply beyond
            // opening the door.
            puzzle.openPath = puzzle.closePath = puzzle.saveOpenName = puzzle.saveCloseName = puzzle.destoryNames = new List<string>();
            GameObject skip = InRoom("Skip", typeof(BoxCollider2D));
            // The object stays inactive while puzzle is set, so SkipPuzzle sees it when it wakes.
            skip.SetActive(false);
            skip.AddComponent<SkipPuzzle>().puzzle = puzzle;
            skip.SetActive(true);
            Assert.False(skip.GetComponent<Collider2D>().enabled);
            Steps.AddStep("Found");
            // The collider waits for Found and is enabled within a second of the step being added.
            Engine.Run(1f);
            Assert.True(skip.GetComponent<Collider2D>().enabled);
            return skip.GetComponent<SkipPuzzle>();
        }

        [Fact]
        public void AStoredSkipSolvesThePuzzleAndIsSpent()
        {
            // One stored skip, which the press is expected to spend.
            PlayerPrefs.SetInt("SkipPuzzleKey", 1);
            SkipPuzzle skip = SkippablePuzzle();
            skip.PressDown(Vector3.zero);
            Assert.True(door.activeSelf);
            Assert.Equal(0, PlayerPrefs.GetInt("SkipPuzzleKey"));
            Assert.False(skip.gameObject.activeSelf);
            // With a stored skip no pay panel opens.
            Assert.Null(PayPanel());
        }

        [Fact]
        public void WithNoSkipStoredOnlyAPaidSkipSolvesThePuzzle()
        {
            SkipPuzzle skip = SkippablePuzzle();
            skip.PressDown(Vector3.zero);
            // payer is unset, so the order is not paid and the door stays shut.
            Pay("WXBtn");
            Assert.False(door.activeSelf);
            PayActivity.payer = (product, price) => true;
            skip.PressDown(Vector3.zero);
            Pay("WXBtn");
            Assert.True(door.activeSelf);
            Assert.Equal("HasSolved", PlayerPrefs.GetString("LockPuzzle"));
            Assert.Equal(0, PlayerPrefs.GetInt("SkipPuzzleKey"));
            Assert.False(skip.gameObject.activeSelf);
        }
    }
}
