/*
 * Angle-code check: each Transform in trans gets a CheckAngleClick, and every press on one starts
 * Check. After 0.3 s, Check maps each piece's z angle to a code with GetNum, sums the codes and
 * calls PuzzleSolve when the sum is 33.
 */
using GameFrame;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameContent
{
    public class CheckAngles : AbstractPuzzleSolved
    {
        public Transform[] trans;
        void Start()
        {
            foreach (var item in trans)
            {
                item.gameObject.AddComponent<CheckAngleClick>().parent = this;
            }
        }
        public IEnumerator Check()
        {
            yield return new WaitForSeconds(0.3f);
            int sum = 0;
            string codes = "";
            foreach (var item in trans)
            {
                int num = GetNum(item.rotation.eulerAngles.z);
                sum += num;
                codes += "_" + num;
            }
            Debug.Log(codes + "  :  " + sum);
            // Only the sum matters, so any order of the same codes solves it; each press re-runs
            // the check with no saved state.
            if (sum == 33)
            {
                PuzzleSolve();
            }
        }
        /// <summary>
        /// Within 5 degrees, 90 gives 2, 0 or 360 gives 1, 270 gives 3 and 180 gives 4; anything
        /// else gives 0, e.g. 92 gives 2 and 45 gives 0.
        /// </summary>
        private int GetNum(float angle)
        {
            if (Mathf.Abs(angle - 90) < 5 || angle + 270 < 5)
            {
                return 2;
            }
            if (Mathf.Abs(angle - 360) < 5 || Mathf.Abs(angle) < 5)
            {
                return 1;
            }
            if (angle + 90 < 5 || Mathf.Abs(angle - 270) < 5)
            {
                return 3;
            }
            if (Mathf.Abs(angle - 180) < 5 || angle + 180 < 5)
            {
                return 4;
            }
            return 0;
        }
    }
    public class CheckAngleClick : MonoBehaviour,IClickable
    {
        public CheckAngles parent;
        public void PressDown(Vector3 inputPosition)
        {
            StartCoroutine(parent.Check());
        }

        public void Pressing(Vector3 inputPosition)
        {
            
        }

        
        public void PressUp(Vector3 inputPosition)
        {
            
        }
    }
}
