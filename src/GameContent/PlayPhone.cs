/*
 * Drag-to-dial puzzle: pressing on a collider tagged Player starts a drag that rotates this object
 * round canZhao, and each release is scored against the next entry of correctAngles (a release
 * past the last entry is a miss). The object then tweens back to zero rotation, and input is
 * ignored until that tween ends. Any miss sets failed, which only OnEnable clears, so after a miss
 * the object must be re-enabled before a full run of correct releases can solve it.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFrame;
using DG.Tweening;
namespace GameContent
{
    public class PlayPhone:AbstractPuzzleSolved
    {
        private Camera cam;
        bool dotweening;
        bool chose;
        bool failed;
        public Transform canZhao;
        float rawAngle;
        public List<int> correctAngles;
        int index;
        private void OnEnable()
        {
            index = 0;
            failed = false;
        }
        // Update is called once per frame
        void Update()
        {
            if (dotweening)
            {
                return;
            }
            if (cam == null)
            {
                cam = GameController.gameController.cam;
            }
            if (Input.GetMouseButtonDown(0))
            {
                Transform tran= GameController.ShootRay();
                if(tran!=null && tran.CompareTag("Player"))
                {
                    chose = true;
                    // The pointer's angle at the press is stored, so the drag turns the object by
                    // how far the pointer has moved round the pivot rather than to the pointer's
                    // absolute angle.
                    rawAngle = Rotation2D.CalculateAngle(Vector2.right, canZhao.position, cam.ScreenToWorldPoint(Input.mousePosition));
                }
            }
            else if(Input.GetMouseButtonUp(0)&&chose)
            {
                // A release passes within 10 degrees of the target, read as a z from 0 to 360;
                // with a target of 90, 95 passes and 105 fails.
                if(index >= correctAngles.Count || Mathf.Abs(transform.rotation.eulerAngles.z-correctAngles[index])>10)
                {
                    failed = true;
                    Debug.Log("failed");
                }
                else
                {
                    index++;
                }


                    chose = false;
                dotweening = true;
                    transform.DORotate(Vector3.zero, 0.2f).OnKill(() => 
                    {
                        dotweening=false;
                    });
                Debug.Log( transform.rotation.eulerAngles.z);
                // Solves once index has passed every target with no miss.
                if (!failed&& index >= correctAngles.Count)
                {
                  PuzzleSolve();
                }
            }

            if(chose)
            {
                transform.rotation = Quaternion.Euler(0, 0, Rotation2D.CalculateAngle(Vector2.right, canZhao.position, cam.ScreenToWorldPoint(Input.mousePosition)) - rawAngle);
            }
        }
    }
}
