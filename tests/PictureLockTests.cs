// Picture lock: each click on a picture shows the next one; the right pictures open it.
using GameContent;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class PictureLockTests : EngineTest
    {
        // A picture lock in the room with two pictures to turn, opening a door on its key.
        private static PictureKeyDoor Lock(string key, int pictures)
        {
            // The scene starts inside this helper, so a test calls Lock before anything else that
            // needs the room.
            StartGameScene();
            GameObject door = InRoom("Door");
            door.SetActive(false);
            PictureKeyDoor lockDoor = InRoom("PictureLock", typeof(PictureKeyDoor)).GetComponent<PictureKeyDoor>();
            lockDoor.CorrectKey = key;
            lockDoor.openObjs.Add(door);
            for (int i = 0; i < pictures; i++)
            {
                // The sprites are told apart only by reference, which is why the test compares
                // them with Assert.Same.
                lockDoor.pictures.Add(new Sprite());
            }
            for (int i = 0; i < 2; i++)
            {
                GameObject pic = InRoom("Pic" + i, typeof(SpriteRenderer), typeof(BoxCollider2D));
                pic.transform.position = new Vector3(i * 2, 0, 0);
                lockDoor.changeTars.Add(pic);
                // Both turnable pictures start on index 0 of pictures.
                lockDoor.picStartNums.Add(0);
            }
            return lockDoor;
        }
        [Fact]
        public void ClickingThePicturesToTheKeySolvesIt()
        {
            // Key 21 with three sprites: two clicks take picture 0 from index 0 to 2 and one click
            // takes picture 1 from 0 to 1, matching the key's digits in order.
            PictureKeyDoor lockDoor = Lock("21", 3);
            GameObject door = lockDoor.openObjs[0];
            Engine.Step();
            ClickAt(lockDoor.changeTars[0]);
            ClickAt(lockDoor.changeTars[0]);
            Assert.Same(lockDoor.pictures[2], lockDoor.changeTars[0].GetComponent<SpriteRenderer>().sprite);
            // Picture 0 is right but picture 1 still shows 0, so the door stays shut.
            Assert.False(door.activeSelf);
            ClickAt(lockDoor.changeTars[1]);
            Assert.True(door.activeSelf);
        }

        [Fact]
        public void WithASwitchOnlyTheSwitchChecksTheFirstCheckCountsPictures()
        {
            // Key 19 with checkCounts 1: only the first picture is compared, so one click on
            // picture 0 (to index 1) is enough, even though 9 is out of reach with two sprites.
            PictureKeyDoor lockDoor = Lock("19", 2);
            GameObject door = lockDoor.openObjs[0];
            lockDoor.checkCounts = 1;
            lockDoor.btnSwitch = InRoom("Lever", typeof(BoxCollider2D));
            lockDoor.btnSwitch.transform.position = new Vector3(-2, 0, 0);
            // The lever needs the Clickable layer, because GameController routes presses only to
            // colliders on it.
            lockDoor.btnSwitch.layer = LayerMask.NameToLayer("Clickable");
            Engine.Step();
            ClickAt(lockDoor.changeTars[0]);
            // With a switch set, a right picture alone does not open the door; only the lever's
            // press checks.
            Assert.False(door.activeSelf);
            ClickAt(lockDoor.btnSwitch);
            Assert.True(door.activeSelf);
        }
    }
}
