// For the room jobs' tests: GameScene started, objects and prefabs built as a scene file holds them.
using System;
using GameFrame;
using UnityEngine;

namespace GameTests
{
    public abstract class RoomTest : EngineTest
    {
        // GameScene with the SoundsManager that MenuScene keeps, and no tips table (MenuScene's
        // ReadXml reads it) until a test fills one.
        protected RoomTest()
        {
            GameObject sound = new GameObject("SoundsManager");
            sound.AddComponent<SoundsManager>().audiosource = sound.AddComponent<AudioSource>();
            StartGameScene();
        }

        protected static UIManager UI
        {
            get { return UIManager.instance; }
        }

        protected static GameController Game
        {
            get { return GameController.gameController; }
        }

        // A prefab registered under its Resources path.
        protected static GameObject Room(string path)
        {
            GameObject room = Engine.NewPrefab(path.Substring(path.LastIndexOf('/') + 1));
            Engine.RegisterAsset(path, room);
            return room;
        }

        // An object under parent, by default in the current room.
        protected static GameObject Obj(string name, Transform parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            go.transform.SetParent(parent ?? Game.mainRoot, false);
            go.SetActive(active);
            return go;
        }

        // An object with a script (and a collider if clickable) that wakes once set.
        protected static T Add<T>(string name, Transform parent = null, Action<T> set = null) where T : Component
        {
            GameObject go = Obj(name, parent, false);
            if (typeof(IClickable).IsAssignableFrom(typeof(T)))
            {
                go.AddComponent<BoxCollider2D>();
            }
            T c = go.AddComponent<T>();
            if (set != null)
            {
                set(c);
            }
            go.SetActive(true);
            return c;
        }
    }
}
