// Stand-in for the core of Unity's engine API (UnityEngine): objects, components, transforms, the
// life cycle of scripts, coroutines and invokes, run on a frame loop that the host drives (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's core API on a frame loop that the host drives: Engine.Step moves Time on by
    /// a fixed deltaTime, then calls Start, Update, the invokes, the coroutines, the Updated event,
    /// LateUpdate and the end-of-frame coroutines, and finally runs the due destroys and queued
    /// end-of-frame actions. GameObjects hang in a hierarchy of Transforms whose roots sit in
    /// Engine.roots. Activating, parenting, adding components and destroying go through
    /// Engine.Refresh, ChildrenChanged and DestroyNow, which call Awake, OnEnable, OnDisable,
    /// OnDestroy and OnTransformChildrenChanged by reflection. Prefabs wait under an inactive asset
    /// holder until Clone copies them into the scene, and Reset empties the shared lists for a new
    /// start.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        private string _name = string.Empty;
        internal bool destroyed;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int GetInstanceID()
        {
            // Unlike Unity, whose instance IDs are unique per live object, this is the runtime's
            // identity hash code, which two objects can share.
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other) || (other == null && destroyed);
        }

        public override int GetHashCode()
        {
            return GetInstanceID();
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null)
            {
                Engine.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null && go.transform.parent == null)
            {
                go.keptOnLoad = true;
            }
            else
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
            }
        }

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, null, false);
        }

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            if (original is GameObject go)
            {
                return Engine.Clone(go, parent, instantiateInWorldSpace);
            }
            if (original is Component c)
            {
                GameObject copy = Engine.Clone(c.gameObject, parent, instantiateInWorldSpace);
                return copy.GetComponents<Component>()[Array.IndexOf(c.gameObject.GetComponents<Component>(), c)];
            }
            // A shallow member copy in this stub, so lists and arrays are shared with the
            // original; Unity copies other objects, such as ScriptableObjects, through
            // serialization instead.
            Object clone = (Object)original.MemberwiseClone();
            clone.name = original.name + "(Clone)";
            return clone;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original, null, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Instantiate((Object)original, parent, worldPositionStays);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.SceneObjects(false))
            {
                T c = go.GetComponent<T>();
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        internal bool wasActive;
        private bool _activeSelf = true;

        /// <summary>
        /// A plain field in this stub that takes any string; Unity throws when a tag that is not
        /// defined is set.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Any int is kept here; Unity reports an error for a layer outside 0 to 31.
        /// </summary>
        public int layer;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, new Type[0])
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = components.Any(t => typeof(RectTransform).IsAssignableFrom(t));
            transform = rect ? new RectTransform() : new Transform();
            Attach(transform);
            Engine.roots.Add(transform);
            foreach (Type t in components)
            {
                if (!typeof(Transform).IsAssignableFrom(t))
                {
                    AddComponent(t);
                }
            }
        }

        internal GameObject(string name, bool rect, Transform parent)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            Attach(transform);
            transform.parentTransform = parent;
            if (parent != null)
            {
                parent.children.Add(transform);
            }
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !_activeSelf)
                {
                    return false;
                }
                Transform p = transform.parentTransform;
                return p == null ? !Engine.IsAsset(transform) : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            _activeSelf = value;
            Engine.Refresh(this);
        }

        /// <summary>
        /// Only a string comparison here: a tag that is not defined just gives false, where Unity
        /// reports an error for it.
        /// </summary>
        public bool CompareTag(string t)
        {
            return tag == t;
        }

        internal void SetActiveSilently(bool value)
        {
            _activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Engine.InitSerialized(c);
            Attach(c);
            Engine.Refresh(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed)
                {
                    return t;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.Tree(transform))
            {
                if (includeInactive || go.activeInHierarchy)
                {
                    found.AddRange(go.GetComponents<T>());
                }
            }
            return found.ToArray();
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    MethodInfo m = Engine.FindMethod(c.GetType(), methodName, -1);
                    if (m != null)
                    {
                        received = true;
                        Engine.Call(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
                    }
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            IEnumerable<Transform> starts = name.StartsWith("/")
                ? Engine.roots.ToArray()
                : Engine.SceneObjects(false).Select(g => g.transform);
            foreach (Transform start in starts)
            {
                if (start.gameObject.activeInHierarchy && start.name == path[0])
                {
                    Transform t = path.Length == 1 ? start : start.Find(string.Join("/", path.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy)
                    {
                        return t.gameObject;
                    }
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }

        public override string name
        {
            get { return go != null ? go.name : base.name; }
            set { go.name = value; }
        }

        public bool CompareTag(string t)
        {
            return go.CompareTag(t);
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return go.GetComponents<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return go.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return go.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledSelf = true;
        internal bool awoken;
        internal bool isOn;
        internal bool started;

        public bool enabled
        {
            get { return enabledSelf; }
            set
            {
                if (enabledSelf != value)
                {
                    enabledSelf = value;
                    Engine.Refresh(go);
                }
            }
        }

        public bool isActiveAndEnabled { get { return isOn; } }
    }

    public class YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> waitUntil;
        internal bool endOfFrame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = this, routine = routine };
            c.stack.Push(routine);
            Engine.coroutines.Add(c);
            Engine.Advance(c);
            return c;
        }

        /// <summary>
        /// Only the Coroutine handle form exists in this stub; Unity can also stop a coroutine by
        /// its IEnumerator or its method name, and start one by name.
        /// </summary>
        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.done = true;
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this))
            {
                c.done = true;
            }
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
        }

        /// <summary>
        /// This stub has only InvokeRepeating and this CancelInvoke; Unity also has Invoke,
        /// IsInvoking and CancelInvoke by method name.
        /// </summary>
        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(i => i.owner == this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public int GetSiblingIndex()
        {
            return parentTransform == null ? Engine.roots.IndexOf(this) : parentTransform.children.IndexOf(this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            Transform old = parentTransform;
            if (old == null)
            {
                Engine.roots.Remove(this);
            }
            else
            {
                old.children.Remove(this);
            }
            parentTransform = p;
            if (p == null)
            {
                Engine.roots.Add(this);
            }
            else
            {
                p.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Engine.ChildrenChanged(old);
            Engine.ChildrenChanged(p);
            Engine.Refresh(gameObject);
        }

        private static float Div(float a, float b)
        {
            return b == 0 ? 0 : a / b;
        }

        /// <summary>
        /// Multiplied axis by axis only; Unity's lossyScale also takes the parents' rotations into
        /// account, so the two differ under a rotated parent with uneven scale.
        /// </summary>
        public Vector3 lossyScale
        {
            get
            {
                Vector3 ps = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
                return new Vector3(ps.x * localScale.x, ps.y * localScale.y, ps.z * localScale.z);
            }
        }

        public Vector3 TransformPoint(Vector3 local)
        {
            Vector3 s = lossyScale;
            return position + rotation * new Vector3(local.x * s.x, local.y * s.y, local.z * s.z);
        }

        public Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 s = lossyScale;
            Vector3 v = Quaternion.Inverse(rotation) * (world - position);
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        public Vector3 position
        {
            get
            {
                return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            }
            set
            {
                localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
            }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// The only layout data this stub's RectTransform keeps; Unity's anchors, pivot and rect
        /// are absent.
        /// </summary>
        public Vector2 sizeDelta = new Vector2(100, 100);
    }

    public static class Time
    {
        internal static double now;
        /// <summary>
        /// A settable field fixed at 0.02 here, added once per Engine.Step; Unity's deltaTime is a
        /// read-only property that measures the last frame.
        /// </summary>
        public static float deltaTime = 0.02f;
        /// <summary>
        /// Settable and counted only by Engine.Step in this stub; in Unity it is read-only.
        /// </summary>
        public static int frameCount;

        /// <summary>
        /// Game time here is only the sum of the host's steps, set back to 0 by Engine.Reset, not a
        /// clock; the stub has no time scale to slow or stop it.
        /// </summary>
        public static float time { get { return (float)now; } }
    }

    /// <summary>
    /// All three levels print to the console in the same way, with no level mark or stack trace,
    /// unlike Unity's console, which keeps warnings and errors apart.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine(message);
        }
    }

    // The host's side of the engine: the frame loop and the calls that the host (the example, a
    // test) makes in the engine's place.
    public static partial class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double next;
            public float rate;
        }

        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        internal static readonly List<Action> endOfFrame = new List<Action>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static GameObject assetHolder;

        // Raised once a frame after the scripts' Update, invokes and coroutines (DOTween runs here).
        public static event Action Updated;
        // Raised by Reset before the engine forgets its objects.
        public static event Action Resetting;

        // Forgets every object, coroutine, invoke, asset and setting but the two folders of Application:
        // a clean engine at time 0, as at a new start (PlayerPrefs are read again from their file).
        public static void Reset()
        {
            Resetting?.Invoke();
            foreach (Transform t in roots.ToArray())
            {
                foreach (GameObject go in Tree(t))
                {
                    MarkDestroyed(go);
                }
            }
            if (assetHolder != null)
            {
                foreach (GameObject go in Tree(assetHolder.transform))
                {
                    MarkDestroyed(go);
                }
            }
            assetHolder = null;
            roots.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroys.Clear();
            endOfFrame.Clear();
            Time.now = 0;
            Time.frameCount = 0;
            Resources.assets.Clear();
            PlayerPrefs.Forget();
            Application.Defaults();
            SceneManagement.SceneManager.Reset();
            ResetPointer();
        }

        // Runs one frame: input, Start, Update, invokes, coroutines, tweens, triggers, end of frame, destroys.
        public static void Step()
        {
            Time.now += Time.deltaTime;
            Time.frameCount++;
            NextInput();
            List<Behaviour> live = Behaviours();
            foreach (Behaviour b in live)
            {
                if (b.isOn && !b.started)
                {
                    b.started = true;
                    CallByName(b, "Start");
                }
            }
            foreach (Behaviour b in live)
            {
                if (b.isOn && b.started)
                {
                    CallByName(b, "Update");
                }
            }
            RunInvokes();
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.endOfFrame)
                {
                    Advance(c);
                }
            }
            Updated?.Invoke();
            SendTriggers();
            foreach (Behaviour b in Behaviours())
            {
                if (b.isOn && b.started)
                {
                    CallByName(b, "LateUpdate");
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.endOfFrame)
                {
                    c.endOfFrame = false;
                    Advance(c);
                }
            }
            foreach (KeyValuePair<Object, float> d in pendingDestroys.ToArray())
            {
                if (d.Value <= Time.time + 1e-4f)
                {
                    pendingDestroys.Remove(d);
                    DestroyNow(d.Key);
                }
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Action a in endOfFrame.ToArray())
            {
                endOfFrame.Remove(a);
                a();
            }
        }

        // Runs frames until the given number of seconds has passed.
        public static void Run(float seconds)
        {
            double end = Time.now + seconds - 1e-6;
            while (Time.now < end)
            {
                Step();
            }
        }

        // Makes a prefab: an object kept out of the scene (no Awake, Start or Update) until a copy is
        // instantiated; build its children under it and add their components after parenting them.
        public static GameObject NewPrefab(string name)
        {
            if (assetHolder == null)
            {
                assetHolder = new GameObject("(assets)", false, null);
                assetHolder.SetActive(false);
            }
            return new GameObject(name, false, assetHolder.transform);
        }

        internal static bool IsAsset(Transform t)
        {
            return assetHolder != null && t == assetHolder.transform;
        }

        private static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                while (invokes.Contains(i) && i.next <= Time.now + 1e-6)
                {
                    if (i.owner == null)
                    {
                        invokes.Remove(i);
                        break;
                    }
                    if (i.rate < 0)
                    {
                        invokes.Remove(i);
                    }
                    i.next += Math.Max(i.rate, Time.deltaTime);
                    if (i.owner.gameObject.activeInHierarchy)
                    {
                        CallByName(i.owner, i.method);
                    }
                }
            }
        }

        internal static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy)
                {
                    c.done = true;
                    return;
                }
                if (c.waitUntil != null)
                {
                    if (!c.waitUntil())
                    {
                        return;
                    }
                    c.waitUntil = null;
                }
                IEnumerator top = c.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Report(e);
                    c.done = true;
                    return;
                }
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0)
                    {
                        c.done = true;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                int frame = Time.frameCount;
                if (y is WaitForSeconds w)
                {
                    double until = Time.now + w.seconds - 1e-6;
                    c.waitUntil = () => Time.now >= until;
                }
                else if (y is WaitForEndOfFrame)
                {
                    c.endOfFrame = true;
                    return;
                }
                else if (y is Coroutine other)
                {
                    c.waitUntil = () => other.done;
                }
                else
                {
                    c.waitUntil = () => Time.frameCount > frame;
                }
                return;
            }
        }

        internal static List<Behaviour> Behaviours()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in SceneObjects(false))
            {
                list.AddRange(go.components.OfType<Behaviour>());
            }
            return list;
        }

        // Every object in the scene, depth first in hierarchy order, inactive ones too when asked.
        internal static List<GameObject> SceneObjects(bool includeInactive)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (Transform t in roots.ToArray())
            {
                list.AddRange(Tree(t).Where(g => includeInactive || g.activeInHierarchy));
            }
            return list;
        }

        internal static List<GameObject> Tree(Transform t)
        {
            List<GameObject> list = new List<GameObject> { t.gameObject };
            foreach (Transform c in t.children.ToArray())
            {
                list.AddRange(Tree(c));
            }
            return list;
        }

        // Brings the life cycle of an object and its children in line with their active state:
        // Awake and OnEnable when they become active, OnDisable when they stop being so.
        internal static void Refresh(GameObject root)
        {
            if (root == null)
            {
                return;
            }
            foreach (GameObject go in Tree(root.transform))
            {
                bool active = go.activeInHierarchy;
                if (go.wasActive && !active)
                {
                    foreach (Coroutine c in coroutines.Where(c => c.owner != null && c.owner.gameObject == go))
                    {
                        c.done = true;
                    }
                }
                go.wasActive = active;
                foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
                {
                    if (b.destroyed)
                    {
                        continue;
                    }
                    if (active && !b.awoken)
                    {
                        b.awoken = true;
                        CallByName(b, "Awake");
                    }
                    bool on = go.activeInHierarchy && b.enabledSelf && !b.destroyed;
                    if (on && !b.isOn)
                    {
                        b.isOn = true;
                        CallByName(b, "OnEnable");
                    }
                    else if (!on && b.isOn)
                    {
                        b.isOn = false;
                        CallByName(b, "OnDisable");
                    }
                }
            }
        }

        internal static void ChildrenChanged(Transform parent)
        {
            if (parent != null && !parent.destroyed && parent.gameObject.activeInHierarchy)
            {
                foreach (Behaviour b in parent.gameObject.components.OfType<Behaviour>().ToArray())
                {
                    if (b.isOn)
                    {
                        CallByName(b, "OnTransformChildrenChanged");
                    }
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is Transform)
            {
                obj = ((Transform)obj).gameObject;
            }
            if (obj is GameObject go)
            {
                List<GameObject> tree = Tree(go.transform);
                foreach (GameObject g in tree)
                {
                    foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
                    {
                        if (b.isOn)
                        {
                            b.isOn = false;
                            CallByName(b, "OnDisable");
                        }
                    }
                }
                foreach (GameObject g in tree)
                {
                    foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
                    {
                        if (b.awoken)
                        {
                            CallByName(b, "OnDestroy");
                        }
                    }
                }
                Transform parent = go.transform.parentTransform;
                if (parent == null)
                {
                    roots.Remove(go.transform);
                }
                else
                {
                    parent.children.Remove(go.transform);
                }
                foreach (GameObject g in tree)
                {
                    MarkDestroyed(g);
                }
                ChildrenChanged(parent);
            }
            else if (obj is Component comp)
            {
                if (comp is Behaviour b)
                {
                    if (b.isOn)
                    {
                        b.isOn = false;
                        CallByName(b, "OnDisable");
                    }
                    if (b.awoken)
                    {
                        CallByName(b, "OnDestroy");
                    }
                }
                comp.gameObject.components.Remove(comp);
                comp.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is Behaviour b)
                {
                    b.isOn = false;
                }
            }
            coroutines.RemoveAll(c => c.owner != null && c.owner.gameObject == go);
        }

        // Finds a method by name on a script, private ones and those of its base classes too;
        // paramCount -1 takes one with none or one parameter.
        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            string key = type.FullName + "." + name + "/" + paramCount;
            if (methods.TryGetValue(key, out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && (paramCount < 0 ? m.GetParameters().Length <= 1 : m.GetParameters().Length == paramCount));
                if (found != null)
                {
                    break;
                }
            }
            methods[key] = found;
            return found;
        }

        internal static object CallByName(Component target, string name, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), name, args.Length);
            return m == null ? null : Call(target, m, args.Length == 0 ? null : args);
        }

        // Calls a script's method; as in Unity, an exception is logged and the frame goes on.
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(target, args);
                if (result is IEnumerator routine && m.ReturnType == typeof(IEnumerator) && target is MonoBehaviour mb && (m.Name == "Start" || m.Name.StartsWith("On")))
                {
                    return mb.StartCoroutine(routine);
                }
                return result;
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        internal static void Report(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // Instantiate: copies a hierarchy with its components' fields; references to objects inside
        // the copied hierarchy point at their copies.
        internal static GameObject Clone(GameObject original, Transform parent, bool worldSpace)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            if (parent == null)
            {
                roots.Add(copy.transform);
            }
            else
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
            }
            if (worldSpace)
            {
                copy.transform.position = original.transform.position;
                copy.transform.rotation = original.transform.rotation;
            }
            ChildrenChanged(parent);
            Refresh(copy);
            return copy;
        }

        private static GameObject CopyTree(GameObject from, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject to = new GameObject(from.name, from.transform is RectTransform, parent);
            to.tag = from.tag;
            to.layer = from.layer;
            to.SetActiveSilently(from.activeSelf);
            Transform ft = from.transform, tt = to.transform;
            tt.localPosition = ft.localPosition;
            tt.localRotation = ft.localRotation;
            tt.localScale = ft.localScale;
            if (ft is RectTransform fr)
            {
                ((RectTransform)tt).sizeDelta = fr.sizeDelta;
            }
            map[from] = to;
            map[ft] = tt;
            foreach (Component c in from.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b)
                {
                    ((Behaviour)cc).enabledSelf = b.enabledSelf;
                }
                to.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in ft.children)
            {
                CopyTree(child.gameObject, tt, map);
            }
            return to;
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly || t.Assembly.GetName().Name == "DOTween";
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType) || IsEvent(f.FieldType) || f.IsInitOnly)
                    {
                        continue;
                    }
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized;
                    if (engineType || serialized)
                    {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
        }

        // As Unity's serializer does for a new component: serialized strings, lists and arrays that
        // the script leaves null start empty.
        internal static void InitSerialized(Component c)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && !f.IsInitOnly;
                    if (!serialized || f.GetValue(c) != null)
                    {
                        continue;
                    }
                    if (f.FieldType == typeof(string))
                    {
                        f.SetValue(c, string.Empty);
                    }
                    else if (f.FieldType.IsArray)
                    {
                        f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    }
                    else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        f.SetValue(c, Activator.CreateInstance(f.FieldType));
                    }
                }
            }
        }

        private static bool IsEvent(Type t)
        {
            return t != null && (t.Name.StartsWith("UnityEvent") || IsEvent(t.BaseType));
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object copy) ? copy : o;
            }
            if (value is Array array)
            {
                Array a = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    a.SetValue(Remap(array.GetValue(i), map), i);
                }
                return a;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList l = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    l.Add(Remap(item, map));
                }
                return l;
            }
            return value;
        }
    }
}
