// J9 keypad: InputDoor's keys, clicked in the room, type the code that opens it.
using GameContent;
using UnityEngine;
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
    }
}
