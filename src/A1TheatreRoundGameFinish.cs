/*
 * On start, tweens t to z 180 over 1.3 seconds and marks the puzzle solved when that tween is
 * killed.
 */
using UnityEngine;
using DG.Tweening;
using GameFrame;

public class A1TheatreRoundGameFinish : AbstractPuzzleSolved {
    public Transform t;
	// Use this for initialization
	void Start () {
        t.DORotate(new Vector3(0, 0, 180), 1.3f).OnKill(PuzzleSolve);
	}
}
