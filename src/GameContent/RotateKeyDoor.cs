/*
 * Rotating-tile lock: each tile in gos gets a ClickToRotate that turns it by rotateAngle per tap
 * and then calls UpdateNowKeys, which copies every tile's z angle into nowKeys and runs the check
 * in OpenDoor. On success it saves "Solved" under the object's name and calls PuzzleSolve. On a
 * later Start, that saved value snaps the tiles straight to correctKeys and adds no tap handlers.
 * gos and correctKeys must be the same length, since each loop indexes one list by the other's
 * count.
 */
using DG.Tweening;
using GameFrame;
using System.Collections.Generic;
using UnityEngine;

namespace GameContent
{
    public class RotateKeyDoor : AbstractPuzzleSolved
    {
        [SerializeField]
        [Tooltip("旋转的角度")]
        public float rotateAngle;
        public List<GameObject> gos;
        public float[] correctKeys;
        [HideInInspector]
        public float[] nowKeys;
        public List<GameObject> CloseTars;
        public List<GameObject> OpenTars;

        public bool finishCanRotate;
        void Start()
        {
            if (PlayerPrefs.GetString(name) == "Solved")
            {
                for (int k = 0; k < gos.Count; k++)
                {
                    gos[k].transform.rotation = Quaternion.Euler(new Vector3(0, 0, correctKeys[k]));
                }
                return;
            }
            foreach (var item in gos)
            {
                ClickToRotate.AddClickToRotate(item, rotateAngle, this);
            }
            nowKeys = new float[correctKeys.Length];
        }
        public void UpdateNowKeys()
        {
            SoundsManager.PlaySound_Key();
            for (int k = 0; k < nowKeys.Length; k++)
            {
                nowKeys[k] = gos[k].transform.rotation.eulerAngles.z;
            }
            OpenDoor();
        }
        /// <summary>
        /// Tolerance in degrees allowed per tile when EqualFloat compares the angles.
        /// </summary>
        public float x = 1f;

        private bool EqualFloat(float[] a, float[] b, float x)
        {
            if (a.Length != b.Length)
            {
                return false;
            }
            for (int k = 0; k < a.Length; k++)
            {
                // A tile fails only when it is more than x off and less than 360 off; with x = 1
                // and a target of 90, it passes at 90.5 and fails at 92, and a target of 0 passes
                // at 360.
                if (Mathf.Abs(a[k] - b[k]) > x && Mathf.Abs(a[k] - b[k]) < 360)
                {
                    return false;
                }
            }
            return true;
        }
        private void OpenDoor()
        {
            if (stepsNeed.Count > 0 && !Steps.CheckStep(stepsNeed))
            {
                return;
            }
            // An empty correctKeys skips the angle test, so only the step check decides.
            if (correctKeys.Length != 0 && !EqualFloat(correctKeys, nowKeys, x))
            {
                // When tiles stay tappable after solving, a wrong arrangement removes the step
                // this puzzle added.
                if (finishCanRotate)
                {
                    //可以选,当选着了,但是最终没选对
                    if (stepsAdd != string.Empty)
                    {
                        Steps.RemoveSteps(stepsAdd);
                    }
                }
                return;
            }
            // Otherwise every tile's ClickToRotate gets finish set, so further taps do nothing.
            if (!finishCanRotate)
            {
                for (int k = 0; k < gos.Count; k++)
                {
                    gos[k].GetComponent<ClickToRotate>().finish = true;
                }
            }
            PlayerPrefs.SetString(name, "Solved");
            PuzzleSolve();
        }
    }
}
