/*
 * Marks the puzzle solved when a collider on an object named A1TheatreBall enters this trigger.
 */
using UnityEngine;
using GameFrame;

public class A1TheatreGame : AbstractPuzzleSolved {

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.name == "A1TheatreBall")
        {
            PuzzleSolve();
        }
    }

}
