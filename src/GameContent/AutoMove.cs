/*
 * Moves the object by distance along X or Y, relative to where it stands, either at Start or on a
 * press when needClick is set. The move repeats for the given number of loops, and the puzzle is
 * reported solved when the tween is killed.
 */
using DG.Tweening;
using GameFrame;
using UnityEngine;

namespace GameContent {
    public class AutoMove : AbstractPuzzleSolved, IClickable {
        public float time = 0.2f;
        public int times = 1;
        public bool needClick, onlyOnce = true, isX;
        public float distance;
        public LoopType loopType;

        public void PressDown(Vector3 inputPosition) {
            if (needClick) {
                if (isX) {
                    // The target is computed from the current position, so a second press while a
                    // move is running offsets from wherever the object is mid-way.
                    transform.DOMoveX(transform.position.x + distance, time).SetLoops(times, loopType).OnKill(PuzzleSolve);
                } else {
                    transform.DOMoveY(transform.position.y + distance, time).SetLoops(times, loopType).OnKill(PuzzleSolve);
                }
                if (onlyOnce) GetComponent<Collider2D>().enabled = false;
            }
        }

        public void Pressing(Vector3 inputPosition) {

        }

        public void PressUp(Vector3 inputPosition) {

        }
        void Start() {
            if (!needClick) {
                if (isX) {
                    transform.DOMoveX(transform.position.x + distance, time).SetLoops(times, loopType).OnKill(PuzzleSolve);
                } else {
                    transform.DOMoveY(transform.position.y + distance, time).SetLoops(times, loopType).OnKill(PuzzleSolve);
                }
            }
        }
    }
}
