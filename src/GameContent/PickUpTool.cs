/*
 * Pick-up item, triggered by a press or automatically autoPickupTime seconds after Start. It
 * checks the required steps, then gives UIManager a tool named toolName (or the object's name when
 * toolName is empty) with useTime uses, and records that name as a step. It then calls
 * PuzzleSolve, deactivates itself, saves itself as hidden and saves the tools.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using GameFrame;

namespace GameContent
{
    [RequireComponent(typeof(Collider2D))]
    public class PickUpTool : AbstractPuzzleSolved,IClickable
    {
        public string toolName;
        public List<string> stepNeedPick;
        public int useTime = 1;
        public float autoPickupTime;
        void Start()
        {
            gameObject.layer = LayerMask.NameToLayer("Clickable");
            if (autoPickupTime > 0)
            {
                // Only a positive autoPickupTime schedules the automatic pick.
                StartCoroutine(AutoPick());
            }
            // Assigns the pick sound to the inherited au field.
            au = SoundsManager.instance.Pick;
        }
        IEnumerator AutoPick()
        {
            yield return new WaitForSeconds(autoPickupTime);
            // Goes through the same step checks as a tap, so if steps are missing the automatic
            // pick does nothing and is not retried.
            PressDown(Vector3.zero);
        }

        /// <summary>
        /// 按下
        /// </summary>
        /// <param name="inputPosition"></param>
        public void PressDown(Vector3 inputPosition)
        {
            Debug.Log("pick");

            if (stepNeedPick.Count > 0)
            {
                foreach(string str in stepNeedPick)
                {
                    if (!Steps.CheckStep(str))
                        return;
                }
                Debug.Log("pick2");
            }

            // toolName is compared with the empty string; when it is empty, the GameObject's name
            // serves as both the tool and the step.
            if (toolName != string.Empty)
            {
                UIManager.InitTool(toolName, useTime, transform.position);
                Steps.AddStep(toolName);
            }
            else
            {
                UIManager.InitTool(name, useTime, transform.position);
                Steps.AddStep(name);
            }
            PuzzleSolve();

            gameObject.SetActive(false);

            // The hidden state is stored in PlayerPrefs under the object's name, after the object
            // is deactivated.
            PlayerPrefs.SetInt(gameObject.name, (int)SaveState.hide);

            GameSave.instance.SaveTools();
        }


        /// <summary>
        /// 维持
        /// </summary>
        /// <param name="inputPosition"></param>
        public void Pressing(Vector3 inputPosition)
        {
            
        }

        /// <summary>
        /// 抬起
        /// </summary>
        /// <param name="inputPosition"></param>
        public void PressUp(Vector3 inputPosition)
        {
            
        }

    }
}
