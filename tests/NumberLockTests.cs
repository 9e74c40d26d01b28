/*
 * Checks NumKeyDoor, where each clicked Text key steps its digit or word. Once the keys read
 * CorrectKey, the door turns its openObjs on and saves 6 under the opened object's name, either at
 * once or, when checkKeyButton is set, on that button. Lock builds the keys named Key0, Key1 and
 * so on in order, each showing its given start, with a Drawer to open.
 */
using GameContent;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    // Number lock: NumKeyDoor with ClickToChangeNum or ClickToChangeText on its digits.
    public class NumberLockTests : EngineTest
    {
        private static NumKeyDoor Lock(string correctKey, params string[] digits)
        {
            NumKeyDoor door = InRoom("NumDoor").AddComponent<NumKeyDoor>();
            door.CorrectKey = correctKey;
            foreach (string d in digits)
            {
                GameObject key = InRoom("Key" + door.Keys.Count, typeof(Text));
                key.GetComponent<Text>().text = d;
                door.Keys.Add(key);
            }
            door.openObjs.Add(InRoom("Drawer"));
            door.openObjs[0].SetActive(false);
            return door;
        }

        [Fact]
        public void ClickingTheRightDigitsSolvesTheLockAtOnce()
        {
            StartGameScene();
            NumKeyDoor door = Lock("12", "0", "0");
            // One frame lets the door start with its keys before any click.
            Engine.Step();
            Engine.Click(door.Keys[0]);
            Engine.Click(door.Keys[1]);
            Assert.False(door.openObjs[0].activeSelf);
            // The keys read 1 and 1, and then the second click on Keys[1] makes 12 and opens the
            // drawer.
            Engine.Click(door.Keys[1]);
            Assert.True(door.openObjs[0].activeSelf);
            Assert.Equal(6, PlayerPrefs.GetInt("Drawer"));
            // Solved, the digits take no more clicks.
            Engine.Click(door.Keys[0]);
            Assert.Equal("1", door.Keys[0].GetComponent<Text>().text);
        }

        [Fact]
        public void RotatingPanelsChangeTheDigitWhenTheyEndAndTheCheckButtonSolves()
        {
            StartGameScene();
            NumKeyDoor door = Lock("9", "8");
            door.rotatePanelY = InRoom("PanelTop").transform;
            door.rotatePanelY.position = new Vector3(0, 3, 0);
            door.keysPanels.Add(InRoom("Panel").transform);
            GameObject other = InRoom("OtherDigit", typeof(Text));
            door.keys2.Add(other.GetComponent<Text>());
            door.checkKeyButton = InRoom("Check", typeof(Image), typeof(Button)).GetComponent<Button>();
            Engine.Step();
            Engine.Click(door.Keys[0]);
            Assert.Equal("8", door.Keys[0].GetComponent<Text>().text);
            // The digit changes only when the panel's turn ends. It is still 8 on the click and 9
            // after 0.3 s, with the keys2 text then reading 0 and the panel back at the origin.
            Engine.Run(0.3f);
            Assert.Equal("9", door.Keys[0].GetComponent<Text>().text);
            Assert.Equal("0", other.GetComponent<Text>().text);
            Assert.Equal(Vector3.zero, door.keysPanels[0].position);
            // With a check button set, a matching 9 doesn't open the door by itself.
            Assert.False(door.openObjs[0].activeSelf);
            Engine.Click(door.checkKeyButton.gameObject);
            Assert.True(door.openObjs[0].activeSelf);
        }

        [Fact]
        public void ListedWordsCycleAndWrapAround()
        {
            StartGameScene();
            NumKeyDoor door = Lock("AB", "C", "A");
            door.NotNums = true;
            door.ChangeText.AddRange(new[] { "A", "B", "C" });
            Engine.Step();
            Engine.Click(door.Keys[0]);
            Engine.Click(door.Keys[1]);
            // C wraps round to A and A steps to B, which gives AB.
            Assert.Equal("A", door.Keys[0].GetComponent<Text>().text);
            Assert.True(door.openObjs[0].activeSelf);
        }
    }
}
