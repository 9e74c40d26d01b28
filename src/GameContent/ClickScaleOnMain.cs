/*
 * On release, this component first checks that every step in stepsNeed has been reached. If
 * toolName is non-empty, it also checks that the currently chosen tool is one of the listed names.
 * It then reveals showTar and pops scaleTar out from this object's position. With a tool, the
 * reveal runs as the callback handed to ClickOnTools.UseTool; without one it runs at once. Once
 * the checks pass, stepsAdd is recorded either way.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using GameFrame;
namespace GameContent
{
    public class ClickScaleOnMain : MonoBehaviour,IClickable
    {
        public List<string> toolName;
        public List<string> stepsNeed;
        public string stepsAdd;
        public GameObject showTar;
        public Transform scaleTar;

        void Start()
        {
            // Forces the object onto the layer named Clickable at start, whatever layer it was
            // given in the scene.
            gameObject.layer = LayerMask.NameToLayer("Clickable");
        }

        /// <summary>
        /// 按下
        /// </summary>
        /// <param name="inputPosition"></param>
        public void PressDown(Vector3 inputPosition)
        {
            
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
            // A single unmet step ends the release quietly, so nothing is shown and no step is
            // added.
            if(stepsNeed.Count > 0)
            {
                foreach (string str in stepsNeed)
                {
                    if (!Steps.CheckStep(str)) 
                    {
                        return;
                    }
                }
            }

            if (toolName.Count > 0)
            {
                // An empty toolName list means no tool is required; otherwise the current tool's
                // name must equal one entry exactly.
                if (!toolName.Contains(UIManager.instance.GetCurrentToolName()))
                {
                    return;
                }
                else
                {
                    UIManager.instance.choosingTool.GetComponent<ClickOnTools>().UseTool(transform.position, Vector3.zero, ShowTars);
                }
            }
            else
            {
                ShowTars();
            }
            
            // Runs straight after UseTool returns, so if UseTool defers its callback, the step is
            // recorded before the target appears.
            if (stepsAdd != string.Empty)
            {
                Steps.AddStep(stepsAdd);
            }
        }
        //显示出要的物体
        protected void ShowTars()
        {
            showTar.SetActive(true);
            if (scaleTar!=null)
            {
                scaleTar.DOKill();
                // The current local position is the resting spot. The target jumps to this
                // object's world position at zero scale, then moves back and grows to scale 1 over
                // 0.3 seconds. OnKill runs when the scale tween completes or is killed, and snaps
                // the target back to that resting spot.
                Vector3 localRawPos = scaleTar.localPosition;
                scaleTar.position = transform.position;
                scaleTar.localScale = Vector3.zero;
                scaleTar.DOLocalMove(localRawPos, 0.3f);
                scaleTar.DOScale(1f, 0.3f).OnKill(delegate () {
                    scaleTar.localPosition = localRawPos;
                });
                
            }
        }
    }
}
