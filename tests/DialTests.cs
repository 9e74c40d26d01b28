// Dial: dragging the Player-tagged hole turns PlayPhone round its pivot; releases are scored.
using GameContent;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class DialTests : EngineTest
    {
        /// <summary>
        /// Presses at (1, 0), where the hole starts (local (1, 0) under the dial at the origin),
        /// moves to (x, y) on the next frame, releases, then lets 0.3 seconds pass so the release
        /// is handled.
        /// </summary>
        private static void Drag(float x, float y)
        {
            Engine.Press(Px(1, 0));
            Engine.Step();
            Engine.Move(Px(x, y));
            Engine.Step();
            Engine.Release();
            Engine.Run(0.3f);
        }

        [Fact]
        public void ReleasesAtTheAnglesSolveItAndAMissFailsTheRun()
        {
            StartGameScene();
            GameObject door = InRoom("Door");
            door.SetActive(false);
            GameObject dial = InRoom("Dial");
            GameObject hole = new GameObject("Hole", typeof(CircleCollider2D));
            hole.transform.SetParent(dial.transform, false);
            hole.transform.localPosition = new Vector3(1, 0, 0);
            hole.tag = "Player";
            hole.layer = LayerMask.NameToLayer("Clickable");
            PlayPhone phone = dial.AddComponent<PlayPhone>();
            phone.canZhao = dial.transform;
            phone.correctAngles.Add(90);
            phone.openObjs.Add(door);
            Engine.Step();
            // A drag toward (0.7, 0.7) and then one to (0, 1) still leave the door closed, with 90
            // as the only correct angle.
            Drag(0.7f, 0.7f);
            Drag(0, 1);
            Assert.False(door.activeSelf);
            // A release past the last angle counts as a miss, and the dial turns back.
            Drag(0, 1);
            Assert.Equal(0f, dial.transform.eulerAngles.z);
            // Once the dial is turned off and on again, a single drag to (0, 1) is expected to
            // open the door.
            dial.SetActive(false);
            dial.SetActive(true);
            Drag(0, 1);
            Assert.True(door.activeSelf);
        }
    }
}
