/*
 * Checks ClickToLoadScene doors, ClickToScale close-ups and the back button across the main and
 * secondary roots, by the saved scene, the steps and which root is active. Release is how a door
 * is used: it sets Game.clickTrans to the door so that a press-up counts as over the pressed
 * object. A bare PressUp, with no clickTrans, loads nothing.
 */
using GameContent;
using GameFrame;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace GameTests
{
    public class MovingBetweenRoomsTests : RoomTest
    {
        private static ClickToLoadScene Door(string name, Transform parent, string room, bool isMain)
        {
            // Each door loads A1/<room>. With isMain true the room goes into Game.mainRoot in
            // place of its room; with it false it goes into Game.secondaryRoot and the main root
            // is turned off.
            return Add<ClickToLoadScene>(name, parent, d =>
            {
                d.folderPath = "A1";
                d.assetName = room;
                d.isMain = isMain;
            });
        }

        // Released over the object it was pressed on, as GameController routes it.
        private static void Release(Transform door)
        {
            Game.clickTrans = door;
            // Every IClickable on the door gets the press-up, not just the first one.
            foreach (IClickable c in door.GetComponents<IClickable>())
            {
                c.PressUp(door.position);
            }
            // Cleared so that no later press-up counts as over this door.
            Game.clickTrans = null;
            Engine.Step();
        }

        // A door to A1/Hall (main), whose door leads to A1/Drawer (secondary) with a lens showing a close-up.
        private static ClickToLoadScene HallDoor()
        {
            Door("DrawerDoor", Room("A1/Hall").transform, "Drawer", false);
            GameObject drawer = Room("A1/Drawer");
            GameObject closeUp = Obj("CloseUp", drawer.transform, false);
            Add<ClickToScale>("Lens", drawer.transform, s => s.showTar = closeUp);
            return Door("HallDoor", null, "Hall", true);
        }

        [Fact]
        public void DoorsLoadRoomsAndBackClosesTheCloseUpThenTheSecondaryRoom()
        {
            ClickToLoadScene door = HallDoor();
            door.stepsNeed.Add("KeyUsed");
            door.stepsAdd = "HallOpened";
            Release(door.transform);
            // With KeyUsed missing, nothing loads and the save stays on the start room.
            Assert.Equal("A0/A0StartDoor", PlayerPrefs.GetString("SaveScene"));
            Steps.AddStep("KeyUsed");
            Release(door.transform);
            // The Hall replaces the start room, so the main root has one child.
            Assert.Equal(1, Game.mainRoot.childCount);
            Assert.Equal("A1/Hall", PlayerPrefs.GetString("SaveScene"));
            Assert.True(Steps.CheckStep("HallOpened"));

            Release(Game.mainRoot.Find("Hall/DrawerDoor"));
            Transform drawer = Game.secondaryRoot.Find("Drawer");
            Assert.False(Game.mainRoot.gameObject.activeSelf);
            Release(drawer.Find("Lens"));
            Assert.True(drawer.Find("CloseUp").gameObject.activeSelf);
            Engine.Click(UI.backToMain.gameObject);
            Engine.Step();
            Assert.False(drawer.Find("CloseUp").gameObject.activeSelf);
            Engine.Click(UI.backToMain.gameObject);
            Engine.Step();
            // A destroyed Unity object compares equal to null with ==, though the reference itself
            // isn't null, so this form is used here rather than Assert.Null.
            Assert.True(drawer == null);
            Assert.True(Game.mainRoot.gameObject.activeSelf);
            Assert.False(UI.backToMain.gameObject.activeSelf);
        }

        [Fact]
        public void AReleaseAwayLoadsNothingBackWaitsWhileBusyAndAMainRoomEndsTheSecondary()
        {
            HallDoor().PressUp(Vector3.zero);
            Engine.Step();
            Assert.Null(Game.mainRoot.Find("Hall"));
            Release(Game.mainRoot.Find("HallDoor"));
            Release(Game.mainRoot.Find("Hall/DrawerDoor"));
            // While the game is busy, back does nothing and the drawer stays loaded.
            GameController.SetBussy();
            Engine.Click(UI.backToMain.gameObject);
            Engine.Step();
            Assert.Equal(1, Game.secondaryRoot.childCount);
            Engine.Run(2f);
            // After 2 s, a main-root door inside the drawer empties the secondary root and turns
            // the main root back on.
            Release(Door("Exit", Game.secondaryRoot.Find("Drawer"), "Hall", true).transform);
            Assert.Equal(0, Game.secondaryRoot.childCount);
            Assert.True(Game.mainRoot.gameObject.activeSelf);
        }

        [Fact]
        public void BackToMenuLoadsTheMenuScene()
        {
            // Registers what loading MenuScene builds, so that the scene load can complete.
            Engine.RegisterScene("MenuScene", () => new GameObject("Menu"));
            Add<ClickToBackToMenu>("Exit").PressUp(Vector3.zero);
            Engine.Step();
            Assert.Equal("MenuScene", SceneManager.GetActiveScene().name);
            // The GameController went with the scene, and Unity's == reports it as destroyed.
            Assert.True(Game == null);
        }
    }
}
