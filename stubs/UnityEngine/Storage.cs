// Stand-in for Unity's settings and stores (UnityEngine): Application, PlayerPrefs (kept in a file
// under Application.persistentDataPath, so that a later start finds them), JsonUtility and
// Resources (the assets the host registered, and blank art for what it did not).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, Japanese, Korean, French, German, Russian, Unknown }

    public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor, LinuxPlayer }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    // The host's settings; Engine.Reset puts all but the two folders back to these values.
    public static class Application
    {
        public static SystemLanguage systemLanguage;
        public static RuntimePlatform platform;
        public static NetworkReachability internetReachability;
        public static string version;
        public static int targetFrameRate;
        public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");
        // The addresses OpenURL was asked to open, for the host to see.
        public static readonly List<string> openedURLs = new List<string>();
        public static bool quit;

        static Application()
        {
            Defaults();
        }

        internal static void Defaults()
        {
            systemLanguage = SystemLanguage.Chinese;
            platform = RuntimePlatform.Android;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            version = "1";
            targetFrameRate = -1;
            openedURLs.Clear();
            quit = false;
        }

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

    // Kept in PlayerPrefs.json under Application.persistentDataPath, written at every change.
    public static class PlayerPrefs
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, WriteIndented = true };
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private static string loadedFrom;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        // The values of the file under the current persistentDataPath, read on first use.
        private static Dictionary<string, object> Values
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values.Clear();
                    if (File.Exists(loadedFrom))
                    {
                        foreach (KeyValuePair<string, JsonElement> p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedFrom)))
                        {
                            values[p.Key] = p.Value.ValueKind == JsonValueKind.Number ? (object)p.Value.GetInt32() : p.Value.GetString();
                        }
                    }
                }
                return values;
            }
        }

        // Forgets the values read, as a new start of the game does; the file keeps them.
        internal static void Forget()
        {
            loadedFrom = null;
        }

        private static void Write()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values, options));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Write();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Write();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Write();
        }
    }

    // Unity's JsonUtility writes and reads the public fields of an object.
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load<Object>(path);
        }

        // The asset registered under the path; art that is not there is a blank named after the path,
        // anything else is null.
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
    }
}
