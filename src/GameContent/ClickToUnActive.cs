/*
 * On release, deactivates hideTar, or this object itself when hideTar is unset. It does so at
 * once, or after scaleToSmallTar shrinks to zero over 0.3 seconds.
 */
using UnityEngine;
using DG.Tweening;
using GameFrame;
namespace GameContent
{
    public class ClickToUnActive : MonoBehaviour, IClickable
    {
        public GameObject hideTar;
        public Transform scaleToSmallTar;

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
            // The chosen object is captured in a local, so the delayed delegate deactivates the
            // same object that was chosen at release.
            GameObject hide=(hideTar == null ? this.gameObject:hideTar);
            if (scaleToSmallTar!=null)
            {
                // OnKill fires when the tween completes and also when it is killed early, so the
                // object is hidden either way.
                scaleToSmallTar.DOScale(0f, 0.3f).OnKill(delegate {
                    hide.SetActive(false);
                });
            }
            else
            {
                hide.SetActive(false);
            }
         }
    }
}
