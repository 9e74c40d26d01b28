// Toggles clicked in a room: ClickToUnActive, ShowOrHide, ClickShowAgainNot and TapToShowP.
using GameContent;
using GameFrame;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class ClickTogglesTests : EngineTest
    {
        /// <summary>
        /// Gives each object a sprite, a collider and the Clickable layer at (x, 0), so that
        /// ClickAt's press at its position lands on it.
        /// </summary>
        private static GameObject Clickable(string name, float x, System.Type script)
        {
            GameObject go = InRoom(name, typeof(SpriteRenderer), typeof(BoxCollider2D), script);
            go.transform.position = new Vector3(x, 0, 0);
            go.layer = LayerMask.NameToLayer("Clickable");
            return go;
        }

        [Fact]
        public void ClicksHideShowAndMarkTheirObjects()
        {
            StartGameScene();
            GameObject note = Clickable("Note", -3, typeof(ClickToUnActive));
            GameObject lamp = InRoom("Lamp");
            GameObject button = Clickable("Switch", -1.5f, typeof(ShowOrHide));
            button.GetComponent<ShowOrHide>().s = lamp;
            // Clicking either ClickShowAgainNot object makes it clear, and clicking the other
            // returns the first to white, so only one stays marked.
            GameObject a = Clickable("A", 0, typeof(ClickShowAgainNot)), b = Clickable("B", 1.5f, typeof(ClickShowAgainNot));
            Engine.Step();
            ClickAt(note);
            ClickAt(button);
            Assert.False(note.activeSelf);
            Assert.False(lamp.activeSelf);
            // A second click on the switch shows the lamp again.
            ClickAt(button);
            Assert.True(lamp.activeSelf);
            ClickAt(a);
            Assert.Equal(Color.clear, a.GetComponent<SpriteRenderer>().color);
            ClickAt(b);
            Assert.Equal(Color.white, a.GetComponent<SpriteRenderer>().color);
            Assert.Equal(Color.clear, b.GetComponent<SpriteRenderer>().color);
        }

        [Fact]
        public void ATapShowsParticlesAtThePointerForTwoSeconds()
        {
            StartGameScene();
            // The press at the screen point of (1, 2) is never released. One frame later a Sparks
            // clone is expected there with 3 particles, and 2 seconds later it is expected gone.
            Engine.Press(Px(1, 2));
            Engine.Step();
            Transform shown = GameController.gameController.contentRoot.Find("Sparks(Clone)");
            Assert.True(Vector3.Distance(new Vector3(1, 2, 0), shown.position) < 1e-3f);
            Assert.Equal(3, shown.GetComponent<ParticleSystem>().emitted);
            Engine.Run(2f);
            Assert.Null(GameController.gameController.contentRoot.Find("Sparks(Clone)"));
        }
    }
}
