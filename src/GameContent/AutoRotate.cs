/*
 * Rotates the object to the absolute Z angle rotateAngle, either at Start or on a press when
 * needClick is set. It has no puzzle-solve callback.
 */
using DG.Tweening;
using GameFrame;
using UnityEngine;
namespace GameContent {
    public class AutoRotate : MonoBehaviour, IClickable { 
        public float time = 0.2f, rotateAngle;
        public int loopTime;

        public bool needClick;
        public Ease ease = Ease.OutQuad;
        public LoopType loopType;

        void Start() {
            if (!needClick) {
                Rotate();
            }
        }

        void Rotate() {
            // Because the angle is absolute, once a non-Yoyo rotation has finished, a further
            // press tweens to where the object already is.
            transform.DORotate(new Vector3(0, 0, rotateAngle), time).SetLoops(loopTime, loopType).SetEase(ease);
        }

        public void PressDown(Vector3 inputPosition) {
            if (needClick) {
                Rotate();
            }
        }

        public void Pressing(Vector3 inputPosition) {

        }

        public void PressUp(Vector3 inputPosition) {

        }
    }

}
