/*
 * Runs a puzzle where pressed targets step through a list of positions on one axis. It is solved
 * when each target's position index equals the digit at that target's place in correctOrder. Start
 * adds an Abacus_Child to each target, which routes its presses to ChildrenClick, and lines every
 * target up on the first position.
 */
using DG.Tweening;
using GameFrame;
using System.Collections.Generic;
using UnityEngine;

namespace GameContent {
    public class AbacusDoor : AbstractPuzzleSolved {
        public bool _moveX;

        public List<GameObject> moveTars;
        public List<Transform> trs;

        public string correctOrder;

        bool _finish;

        void Start() {
            float valueX = trs[0].position.x;
            float valueY = trs[0].position.y;
            for (int i = 0; i < moveTars.Count; i++) {
                GameObject g = moveTars[i];
                g.AddComponent<Abacus_Child>().SetParent(this);
                if (_moveX) {
                    g.transform.position = new Vector3(valueX, g.transform.position.y, g.transform.position.z);
                } else {
                    g.transform.position = new Vector3(g.transform.position.x, valueY, g.transform.position.z);
                }
            }
        }

        public void ChildrenClick(Abacus_Child ac) {
            if (_finish) return;
            // The index wraps after the last position: with three entries in trs it goes 0, 1, 2,
            // 0.
            ac.order = ac.order >= trs.Count - 1 ? 0 : ac.order + 1;
            if (_moveX) {
                ac.transform.DOMoveX(trs[ac.order].position.x, 0.1f);
            } else {
                ac.transform.DOMoveY(trs[ac.order].position.y, 0.1f);
            }
            if (!Steps.CheckStep(stepsNeed)) return;
            for (int i = 0; i < moveTars.Count; i++) {
                // correctOrder is read one character per target, so "201" wants the first target
                // at trs[2]. This check runs while the move tween has only just started.
                if (moveTars[i].GetComponent<Abacus_Child>().order.ToString() != correctOrder.Substring(i, 1)) {
                    return;
                }
            }
            _finish = true;
            if (!string.IsNullOrEmpty(stepsAdd)) Steps.AddStep(stepsAdd);
            PuzzleSolve();
        }

        bool IsEqual(float a, float b) {
            return a - b < 0.1f;
        }
    }
}
