/*
 * Tweens a SpriteRenderer from rawColor to tarColor, either right at Start or on a press when
 * needClick is set. The puzzle is reported solved from the tween's kill callback.
 */
using DG.Tweening;
using GameFrame;
using UnityEngine;

namespace GameContent {
    public class AutoFade : AbstractPuzzleSolved, IClickable {
        public Color rawColor, tarColor;
        /// <summary>
        /// The default of -1 makes DOTween loop forever, so the tween never completes and
        /// PuzzleSolve runs only if the tween is killed.
        /// </summary>
        public int loopTime = -1;
        public float fadeTime = 0.4f;
        public bool needClick;
        public bool onlyOnce;
        public Ease ease;
        public LoopType loopType;

        void Start() {
            SpriteRenderer image = GetComponent<SpriteRenderer>();
            if (!needClick) {
                image.color = rawColor;
                image.DOColor(tarColor, fadeTime).SetLoops(loopTime, loopType).SetEase(ease).OnKill(PuzzleSolve);
                Debug.Log("fade");
            }
        }

        public void PressDown(Vector3 inputPosition) {
            SpriteRenderer image = GetComponent<SpriteRenderer>();
            Collider2D collider = GetComponent<Collider2D>();
            if (needClick) {
                image.color = rawColor;
                image.DOColor(tarColor, fadeTime).SetLoops(loopTime, loopType).SetEase(ease).OnKill(PuzzleSolve);
                // With onlyOnce, the collider is switched off and the collider save state is
                // stored in PlayerPrefs under the object's name.
                if (onlyOnce && collider != null) {
                    collider.enabled = false;
                    PlayerPrefs.SetInt(name, (int)SaveState.collider);
                }
            }
        }

        public void Pressing(Vector3 inputPosition) {

        }

        public void PressUp(Vector3 inputPosition) {

        }
    }
}
