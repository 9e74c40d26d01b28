// Stand-in for Unity's scene management (UnityEngine.SceneManagement): the scenes the host registers
// in build order, each with the code that builds it as its scene file would, loaded at the end of the
// frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Engine
    {
        // Registers a scene in build order: its name and the code that builds it, as its scene file would.
        public static void RegisterScene(string name, Action build)
        {
            SceneManagement.SceneManager.scenes.Add(new KeyValuePair<string, Action>(name, build));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone;
    }

    public static class SceneManager
    {
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static Scene active = new Scene { name = string.Empty, buildIndex = -1 };

        // Forgets the registered scenes: no scene is loaded.
        internal static void Reset()
        {
            scenes.Clear();
            active = new Scene { name = string.Empty, buildIndex = -1 };
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadSceneAsync(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(scenes.FindIndex(s => s.Key == sceneName));
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.endOfFrame.Add(() =>
            {
                Load(sceneBuildIndex);
                op.isDone = true;
            });
            return op;
        }

        // Unloads every root object not kept by DontDestroyOnLoad and builds the scene.
        private static void Load(int index)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Scene " + index + " couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (Transform t in Engine.roots.ToArray())
            {
                if (!t.gameObject.keptOnLoad)
                {
                    Engine.DestroyNow(t.gameObject);
                }
            }
            active = new Scene { name = scenes[index].Key, buildIndex = index };
            scenes[index].Value();
        }
    }
}
