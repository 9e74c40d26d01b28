// Theatre and gears: the stage turns while a button is held, meshed gears turn each other, and
// the ball dragged into the trigger solves A1TheatreGame.
using GameContent;
using GameFrame;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class TheatreTests : EngineTest
    {
        [Fact]
        public void TheStageTurnsWhileATurnButtonIsHeld()
        {
            StartGameScene();
            A1TheatreRoundGame stage = InRoom("Stage", typeof(A1TheatreRoundGame)).GetComponent<A1TheatreRoundGame>();
            // The left button sits at x -2 on the Clickable layer, so a press at Px(-2, 0) lands
            // on its collider.
            stage.turnToLeft = InRoom("Left", typeof(BoxCollider2D)).transform;
            stage.turnToLeft.position = new Vector3(-2, 0, 0);
            stage.turnToLeft.gameObject.layer = LayerMask.NameToLayer("Clickable");
            Engine.Step();
            Engine.Press(Px(-2, 0));
            Engine.Run(1f);
            Engine.Release();
            Engine.Run(0.1f);
            // Without the TheatreBallPutttt step, holding the button does not turn the stage.
            Assert.Equal(0f, stage.transform.eulerAngles.z);
            Steps.AddStep("TheatreBallPutttt");
            Engine.Press(Px(-2, 0));
            Engine.Run(1f);
            Engine.Release();
            Engine.Run(1f);
            // With the step recorded, the same one-second hold leaves the stage at 30 degrees once
            // the extra second has run.
            Assert.InRange(stage.transform.eulerAngles.z, 29.9f, 30.1f);
        }

        [Fact]
        public void ATurningGearTurnsTheGearsMeshedWithIt()
        {
            StartGameScene();
            A1TestRoomDoorCLS[] gears = new A1TestRoomDoorCLS[4];
            // Every gear has radius 1. Gear 1 is 1.9 from gear 0 and gear 2 is 1.9 from gear 1,
            // while gear 3, at -1.5, overlaps gear 0 more deeply.
            float[] xs = { 0, 1.9f, 3.8f, -1.5f };
            for (int i = 0; i < 4; i++)
            {
                GameObject go = InRoom("Gear" + i, typeof(CircleCollider2D), typeof(A1TestRoomDoorCLS));
                go.transform.position = new Vector3(xs[i], 0, 0);
                go.GetComponent<CircleCollider2D>().radius = 1;
                gears[i] = go.GetComponent<A1TestRoomDoorCLS>();
            }
            // Gear 0 is set turning. In 0.5 s gear 1 reaches 310, which is 50 degrees the other
            // way, and gear 2 reaches 50, so each mesh reverses the direction. Gear 3 does not
            // turn, although its collider overlaps gear 0's.
            gears[0].rotating = 1;
            gears[0].guding = true;
            Engine.Run(0.5f);
            Assert.InRange(gears[1].transform.eulerAngles.z, 309.5f, 310.5f);
            Assert.InRange(gears[2].transform.eulerAngles.z, 49.5f, 50.5f);
            Assert.Equal(0f, gears[3].transform.eulerAngles.z);

            // The middle gear taken out, the last one stops; a gear set beside it alone then stays still.
            gears[1].gameObject.SetActive(false);
            Engine.Run(0.2f);
            float last = gears[2].transform.eulerAngles.z;
            Engine.Run(0.2f);
            Assert.Equal(last, gears[2].transform.eulerAngles.z);
            // 5.7 is 1.9 beyond gear 2, the same spacing that meshed gears 0, 1 and 2.
            gears[3].transform.position = new Vector3(5.7f, 0, 0);
            Engine.Run(0.2f);
            Assert.Equal(0f, gears[3].transform.eulerAngles.z);
        }

        [Fact]
        public void TheBallDraggedIntoTheTriggerSolvesIt()
        {
            StartGameScene();
            GameObject door = InRoom("Door");
            door.SetActive(false);
            // Wires the puzzle: the ball's DragToFollow gets the shadow as its followTar, and the
            // trigger at x 2 opens the door through A1TheatreGame.
            GameObject ball = InRoom("A1TheatreBall", typeof(CircleCollider2D));
            ball.transform.position = new Vector3(-2, 0, 0);
            Transform shadow = InRoom("Shadow").transform;
            ball.AddComponent<DragToFollow>().followTar = shadow;
            GameObject hole = InRoom("Hole", typeof(BoxCollider2D));
            hole.transform.position = new Vector3(2, 0, 0);
            hole.GetComponent<BoxCollider2D>().isTrigger = true;
            hole.AddComponent<A1TheatreGame>().openObjs.Add(door);
            Engine.Step();
            // A press on the ball at -2, then a move to (0, 1), drags the ball and its shadow
            // there. That point is outside the hole, so the door stays shut.
            Engine.Press(Px(-2, 0));
            Engine.Step();
            Engine.Move(Px(0, 1));
            Engine.Step();
            Assert.True(Vector3.Distance(new Vector3(0, 1, 0), ball.transform.position) < 1e-3f);
            Assert.True(Vector3.Distance(new Vector3(0, 1, 0), shadow.position) < 1e-3f);
            Assert.False(door.activeSelf);
            // A move to (2, 0) brings the ball into the trigger, which opens the door.
            Engine.Move(Px(2, 0));
            Engine.Step();
            Assert.True(door.activeSelf);
        }

        [Fact]
        public void TheFinishTurnsTheStageAndSolves()
        {
            StartGameScene();
            GameObject curtain = InRoom("Curtain");
            curtain.SetActive(false);
            GameObject finish = InRoom("Finish");
            // Finish is wired while inactive and switched on afterwards, so the component starts
            // only once t and openObjs are set.
            finish.SetActive(false);
            A1TheatreRoundGameFinish turn = finish.AddComponent<A1TheatreRoundGameFinish>();
            turn.t = InRoom("Stage").transform;
            turn.openObjs.Add(curtain);
            finish.SetActive(true);
            // At 1.2 s the turn is still running. By 1.4 s the stage is at 180 degrees and the
            // curtain is shown.
            Engine.Run(1.2f);
            Assert.False(curtain.activeSelf);
            Engine.Run(0.2f);
            Assert.Equal(180f, turn.t.eulerAngles.z, 3);
            Assert.True(curtain.activeSelf);
        }
    }
}
