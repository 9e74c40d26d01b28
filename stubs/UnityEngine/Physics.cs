// Stand-in for Unity's pointer input, camera and 2D physics (UnityEngine): Input, Screen, Camera,
// the 2D colliders, Physics2D.Raycast, LayerMask, ContactFilter2D and OnTriggerEnter2D, with the
// host's calls that press, move and release the pointer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Input
    {
        // Presses (true) and releases (false) that the host made, taken one a frame.
        internal static readonly Queue<bool> pending = new Queue<bool>();
        internal static bool held, down, up;

        public static Vector3 mousePosition { get; internal set; }

        // One finger while the pointer is down, up to the frame of its release, as on a phone.
        public static int touchCount { get { return held || up ? 1 : 0; } }

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.SceneObjects(false))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled && go.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unitsPerPixel = orthographicSize * 2f / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            float pixelsPerUnit = Screen.height / (orthographicSize * 2f);
            Vector3 c = transform.position;
            return new Vector3(Screen.width / 2f + (w.x - c.x) * pixelsPerUnit, Screen.height / 2f + (w.y - c.y) * pixelsPerUnit, w.z - c.z);
        }
    }

    // A collider lies in its object's plane, moved, turned and scaled with the object.
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal Vector2 center { get { return transform.TransformPoint(offset); } }

        // The point of the collider nearest to p (p itself when inside).
        internal abstract Vector2 Nearest(Vector2 p);

        // Where the segment from a to b first meets the collider, as a fraction of it; -1 if never.
        internal abstract float Entry(Vector2 a, Vector2 b);

        // Two boxes overlap unless an axis of either separates them; a circle overlaps what comes
        // nearer its centre than its radius.
        internal bool Overlaps(Collider2D other)
        {
            if (other is CircleCollider2D c)
            {
                return Vector2.Distance(c.center, Nearest(c.center)) < c.worldRadius;
            }
            if (this is CircleCollider2D)
            {
                return other.Overlaps(this);
            }
            BoxCollider2D a = (BoxCollider2D)this, b = (BoxCollider2D)other;
            foreach (Vector2 axis in new[] { a.Axis(Vector3.right), a.Axis(Vector3.up), b.Axis(Vector3.right), b.Axis(Vector3.up) })
            {
                if (Math.Abs(Vector2.Dot(a.center - b.center, axis)) >= a.Extent(axis) + b.Extent(axis))
                {
                    return false;
                }
            }
            return true;
        }

        // Fills results with the enabled colliders of active objects that overlap this one and pass
        // the filter, and returns how many it wrote.
        public int OverlapCollider(ContactFilter2D contactFilter, Collider2D[] results)
        {
            if (!isActiveAndEnabled)
            {
                return 0;
            }
            int count = 0;
            foreach (Collider2D c in Physics2D.Colliders())
            {
                if (count == results.Length)
                {
                    break;
                }
                float z = c.transform.position.z;
                if (c == this || (c.isTrigger && !contactFilter.useTriggers)
                    || (contactFilter.useLayerMask && (contactFilter.layerMask & (1 << c.gameObject.layer)) == 0)
                    || (contactFilter.useDepth && (z < contactFilter.minDepth || z > contactFilter.maxDepth)) || !Overlaps(c))
                {
                    continue;
                }
                results[count++] = c;
            }
            return count;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal Vector2 Axis(Vector3 local)
        {
            return transform.rotation * local;
        }

        // Half the box's width along a world axis.
        internal float Extent(Vector2 axis)
        {
            Vector3 s = transform.lossyScale;
            return Math.Abs(size.x * s.x) / 2f * Math.Abs(Vector2.Dot(Axis(Vector3.right), axis))
                + Math.Abs(size.y * s.y) / 2f * Math.Abs(Vector2.Dot(Axis(Vector3.up), axis));
        }

        internal override Vector2 Nearest(Vector2 p)
        {
            Vector3 l = transform.InverseTransformPoint(p);
            return transform.TransformPoint(new Vector3(
                Mathf.Clamp(l.x, offset.x - size.x / 2f, offset.x + size.x / 2f),
                Mathf.Clamp(l.y, offset.y - size.y / 2f, offset.y + size.y / 2f), l.z));
        }

        internal override float Entry(Vector2 a, Vector2 b)
        {
            Vector3 la = transform.InverseTransformPoint(a), lb = transform.InverseTransformPoint(b);
            float enter = 0f, exit = 1f;
            for (int i = 0; i < 2; i++)
            {
                float from = i == 0 ? la.x : la.y, d = (i == 0 ? lb.x : lb.y) - from;
                float min = (i == 0 ? offset.x - size.x / 2f : offset.y - size.y / 2f), max = min + (i == 0 ? size.x : size.y);
                if (Math.Abs(d) < 1e-9f)
                {
                    if (from < min || from > max)
                    {
                        return -1f;
                    }
                    continue;
                }
                float t1 = (min - from) / d, t2 = (max - from) / d;
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return enter <= exit ? enter : -1f;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        // As in Unity, the larger of the object's x and y scales scales the radius.
        internal float worldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            }
        }

        internal override Vector2 Nearest(Vector2 p)
        {
            Vector2 d = p - center;
            return d.magnitude <= worldRadius ? p : center + d.normalized * worldRadius;
        }

        internal override float Entry(Vector2 a, Vector2 b)
        {
            Vector2 d = b - a, f = a - center;
            float r = worldRadius, dd = Vector2.Dot(d, d), fd = Vector2.Dot(f, d), c = Vector2.Dot(f, f) - r * r;
            if (c <= 0f)
            {
                return 0f;
            }
            float disc = fd * fd - dd * c;
            if (dd < 1e-12f || disc < 0f)
            {
                return -1f;
            }
            float t = (-fd - Mathf.Sqrt(disc)) / dd;
            return t >= 0f && t <= 1f ? t : -1f;
        }
    }

    public struct ContactFilter2D
    {
        public bool useTriggers;
        // As in Unity, layerMask filters only when useLayerMask is set (SetLayerMask sets both).
        public bool useLayerMask;
        public bool useDepth;
        public LayerMask layerMask;
        public float minDepth, maxDepth;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    public static class Physics2D
    {
        // The first collider along the ray within distance, on a layer of the mask (by default all
        // but Ignore Raycast), one holding the origin first; of those met at once, the one nearest
        // the camera, which looks along z (the last in hierarchy order where they are level).
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = ~(1 << 2))
        {
            Vector2 end = origin + direction.normalized * Math.Min(distance, 1e6f);
            Collider2D best = null;
            float bestT = 0f;
            foreach (Collider2D c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                float t = c.Entry(origin, end);
                if (t >= 0f && (best == null || t < bestT || (t == bestT && c.transform.position.z <= best.transform.position.z)))
                {
                    best = c;
                    bestT = t;
                }
            }
            return new RaycastHit2D { collider = best };
        }

        // The enabled colliders of the active objects, in hierarchy order.
        internal static List<Collider2D> Colliders()
        {
            return Engine.SceneObjects(false).SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();
        }
    }

    public struct LayerMask
    {
        private static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "UI", 5 } };
        public int value;

        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }

        // Unity keeps layer names in the project's settings; here a name gets a number from 8 up the
        // first time it is named, and keeps it.
        public static int NameToLayer(string layerName)
        {
            if (!layers.TryGetValue(layerName, out int layer))
            {
                layer = 8 + layers.Count - 2;
                layers[layerName] = layer;
            }
            return layer;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                mask |= 1 << NameToLayer(n);
            }
            return mask;
        }
    }

    public static partial class Engine
    {
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // Presses the pointer at a screen point (pixels from the bottom left): the next frame gives
        // GetMouseButtonDown, and GetMouseButton holds until the frame of the release.
        public static void Press(Vector2 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.pending.Enqueue(true);
        }

        // Moves the pointer, held or not, to a screen point.
        public static void Move(Vector2 screenPoint)
        {
            Input.mousePosition = screenPoint;
        }

        // Releases the pointer: GetMouseButtonUp in the next frame after the press's.
        public static void Release()
        {
            Input.pending.Enqueue(false);
        }

        // At the start of a frame: the pointer's state in it, one press or release a frame.
        internal static void NextInput()
        {
            Input.down = Input.up = false;
            if (Input.pending.Count > 0)
            {
                bool press = Input.pending.Dequeue();
                Input.down = press && !Input.held;
                Input.up = !press && Input.held;
                Input.held = press;
            }
        }

        // Once a frame: OnTriggerEnter2D to every script of both objects, disabled ones too as in
        // Unity, when two enabled colliders of different objects, one a trigger, begin to overlap.
        internal static void SendTriggers()
        {
            List<Collider2D> all = Physics2D.Colliders();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    (Collider2D, Collider2D) pair = (all[i], all[j]);
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j]))
                    {
                        now.Add(pair);
                        if (!touching.Contains(pair) && !touching.Contains((all[j], all[i])))
                        {
                            entered.Add(pair);
                        }
                    }
                }
            }
            touching = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                SendTrigger(a, b);
                SendTrigger(b, a);
            }
        }

        private static void SendTrigger(Collider2D to, Collider2D other)
        {
            if (to != null && other != null)
            {
                foreach (MonoBehaviour m in to.gameObject.GetComponents<MonoBehaviour>())
                {
                    CallByName(m, "OnTriggerEnter2D", other);
                }
            }
        }

        internal static void ResetPointer()
        {
            Input.pending.Clear();
            Input.held = Input.down = Input.up = false;
            Input.mousePosition = Vector3.zero;
            touching.Clear();
            Screen.width = 1280;
            Screen.height = 720;
        }
    }
}
