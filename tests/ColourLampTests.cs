// Colour lamp: A2UD3M1's buttons, clicked in the room, toggle and the lamp shows their sum.
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class ColourLampTests : EngineTest
    {
        [Fact]
        public void TheLampTakesTheColourOfThePressedButtons()
        {
            StartGameScene();
            GameObject lamp = InRoom("A2UD3M1");
            // Each part is named "A2UD3M1" plus its part name and placed at x = -3..3 under the
            // lamp. Buttons get colliders and the other parts get sprites, and the Down parts
            // start inactive.
            string[] parts = { "Down1", "Down2", "Down3", "Btn1", "Btn2", "Btn3", "Lamp" };
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                GameObject go = new GameObject("A2UD3M1" + part);
                go.transform.SetParent(lamp.transform, false);
                go.transform.position = new Vector3(i - 3, 0, 0);
                go.layer = LayerMask.NameToLayer("Clickable");
                go.AddComponent(part.StartsWith("Btn") ? typeof(BoxCollider2D) : typeof(SpriteRenderer));
                go.SetActive(!part.StartsWith("Down"));
            }
            // The script is added last, once every part is already under the lamp.
            lamp.AddComponent<A2UD3M1>();
            Engine.Step();
            ClickAt(lamp.transform.Find("A2UD3M1Btn1").gameObject);
            ClickAt(lamp.transform.Find("A2UD3M1Btn2").gameObject);
            Engine.Run(0.2f);
            // Buttons 1 and 2 pressed together are expected to give blue. Toggling button 1 off
            // again leaves yellow and hides Down1.
            Assert.Equal(Color.blue, lamp.transform.Find("A2UD3M1Lamp").GetComponent<SpriteRenderer>().color);
            ClickAt(lamp.transform.Find("A2UD3M1Btn1").gameObject);
            Engine.Run(0.2f);
            Assert.Equal(Color.yellow, lamp.transform.Find("A2UD3M1Lamp").GetComponent<SpriteRenderer>().color);
            Assert.False(lamp.transform.Find("A2UD3M1Down1").gameObject.activeSelf);
        }
    }
}
