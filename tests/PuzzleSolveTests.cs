/*
 * Tests AbstractPuzzleSolved.PuzzleSolve and how GameSave shows its effects again. One test solves
 * a puzzle in a main room loaded from a registered prefab and checks every list's effect on
 * objects, PlayerPrefs, steps and the toolbar. It then unloads and reloads the room to see the
 * saved states applied once more. The other tests cover the solve-once rule and the save switch, a
 * scaled opening combined with closing a secondary room, and the fade and scale timings.
 */
using GameFrame;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // Puzzle results and saved rooms: AbstractPuzzleSolved.PuzzleSolve and GameSave.OpenHideObjs.
    public class PuzzleSolveTests : EngineTest
    {
        private static GameObject Room()
        {
            // The prefab is registered under A1/Room so GameController can build it by folder and
            // name.
            GameObject room = Engine.NewPrefab("Room");
            foreach (string n in new[] { "Lamp", "Box", "Secret", "Wall", "Crate" })
            {
                new GameObject(n).transform.SetParent(room.transform, false);
            }
            // Lamp and Secret start hidden so that opening them shows; Crate gets a collider for
            // the collider save state.
            room.transform.Find("Lamp").gameObject.SetActive(false);
            room.transform.Find("Secret").gameObject.SetActive(false);
            room.transform.Find("Crate").gameObject.AddComponent<BoxCollider2D>();
            Engine.RegisterAsset("A1/Room", room);
            return room;
        }

        [Fact]
        public void EveryListIsAppliedSavedAndShownWhenTheRoomIsLoadedAgain()
        {
            StartGameScene();
            Room();
            Transform room = GameController.LoadMain("A1", "Room").transform;
            UIManager.InitTool("Key", 1);
            // The puzzle sits on Box, and its save key is the object's name followed by Puzzle, as
            // BoxPuzzle below shows.
            AbstractPuzzleSolved puzzle = room.Find("Box").gameObject.AddComponent<AbstractPuzzleSolved>();
            puzzle.openObjs.Add(room.Find("Lamp").gameObject);
            puzzle.closeObjs.Add(room.Find("Box").gameObject);
            // openPath and closePath name objects by path from the root rather than by reference.
            puzzle.openPath.Add("Main/Room/Secret");
            puzzle.closePath.Add("Main/Room/Wall");
            // saveOpenName and saveCloseName only write PlayerPrefs, 6 and -6 as asserted below,
            // for names that need not exist in the room.
            puzzle.saveOpenName.Add("Far");
            puzzle.saveCloseName.Add("Gone");
            // destoryNames takes the Key tool away, leaving grid 0 as EmptyTool.
            puzzle.destoryNames.Add("Key");
            puzzle.stepsAdd = "BoxOpened";
            puzzle.PuzzleSolve();
            // This is written by hand so the reload also has a collider state to apply.
            PlayerPrefs.SetInt("Crate", (int)SaveState.collider);

            Assert.True(room.Find("Lamp").gameObject.activeSelf);
            Assert.False(room.Find("Box").gameObject.activeSelf);
            Assert.True(room.Find("Secret").gameObject.activeSelf);
            Assert.False(room.Find("Wall").gameObject.activeSelf);
            Assert.Equal(6, PlayerPrefs.GetInt("Far"));
            Assert.Equal(-6, PlayerPrefs.GetInt("Gone"));
            Assert.True(Steps.CheckStep("BoxOpened"));
            Assert.Equal("HasSolved", PlayerPrefs.GetString("BoxPuzzle"));
            Assert.Equal("EmptyTool", UIManager.instance.toolRoot.GetChild(0).name);

            // CleanMains removes the room, and one step lets it be destroyed before the same
            // prefab loads again.
            GameController.CleanMains();
            Engine.Step();
            Transform again = GameController.LoadMain("A1", "Room").transform;
            // The reloaded copy starts from the prefab's states, so these checks pass only if the
            // saved states are applied on load.
            Assert.True(again.Find("Lamp").gameObject.activeSelf);
            Assert.False(again.Find("Box").gameObject.activeSelf);
            Assert.True(again.Find("Secret").gameObject.activeSelf);
            Assert.False(again.Find("Wall").gameObject.activeSelf);
            // SaveState.collider disables the named object's collider instead of hiding the
            // object.
            Assert.False(again.Find("Crate").GetComponent<BoxCollider2D>().enabled);
        }

        [Fact]
        public void APuzzleSolvesOnceUnlessSolveNotOnlyOnceAndNotSavedWhenSaveIsOff()
        {
            StartGameScene();
            GameObject lamp = InRoom("Lamp");
            AbstractPuzzleSolved puzzle = InRoom("Switch").AddComponent<AbstractPuzzleSolved>();
            puzzle.openObjs.Add(lamp);
            // With save off nothing is written, so the Lamp key reads PlayerPrefs' default of 0.
            puzzle.save = false;
            puzzle.PuzzleSolve();
            lamp.SetActive(false);
            // The second solve does nothing because a puzzle solves once, so the lamp stays as the
            // test left it.
            puzzle.PuzzleSolve();
            Assert.False(lamp.activeSelf);
            Assert.Equal(0, PlayerPrefs.GetInt("Lamp"));
            puzzle.solveNotOnlyOnce = true;
            // solveNotOnlyOnce lets the same puzzle solve again and reopen the lamp.
            puzzle.PuzzleSolve();
            Assert.True(lamp.activeSelf);
        }

        [Fact]
        public void ScaledOpeningEndsFullSizeAndCloseSceneGoesBackToTheMainRoom()
        {
            StartGameScene();
            Room();
            UIManager.instance.backToMain.gameObject.SetActive(true);
            Transform secondary = GameController.LoadSecondary("A1", "Room").transform;
            GameController.HideMains();
            AbstractPuzzleSolved puzzle = secondary.gameObject.AddComponent<AbstractPuzzleSolved>();
            puzzle.openObjs.Add(secondary.Find("Lamp").gameObject);
            puzzle.openScale = true;
            puzzle.closeScene = true;
            puzzle.closeCurrentUIPanel = true;
            // Paper is put under usingRoot as the open panel that closeCurrentUIPanel should
            // clear.
            new GameObject("Paper").transform.SetParent(UIManager.instance.usingRoot, false);
            UIManager.instance.bigBlackBG.SetActive(true);
            puzzle.PuzzleSolve();
            // The black background is hidden at once, during PuzzleSolve itself.
            Assert.False(UIManager.instance.bigBlackBG.activeSelf);
            Assert.Equal(Vector3.zero, secondary.Find("Lamp").localScale);
            // The Lamp grows from zero scale and reaches full size by 0.32 s.
            Engine.Run(0.32f);
            Assert.Equal(Vector3.one, secondary.Find("Lamp").localScale);
            // Closing the scene ends after the scaling: by 0.52 s the secondary room is gone, the
            // main room shows again and backToMain is hidden.
            Engine.Run(0.2f);
            Assert.Equal(0, UIManager.instance.usingRoot.childCount);
            Assert.Equal(0, GameController.gameController.secondaryRoot.childCount);
            Assert.True(GameController.gameController.mainRoot.gameObject.activeSelf);
            Assert.False(UIManager.instance.backToMain.gameObject.activeSelf);
        }

        [Fact]
        public void FadedAndScaledObjectsEndShownOrHidden()
        {
            StartGameScene();
            AbstractPuzzleSolved fade = InRoom("Fade").AddComponent<AbstractPuzzleSolved>();
            // With both fades on, Ghost fades in from alpha 0 and Mist fades out and is then
            // hidden.
            fade.openFade = fade.hideFade = true;
            fade.openObjs.Add(InRoom("Ghost", typeof(SpriteRenderer)));
            fade.openObjs[0].SetActive(false);
            fade.closeObjs.Add(InRoom("Mist", typeof(SpriteRenderer)));
            AbstractPuzzleSolved scale = InRoom("Scale").AddComponent<AbstractPuzzleSolved>();
            scale.hideScale = true;
            scale.closeObjs.Add(InRoom("Box"));
            fade.PuzzleSolve();
            scale.PuzzleSolve();
            Assert.Equal(0f, fade.openObjs[0].GetComponent<SpriteRenderer>().color.a);
            Assert.True(fade.closeObjs[0].activeSelf);
            // By 0.4 s both fades and the scale-down have ended.
            Engine.Run(0.4f);
            Assert.Equal(1f, fade.openObjs[0].GetComponent<SpriteRenderer>().color.a);
            Assert.False(fade.closeObjs[0].activeSelf);
            Assert.Equal(0f, fade.closeObjs[0].GetComponent<SpriteRenderer>().color.a);
            Assert.False(scale.closeObjs[0].activeSelf);
            Assert.Equal(Vector3.zero, scale.closeObjs[0].transform.localScale);
        }
    }
}
