// Keypad: InputDoor's keys, clicked in the room, type the code that opens it.
using GameContent;
using GameFrame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    public class KeypadTests : EngineTest
    {
        // A keypad in the room with a key for each digit 1 to count, opening a door on its code.
        private static InputDoor Keypad(string code, int count)
        {
            StartGameScene();
            GameObject door = InRoom("Door");
            door.SetActive(false);
            InputDoor pad = InRoom("Keypad", typeof(InputDoor)).GetComponent<InputDoor>();
            pad.correctText = code;
            // The door starts inactive, and a solved code turns on each object in openObjs.
            pad.openObjs.Add(door);
            for (int i = 1; i <= count; i++)
            {
                // Key i types the text i and sits at x = 2i - 3, so keys 1, 2 and 3 are at -1, 1
                // and 3, two units apart, and each ClickAt hits its own key.
                GameObject key = InRoom("Key" + i, typeof(SpriteRenderer), typeof(BoxCollider2D));
                key.transform.position = new Vector3(i * 2f - 3f, 0, 0);
                pad.keys.Add(key);
                pad.inputText.Add(i.ToString());
            }
            return pad;
        }
        [Fact]
        public void ClickingTheKeysInOrderSolvesIt()
        {
            InputDoor pad = Keypad("312", 3);
            GameObject door = pad.openObjs[0];
            pad.rawColor = true;
            pad.keys[0].GetComponent<SpriteRenderer>().color = Color.red;
            // One frame lets the keypad start with these settings before any click.
            Engine.Step();
            // A wrong entry, once as long as the code, starts over at the next key.
            for (int i = 0; i < 3; i++)
            {
                ClickAt(pad.keys[0]);
            }
            // After the reset, 3, 1, 2 are typed through keys[2], keys[0] and keys[1], and the
            // door stays shut until the last digit completes 312.
            ClickAt(pad.keys[2]);
            ClickAt(pad.keys[0]);
            Assert.False(door.activeSelf);
            ClickAt(pad.keys[1]);
            Assert.True(door.activeSelf);
            // With rawColor set, key 1 shows its own red 0.2 s after being pressed.
            Engine.Run(0.2f);
            Assert.Equal(Color.red, pad.keys[0].GetComponent<SpriteRenderer>().color);
        }

        [Fact]
        public void ClearEmptiesTheInputKeysTypeOnceAndMissingStepsResetIt()
        {
            InputDoor pad = Keypad("12", 2);
            GameObject door = pad.openObjs[0];
            pad.canRepeat = false;
            pad.stepsNeed.Add("Power");
            pad.showNowText = InRoom("Shown", typeof(Text)).GetComponent<Text>();
            pad.clearButton = InRoom("Clear", typeof(Image), typeof(Button)).GetComponent<Button>();
            Engine.Step();
            ClickAt(pad.keys[0]);
            // With canRepeat off, the second press of the same key types nothing, so the display
            // reads 1 and not 11.
            ClickAt(pad.keys[0]);
            Assert.Equal("1", pad.showNowText.text);
            Engine.Click(pad.clearButton.gameObject);
            Assert.Equal(string.Empty, pad.showNowText.text);
            // Without the needed Power step, a full 12 leaves the display empty and the door shut.
            ClickAt(pad.keys[0]);
            ClickAt(pad.keys[1]);
            Assert.Equal(string.Empty, pad.showNowText.text);
            Assert.False(door.activeSelf);
            Steps.AddStep("Power");
            // Clear is pressed again after Power is added, so the code is typed anew from empty.
            Engine.Click(pad.clearButton.gameObject);
            ClickAt(pad.keys[0]);
            ClickAt(pad.keys[1]);
            Assert.True(door.activeSelf);
        }
    }
}
