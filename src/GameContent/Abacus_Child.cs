/*
 * Forwards presses on a target to its AbacusDoor and holds the target's current position index.
 * The index starts at 0, which matches the first-position alignment done in AbacusDoor.Start.
 */
using GameFrame;
using UnityEngine;

namespace GameContent {
    public class Abacus_Child : MonoBehaviour, IClickable {
        private AbacusDoor _parent;
        private int _order;

        public int order {
            get { return _order; }
            set { _order = value; }
        }

        public void PressDown(Vector3 inputPosition) {
            _parent.ChildrenClick(this);
        }

        public void Pressing(Vector3 inputPosition) {

        }

        public void PressUp(Vector3 inputPosition) {

        }

        public void SetParent(AbacusDoor parent) {
            _parent = parent;
        }
    }
}
