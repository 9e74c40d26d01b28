/*
 * Adds tap handling to each tile of a RotateKeyDoor. A press tweens the tile by its angle over 0.1
 * s, and when that tween ends it asks the parent to re-read all tile angles and check the
 * solution.
 */
using DG.Tweening;
using GameFrame;
using UnityEngine;

namespace GameContent
{
    public class ClickToRotate : MonoBehaviour, IClickable
    {
        private float angle;
        private RotateKeyDoor parent;
        [HideInInspector]
        public bool finish;
        void Start()
        {
            gameObject.layer = LayerMask.NameToLayer("Clickable");
        }
        public static void AddClickToRotate(GameObject go, float angle, RotateKeyDoor parent)
        {
            go.AddComponent<ClickToRotate>().SetAngleAndParent(angle, parent);
        }
        public void SetAngleAndParent(float angle, RotateKeyDoor parent)
        {
            this.angle = angle;
            this.parent = parent;
        }
        public void PressDown(Vector3 inputPosition)
        {
            if (finish)
            {
                return;
            }
            // The target is the current z plus angle, so a 90 turn from 270 aims for 360. OnKill
            // runs when the tween ends, so the parent reads the settled angle rather than a
            // partial one. A turn still running is completed first, so the tile stays on its steps.
            transform.DOKill(true);
            transform.DORotate(new Vector3(0, 0, transform.rotation.eulerAngles.z + angle), 0.1f).OnKill(() =>
            {
                if (parent != null)
                {
                    parent.UpdateNowKeys();
                }
            });
        }

        public void Pressing(Vector3 inputPosition)
        {

        }

        public void PressUp(Vector3 inputPosition)
        {

        }
    }
}
