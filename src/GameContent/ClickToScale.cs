/*
 * On release, checks that the current tool is listed in useName (or that the list is empty) and
 * that every step in stepNeed is met. If so, it activates showTar once, adds it to
 * GameController's deleteList, and grows scaleTar from zero to full size over 0.3 seconds. It uses
 * up no tool and adds no step.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using GameFrame;
namespace GameContent
{
    [RequireComponent(typeof(Collider2D))]
    public class ClickToScale : MonoBehaviour,IClickable
    {
        public List<string> useName;
        public List<string> stepNeed;

        public GameObject showTar;
        public GameObject scaleTar;

        void Start()
        {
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
            if(useName.Count> 0 && !useName.Contains(UIManager.instance.GetCurrentToolName()))
            {
                return;
            }
            // The whole stepNeed list is handed to Steps.CheckStep in a single call, unlike the
            // per-step loops in the other components.
            if(stepNeed.Count >0&&!Steps.CheckStep(stepNeed))
            {
                return;
            }
            // If showTar is already active in the hierarchy the press does nothing, so it is added
            // to deleteList only when it is first shown.
            if (!showTar.activeInHierarchy)
            {
                GameController.gameController.deleteList.Add(showTar);
                showTar.SetActive(true);
                if (scaleTar != null)
                {
                    scaleTar.transform.localScale = Vector3.zero;
                    scaleTar.transform.DOScale(Vector3.one, 0.3f).OnKill(delegate () {
                        scaleTar.transform.localScale = Vector3.one;
                    });
                }
            }
        }

    }
}
