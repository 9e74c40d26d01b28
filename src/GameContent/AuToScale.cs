/*
 * Plays a yoyo scale tween from the current scale to tarScale and back. It starts once in Start,
 * or on every press when needClick is set.
 */
using UnityEngine;
using DG.Tweening;
using GameFrame;
namespace GameContent
{
    public class AuToScale : MonoBehaviour,IClickable
    {
        public float time = 0.2f;
        /// <summary>
        /// Loop count passed to DOTween, where -1 repeats without end; each leg of the yoyo lasts
        /// time seconds.
        /// </summary>
        public int times = -1;
        public Vector3 tarScale;
        public bool needClick;
        public void PressDown(Vector3 inputPosition)
        {
            if (needClick)
            {
                transform.DOScale(this.tarScale, time).SetLoops(times, LoopType.Yoyo);
            }
        }

        public void Pressing(Vector3 inputPosition)
        {
            
        }

        public void PressUp(Vector3 inputPosition)
        {
            
        }

        void Start()
        {
            if (!needClick)
            {
                transform.DOScale(this.tarScale, time).SetLoops(times, LoopType.Yoyo);
            }
        }
    }
}
