/*
 * Calls PuzzleSolve once, in Start, when the object first becomes active.
 */
using GameFrame;

namespace GameContent
{
    public class PuzzleSolvedOnceShow : AbstractPuzzleSolved
    {
        void Start()
        {
            PuzzleSolve();
        }
    }
}
