// Abacus: each click moves a bead to its next stop; the right stops open it.
using GameContent;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class AbacusTests : EngineTest
    {
        [Fact]
        public void ClickingTheBeadsToTheirStopsSolvesIt()
        {
            StartGameScene();
            // The door starts hidden, so the last assertion shows that the abacus itself turned it
            // on, and that it stayed off until bead 1 was clicked.
            GameObject door = InRoom("Door");
            door.SetActive(false);
            AbacusDoor abacus = InRoom("Abacus", typeof(AbacusDoor)).GetComponent<AbacusDoor>();
            abacus._moveX = true;
            abacus.correctOrder = "21";
            abacus.openObjs.Add(door);
            // There are three stops at y = 3 and x = i * 1.5 - 1.5, that is -1.5, 0 and 1.5.
            for (int i = 0; i < 3; i++)
            {
                abacus.trs.Add(InRoom("Stop" + i).transform);
                abacus.trs[i].position = new Vector3(i * 1.5f - 1.5f, 3, 0);
            }
            // The beads sit at x = 4, away from the stops, on the Clickable layer with a collider,
            // so that ClickAt's press at their position lands on them.
            for (int i = 0; i < 2; i++)
            {
                GameObject bead = InRoom("Bead" + i, typeof(BoxCollider2D));
                bead.transform.position = new Vector3(4, i * 1.5f, 0);
                bead.layer = LayerMask.NameToLayer("Clickable");
                abacus.moveTars.Add(bead);
            }
            Engine.Step();
            // After two clicks and 0.2 seconds, bead 0 is expected at x = 1.5, the third stop. The
            // door stays closed because bead 1 has not moved yet.
            ClickAt(abacus.moveTars[0]);
            ClickAt(abacus.moveTars[0]);
            Engine.Run(0.2f);
            Assert.Equal(1.5f, abacus.moveTars[0].transform.position.x);
            Assert.False(door.activeSelf);
            // One click on bead 1 finishes the order "21". The door must be open right after
            // ClickAt's two frames, with no further Run.
            ClickAt(abacus.moveTars[1]);
            Assert.True(door.activeSelf);
        }
    }
}
