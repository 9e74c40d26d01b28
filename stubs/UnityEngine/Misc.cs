// Stand-in for the rest of Unity's engine API that the scripts call (UnityEngine): assets, renderers,
// audio, settings, Resources, JSON, WWW, scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : string.Empty };
        }
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class AudioClip : Object { }

    public class Font : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        // How many particles the scripts asked for, for the host to see (nothing is drawn here).
        public int emitted;

        public void Emit(int count)
        {
            emitted += count;
        }
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
        public int fontSize;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool loop;
        public bool playOnAwake = true;
        public bool isPlaying;
        // The clips this source has played, for the host to see (nothing is heard here).
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            isPlaying = clip != null;
            played.Add(clip);
        }

        public void PlayDelayed(float delay)
        {
            Play();
        }

        public void PlayOneShot(AudioClip c)
        {
            played.Add(c);
        }

        public void PlayOneShot(AudioClip c, float volumeScale)
        {
            played.Add(c);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Pause()
        {
            isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
        // The parameters the scripts set, for the host to read.
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string n, bool v) { parameters[n] = v; }
        public void SetInteger(string n, int v) { parameters[n] = v; }
        public void SetFloat(string n, float v) { parameters[n] = v; }
        public void SetTrigger(string n) { parameters[n] = true; }
        public bool GetBool(string n) { return parameters.TryGetValue(n, out object v) && (bool)v; }
        public void Play(string stateName) { parameters["state"] = stateName; }
    }

    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, Japanese, Korean, French, German, Russian, Unknown }

    public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor, LinuxPlayer }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static SystemLanguage systemLanguage = SystemLanguage.Chinese;
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string version = "1";
        public static int targetFrameRate = -1;
        public static string streamingAssetsPath = System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string persistentDataPath = System.IO.Path.Combine(AppContext.BaseDirectory, "persistent");
        // The addresses OpenURL was asked to open, for the host to see.
        public static readonly List<string> openedURLs = new List<string>();
        public static bool quit;

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            quit = true;
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static void SetFloat(string key, float value) { values[key] = value; }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value) { values[key] = value; }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void DeleteKey(string key) { values.Remove(key); }

        public static void DeleteAll() { values.Clear(); }

        public static void Save() { }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load<Object>(path);
        }

        public static T Load<T>(string path) where T : Object
        {
            if (assets.TryGetValue(path, out Object asset) && asset is T found)
            {
                return found;
            }
            Type t = typeof(T);
            if (t == typeof(Sprite) || t == typeof(AudioClip) || t == typeof(Font))
            {
                T blank = (T)Activator.CreateInstance(t);
                blank.name = path;
                return blank;
            }
            if (t == typeof(Texture2D))
            {
                return (T)(Object)new Texture2D(1, 1) { name = path };
            }
            return null;
        }
    }

    public static partial class Engine
    {
        // Registers an asset (a prefab made with NewPrefab, a sprite, a clip) under its Resources path.
        public static void RegisterAsset(string path, Object asset)
        {
            Resources.assets[path] = asset;
        }

        // Registers a scene in build order: its name and the code that builds it, as its scene file would.
        public static void RegisterScene(string name, Action build)
        {
            SceneManagement.SceneManager.scenes.Add(new KeyValuePair<string, Action>(name, build));
        }
    }

    public static class JsonUtility
    {
        private static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return (T)System.Text.Json.JsonSerializer.Deserialize(json, typeof(T), options);
        }
    }

    public class WWW : CustomYieldInstruction
    {
        public string url;
        public string text = string.Empty;
        public string error;
        public Texture2D texture;

        public WWW(string url)
        {
            this.url = url;
            error = "cannot reach " + url;
        }

        public override bool keepWaiting { get { return false; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public enum LoadSceneMode { Single, Additive }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone;
        public float progress;
    }

    public static class SceneManager
    {
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static Scene active = new Scene { name = string.Empty, buildIndex = -1 };

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.endOfFrame.Add(() => Load(sceneBuildIndex));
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
                op.progress = 1f;
            });
            return op;
        }

        // Unloads every root object not kept by DontDestroyOnLoad and builds the scene.
        internal static void Load(int index)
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

namespace UnityEngine.Purchasing
{
    public class Product { }

    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public interface IStoreController { }

    public interface IExtensionProvider { }
}
