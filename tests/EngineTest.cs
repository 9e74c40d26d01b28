// Each test starts from a clean engine, and tests run one at a time: the engine keeps global state.
using Example;
using GameFrame;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
    public abstract class EngineTest
    {
        protected EngineTest()
        {
            Engine.Reset();
            Steps.ClearSteps();
            GameController.level = 1;
        }

        // GameScene as the game loads it, run for its first frame, with its first room registered.
        protected static void StartGameScene(GameObject firstRoom = null)
        {
            Scenes.RegisterPrefabs();
            Engine.RegisterAsset("A0/A0StartDoor", firstRoom ?? Engine.NewPrefab("A0StartDoor"));
            Scenes.GameScene();
            Engine.Step();
        }

        // An object in the current room, with its components added once it is in place.
        protected static GameObject InRoom(string name, params System.Type[] components)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(GameController.gameController.mainRoot, false);
            foreach (System.Type t in components)
            {
                go.AddComponent(t);
            }
            return go;
        }

        // The pointer pressed on an object's place and released there, a frame each.
        protected static void ClickAt(GameObject go)
        {
            Engine.Press(Camera.main.WorldToScreenPoint(go.transform.position));
            Engine.Step();
            Engine.Release();
            Engine.Step();
        }
    }
}
