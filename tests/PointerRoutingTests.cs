// Pointer routing: GameController sends press, hold and release to the IClickable components of
// the collider under the pointer on the Clickable layer.
using System.Collections.Generic;
using GameFrame;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class PointerRoutingTests : EngineTest
    {
        // A room object that notes what reaches it, and whether clickTrans names it at the release.
        private class Probe : MonoBehaviour, IClickable
        {
            /// <summary>
            /// Records each call in order so a test can compare the whole sequence.
            /// </summary>
            public readonly List<string> calls = new List<string>();
            public void PressDown(Vector3 p) { calls.Add("down " + p); }
            public void Pressing(Vector3 p) { calls.Add("hold"); }
            /// <summary>
            /// Records whether GameController still holds this transform as clickTrans while
            /// PressUp runs.
            /// </summary>
            public void PressUp(Vector3 p) { calls.Add("up " + (GameController.gameController.clickTrans == transform)); }
        }

        /// <summary>
        /// z sets depth: a more negative z is nearer, which the nearest-collider test relies on.
        /// </summary>
        private static Probe Clickable(string name, float x, float z = 0f, string layer = "Clickable")
        {
            GameObject go = InRoom(name, typeof(BoxCollider2D), typeof(Probe));
            go.transform.position = new Vector3(x, 0, z);
            go.layer = LayerMask.NameToLayer(layer);
            return go.GetComponent<Probe>();
        }

        [Fact]
        public void PressHoldAndReleaseReachTheObjectUnderThePointer()
        {
            StartGameScene();
            Probe a = Clickable("A", 1);
            Engine.Press(Px(1.2f, 0.3f));
            Engine.Run(0.06f);
            Engine.Release();
            Engine.Run(0.04f);
            // The press point keeps the pointer's x and y with z at -10; 0.06 s of holding gives
            // two Pressing calls before the release.
            Assert.Equal(new[] { "down (1.2, 0.3, -10.0)", "hold", "hold", "up True" }, a.calls);
            // clickTrans is cleared once the release has been routed.
            Assert.Null(GameController.gameController.clickTrans);
        }

        [Fact]
        public void TheNearestClickableColliderTakesEachStageAndOnlyThePressedOneIsClicked()
        {
            StartGameScene();
            Probe back = Clickable("Back", -1), front = Clickable("Front", -1, -1), glass = Clickable("Glass", -1, -2, "Default");
            Probe other = Clickable("Other", 1);
            // Front (z -1) is nearer than Back (z 0) and takes the press; Glass is nearer still
            // but sits on Default, so it is skipped.
            Engine.Press(Px(-1, 0));
            Engine.Step();
            Engine.Move(Px(1, 0));
            Engine.Step();
            Engine.Release();
            Engine.Step();
            Assert.Equal(new[] { "down (-1.0, 0.0, -10.0)" }, front.calls);
            // Hold and release go to the Clickable collider under the pointer at that moment, but
            // Other was not the pressed object, so its PressUp sees clickTrans pointing elsewhere.
            Assert.Equal(new[] { "hold", "up False" }, other.calls);
            Assert.Empty(back.calls);
            Assert.Empty(glass.calls);
        }

        [Fact]
        public void NothingIsRoutedWhileBusy()
        {
            StartGameScene();
            Probe a = Clickable("A", 0);
            // SetBussy stops all routing until the delay given to SetFreeDelay has run out.
            GameController.SetBussy();
            ClickAt(a.gameObject);
            Assert.Empty(a.calls);
            GameController.SetFreeDelay(1f);
            Engine.Run(1f);
            ClickAt(a.gameObject);
            // Two entries, the press and the release, with no hold between them.
            Assert.Equal(2, a.calls.Count);
        }
    }
}
