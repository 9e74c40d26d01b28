// Each test starts from a clean engine, and tests run one at a time: the engine keeps global state.
using System;
using System.IO;
using Example;
using GameFrame;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
    public abstract class EngineTest : IDisposable
    {
        // The test's own folder for PlayerPrefs, gone after the test.
        private readonly string dataPath = Path.Combine(Path.GetTempPath(), "GameTests-" + Guid.NewGuid().ToString("N"));
        private LocalServer server;

        // The test's own server on 127.0.0.1, where StartMenuScene points the game's servers.
        protected LocalServer Server
        {
            get { return server ?? (server = new LocalServer()); }
        }

        protected EngineTest()
        {
            NewStart();
            Application.persistentDataPath = dataPath;
        }

        public void Dispose()
        {
            server?.Dispose();
            if (Directory.Exists(dataPath))
            {
                Directory.Delete(dataPath, true);
            }
        }

        // A new start of the game: a clean engine and the game's static state as a new process has it;
        // PlayerPrefs are read again from the same folder.
        protected static void NewStart()
        {
            Engine.Reset();
            Steps.ClearSteps();
            GameController.level = 1;
            Tips.level = 1;
            Tips.activeTipsID = 0;
            ReadXml.tipsAll = null;
            Language.sl = Application.systemLanguage;
            GameInformation.switchOpen = false;
            GetMoreGameInfo.urls = null;
            GetMoreGameInfo.requestFinish = false;
            ShopPanelLowVersion.Instance = null;
        }

        // GameScene as the game loads it, run for its first frame, with its first room registered.
        protected static void StartGameScene(GameObject firstRoom = null)
        {
            Scenes.RegisterPrefabs();
            Engine.RegisterAsset("A0/A0StartDoor", firstRoom ?? Engine.NewPrefab("A0StartDoor"));
            Scenes.GameScene();
            Engine.Step();
        }

        // The game started at scene 0, MenuScene, run for its first frame, its servers pointed at the
        // test's own; A0/A0StartDoor is an empty room.
        protected void StartMenuScene()
        {
            Scenes.Register();
            Engine.RegisterAsset("A0/A0StartDoor", Engine.NewPrefab("A0StartDoor"));
            SceneManager.LoadScene(0);
            Engine.Step();
            GameInformation info = UnityEngine.Object.FindObjectOfType<GameInformation>();
            info.serverAddress = info.gameInfoAddress = Server.Address;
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

        // The screen point of a place in the room.
        protected static Vector2 Px(float x, float y)
        {
            return Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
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
