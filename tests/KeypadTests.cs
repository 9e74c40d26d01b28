// J9 keypad: InputDoor's keys, clicked in the room, type the code that opens it.
using GameContent;
using GameFrame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    public class KeypadTests : EngineTest
    {
        [Fact]
        public void ClickingTheKeysInOrderSolvesIt()
        {
            StartGameScene();
            GameObject door = InRoom("Door");
            door.SetActive(false);
            InputDoor pad = InRoom("Keypad", typeof(InputDoor)).GetComponent<InputDoor>();
            pad.correctText = "312";
            pad.openObjs.Add(door);
            for (int i = 1; i <= 3; i++)
            {
                GameObject key = InRoom("Key" + i, typeof(SpriteRenderer), typeof(BoxCollider2D));
                key.transform.position = new Vector3(i * 1.5f - 3f, 0, 0);
                pad.keys.Add(key);
                pad.inputText.Add(i.ToString());
            }
            Engine.Step();
            ClickAt(pad.keys[2]);
            ClickAt(pad.keys[0]);
            Assert.False(door.activeSelf);
            ClickAt(pad.keys[1]);
            Assert.True(door.activeSelf);
        }

        [Fact]
        public void ClearEmptiesTheInputKeysTypeOnceAndMissingStepsResetIt()
        {
            StartGameScene();
            GameObject door = InRoom("Door");
            door.SetActive(false);
            InputDoor pad = InRoom("Keypad", typeof(InputDoor)).GetComponent<InputDoor>();
            pad.correctText = "12";
            pad.canRepeat = false;
            pad.stepsNeed.Add("Power");
            pad.openObjs.Add(door);
            pad.showNowText = InRoom("Shown", typeof(Text)).GetComponent<Text>();
            pad.clearButton = InRoom("Clear", typeof(Image), typeof(Button)).GetComponent<Button>();
            for (int i = 1; i <= 2; i++)
            {
                GameObject key = InRoom("Key" + i, typeof(SpriteRenderer), typeof(BoxCollider2D));
                key.transform.position = new Vector3(i * 2f - 3f, 0, 0);
                pad.keys.Add(key);
                pad.inputText.Add(i.ToString());
            }
            Engine.Step();
            ClickAt(pad.keys[0]);
            ClickAt(pad.keys[0]);
            Assert.Equal("1", pad.showNowText.text);
            Engine.Click(pad.clearButton.gameObject);
            Assert.Equal(string.Empty, pad.showNowText.text);
            ClickAt(pad.keys[0]);
            ClickAt(pad.keys[1]);
            Assert.Equal(string.Empty, pad.showNowText.text);
            Assert.False(door.activeSelf);
            Steps.AddStep("Power");
            Engine.Click(pad.clearButton.gameObject);
            ClickAt(pad.keys[0]);
            ClickAt(pad.keys[1]);
            Assert.True(door.activeSelf);
        }
    }
}
