using GameContent;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // J18 animations: AutoMove, AutoFade, AutoRotate and AuToScale end on their targets.
    public class AnimationTests : EngineTest
    {
        [Fact]
        public void AutomaticAnimationsEndOnTheirTargetsAndSolve()
        {
            StartGameScene();
            AutoMove move = InRoom("Mover").AddComponent<AutoMove>();
            move.transform.position = new Vector3(1, 1, 0);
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
            AuToScale scale = InRoom("Scaler").AddComponent<AuToScale>();
            scale.tarScale = new Vector3(2, 2, 1);
            scale.times = 2;
            Engine.Step();
            Engine.Step();
            Assert.InRange(move.transform.position.x, 1.01f, 2.99f);
            Assert.False(move.openObjs[0].activeSelf);

            Engine.Run(0.5f);
            Assert.Equal(new Vector3(3, 1, 0), move.transform.position);
            Assert.True(move.openObjs[0].activeSelf);
            Assert.Equal(Color.clear, fade.GetComponent<SpriteRenderer>().color);
            Assert.True(fade.openObjs[0].activeSelf);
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
            Engine.Run(0.5f);
            Assert.Equal(Vector3.zero, move.transform.position);
            Assert.Equal(Color.white, fade.GetComponent<SpriteRenderer>().color);

            move.PressDown(Vector3.zero);
            fade.PressDown(Vector3.zero);
            Engine.Run(0.5f);
            Assert.Equal(new Vector3(0, -1, 0), move.transform.position);
            Assert.False(move.GetComponent<BoxCollider2D>().enabled);
            Assert.Equal(Color.red, fade.GetComponent<SpriteRenderer>().color);
            Assert.False(fade.GetComponent<BoxCollider2D>().enabled);
            Assert.Equal(5, PlayerPrefs.GetInt("Fader"));
        }
    }
}
