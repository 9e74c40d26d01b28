/*
 * Builds the game's self-running and clicked animation scripts in a started GameScene and checks
 * their end states: positions, colours, angles and scales after fixed runs, whether their openObjs
 * are shown, and the PlayerPrefs marks they leave. Objects are made with InRoom under the current
 * room. Time then advances through Engine.Step and Engine.Run, and UI scripts are reached through
 * Engine.Click as the stub EventSystem delivers it.
 */
using GameContent;
using GameFrame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    // Animations and toggles: AutoMove, AutoFade, AutoRotate and AuToScale end on their targets;
    // the once-shows, the UI flips and removals, the bobbing arrow and the black screen.
    public class AnimationTests : EngineTest
    {
        [Fact]
        public void AutomaticAnimationsEndOnTheirTargetsAndSolve()
        {
            StartGameScene();
            AutoMove move = InRoom("Mover").AddComponent<AutoMove>();
            move.transform.position = new Vector3(1, 1, 0);
            // The mover starts at (1, 1) and goes 2 along x, so its expected end is (3, 1).
            move.isX = true;
            move.distance = 2;
            move.openObjs.Add(InRoom("Moved"));
            move.openObjs[0].SetActive(false);
            AutoFade fade = InRoom("Fader", typeof(SpriteRenderer)).AddComponent<AutoFade>();
            fade.rawColor = Color.white;
            fade.tarColor = Color.clear;
            fade.loopTime = 1;
            fade.openObjs.Add(InRoom("Faded"));
            fade.openObjs[0].SetActive(false);
            AutoRotate rotate = InRoom("Rotor").AddComponent<AutoRotate>();
            rotate.rotateAngle = 90;
            rotate.loopTime = 1;
            // Its target is (2, 2, 1) with times = 2, yet after the run the scale is expected back
            // at Vector3.one.
            AuToScale scale = InRoom("Scaler").AddComponent<AuToScale>();
            scale.tarScale = new Vector3(2, 2, 1);
            scale.times = 2;
            Engine.Step();
            Engine.Step();
            // Two frames in, x must lie strictly between 1 and 3. The move is spread over frames
            // rather than jumped, and its open object is still hidden.
            Assert.InRange(move.transform.position.x, 1.01f, 2.99f);
            Assert.False(move.openObjs[0].activeSelf);

            Engine.Run(0.5f);
            Assert.Equal(new Vector3(3, 1, 0), move.transform.position);
            Assert.True(move.openObjs[0].activeSelf);
            Assert.Equal(Color.clear, fade.GetComponent<SpriteRenderer>().color);
            Assert.True(fade.openObjs[0].activeSelf);
            // The angle is compared to 3 decimal places because it comes from accumulated floats.
            Assert.Equal(90f, rotate.transform.eulerAngles.z, 3);
            Assert.Equal(Vector3.one, scale.transform.localScale);
        }

        [Fact]
        public void ClickedAnimationsWaitForThePressAndAFadeOnlyOnceTurnsItsColliderOff()
        {
            StartGameScene();
            AutoMove move = InRoom("Mover", typeof(BoxCollider2D)).AddComponent<AutoMove>();
            move.needClick = true;
            move.distance = -1;
            AutoFade fade = InRoom("Fader", typeof(SpriteRenderer), typeof(BoxCollider2D)).AddComponent<AutoFade>();
            fade.needClick = true;
            fade.onlyOnce = true;
            fade.tarColor = Color.red;
            fade.loopTime = 1;
            // Half a second with no press: neither clicked animation may start on its own.
            Engine.Run(0.5f);
            Assert.Equal(Vector3.zero, move.transform.position);
            Assert.Equal(Color.white, fade.GetComponent<SpriteRenderer>().color);

            // PressDown is called directly with a point, so no pointer raycast or collider hit is
            // involved.
            move.PressDown(Vector3.zero);
            fade.PressDown(Vector3.zero);
            Engine.Run(0.5f);
            Assert.Equal(new Vector3(0, -1, 0), move.transform.position);
            // Both colliders are expected off after the run; the fade's follows from onlyOnce.
            Assert.False(move.GetComponent<BoxCollider2D>().enabled);
            Assert.Equal(Color.red, fade.GetComponent<SpriteRenderer>().color);
            Assert.False(fade.GetComponent<BoxCollider2D>().enabled);
            // The object's name "Fader" is the PlayerPrefs key, and 5 is the mark the once-only
            // fade is expected to leave.
            Assert.Equal(5, PlayerPrefs.GetInt("Fader"));
        }
    
        [Fact]
        public void OnceShowsSolveAtStartAndShowHideOnceShowOnlyTheFirstTime()
        {
            StartGameScene();
            PuzzleSolvedOnceShow always = InRoom("Always").AddComponent<PuzzleSolvedOnceShow>();
            always.stepsAdd = "Seen";
            ShowHideOnceShow once = InRoom("Once").AddComponent<ShowHideOnceShow>();
            once.onlyOnce = true;
            once.solveNotOnlyOnce = true;
            once.openObjs.Add(InRoom("Note"));
            Engine.Step();
            // One frame is enough for PuzzleSolvedOnceShow to add its step and for the
            // ShowHideOnceShow to mark "Once" with 5.
            Assert.True(Steps.CheckStep("Seen"));
            Assert.Equal(5, PlayerPrefs.GetInt("Once"));
            // The note is hidden by hand, and a second script under the same name "Once" is added.
            // Because the key already holds 5, that script must not show the note again.
            once.openObjs[0].SetActive(false);
            ShowHideOnceShow later = InRoom("Once").AddComponent<ShowHideOnceShow>();
            later.onlyOnce = true;
            later.solveNotOnlyOnce = true;
            later.openObjs.Add(once.openObjs[0]);
            Engine.Step();
            Assert.False(once.openObjs[0].activeSelf);
        }

        [Fact]
        public void UIClicksFlipAndRemoveAndTheBlackScreenFadesAway()
        {
            StartGameScene();
            GameObject card = InRoom("Card", typeof(Image));
            GameObject back = InRoom("Back", typeof(Image));
            back.SetActive(false);
            card.AddComponent<ClickToFanZhuan>().show = back;
            GameObject note = InRoom("Note", typeof(Image));
            InRoom("Close", typeof(Image)).AddComponent<UIClickToDes>().desTar = note;
            // Image is a Graphic whose raycastTarget defaults to true, so Engine.Click reaches the
            // card's click handler. The same holds for Close.
            Engine.Click(card);
            Engine.Click(GameObject.Find("Close"));
            Engine.Run(0.3f);
            // After 0.3 seconds the card is expected squashed to zero width and its back shown at
            // full scale.
            Assert.Equal(0f, card.transform.localScale.x);
            Assert.True(back.activeSelf);
            Assert.Equal(Vector3.one, back.transform.localScale);
            // This uses == rather than Assert.Null so that a destroyed GameObject counts as null.
            Assert.True(note == null);

            Engine.Run(0.4f);
            // By 0.7 seconds into the test, the screen-black object is expected inactive.
            Assert.False(UIManager.instance.screenBlack.activeSelf);
            // ScreenBlack shows it at solid black, and it must fade and turn itself off within 0.7
            // seconds.
            UIManager.ScreenBlack();
            Assert.Equal(Color.black, UIManager.instance.screenBlack.GetComponent<Image>().color);
            Engine.Run(0.7f);
            Assert.False(UIManager.instance.screenBlack.activeSelf);
        }

        [Fact]
        public void TheNextArrowBobsAroundWhereItStarted()
        {
            StartGameScene();
            NextMainMoveScript arrow = InRoom("Arrow").AddComponent<NextMainMoveScript>();
            arrow.transform.position = new Vector3(2, 1, 0);
            arrow.toTop = true;
            // low and high start beyond any reachable y, so the first frame sets both.
            float low = 9, high = -9;
            for (int i = 0; i < 60; i++)
            {
                Engine.Step();
                low = Mathf.Min(low, arrow.transform.position.y);
                high = Mathf.Max(high, arrow.transform.position.y);
                Assert.Equal(2f, arrow.transform.position.x);
            }
            // Over 60 frames y stays between about 1 and 1.1, bobbing up from its start at 1.
            Assert.InRange(low, 1f, 1.01f);
            Assert.InRange(high, 1.09f, 1.1f);
        }
    }
}
