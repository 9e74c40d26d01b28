// Stand-in for DOTween (DG.Tweening): the tweens the game's scripts make, run on the engine's frame clock.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// This enum has fewer values than DOTween's Ease, which also has the Quart, Quint, Expo, Circ,
    /// Elastic, Bounce and Flash families. In Eval, Unset and OutQuad both fall to the default
    /// branch, the OutQuad curve, which is also DOTween's default ease.
    /// </summary>
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InBack, OutBack, InOutBack }

    public enum LoopType { Restart, Yoyo, Incremental }

    // A running tween: it starts when made and is updated once a frame until it ends or is killed.
    public abstract class Tween
    {
        internal Object target;
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal TweenCallback onComplete, onKill;
        internal bool alive = true;

        internal Tween(Object target, float duration)
        {
            this.target = target;
            this.duration = duration;
            TweenManager.Add(this);
        }

        // Shows the tween at its elapsed time, or at its end when final.
        internal abstract void Render(bool final);

        private bool TargetGone
        {
            get { return (object)target != null && target == null; }
        }

        internal void Update(float dt)
        {
            if (TargetGone)
            {
                Kill();
                return;
            }
            elapsed += dt;
            if (loops >= 0 && elapsed + 1e-5f >= duration * loops)
            {
                elapsed = duration * loops;
                Kill(true);
            }
            else
            {
                Render(false);
            }
        }

        // Kills the tween (calling OnKill); complete first puts it on its end value and calls OnComplete.
        public void Kill(bool complete = false)
        {
            if (!alive)
            {
                return;
            }
            if (complete && !TargetGone)
            {
                Render(true);
                Call(onComplete);
            }
            if (!alive)
            {
                return;
            }
            alive = false;
            TweenManager.tweens.Remove(this);
            Call(onKill);
        }

        // As in DOTween's safe mode, an error in a callback is logged and the frame goes on.
        internal static void Call(TweenCallback callback)
        {
            try
            {
                if (callback != null)
                {
                    callback();
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }

    public class Tweener : Tween
    {
        private readonly Func<Action<float>> startup;
        private Action<float> apply;

        // startup reads the start value at the first update and returns what shows a progress p (1 = end).
        internal Tweener(Object target, float duration, Func<Action<float>> startup) : base(target, duration)
        {
            this.startup = startup;
        }

        internal override void Render(bool final)
        {
            if (apply == null)
            {
                apply = startup();
            }
            int k;
            float t;
            if (final || duration <= 0f)
            {
                k = loops > 0 ? loops - 1 : duration > 0f ? (int)(elapsed / duration) : 0;
                t = 1f;
            }
            else
            {
                float q = elapsed / duration;
                k = (int)q;
                t = q - k;
            }
            float e = loopType == LoopType.Yoyo && k % 2 == 1 ? Eval(ease, 1f - t) : Eval(ease, t);
            apply(loopType == LoopType.Incremental ? k + e : e);
        }

        internal static float Eval(Ease ease, float t)
        {
            if (t <= 0f)
            {
                return 0f;
            }
            if (t >= 1f)
            {
                return 1f;
            }
            const float s = 1.70158f, s2 = s * 1.525f;
            float u = 1f - t, a = 2f * t, b = 2f * t - 2f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return (float)(1 - Math.Cos(t * Math.PI)) / 2f;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * u * u;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1f - u * u * u;
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * u * u * u;
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack: return u * u * ((s + 1f) * -u + s) + 1f;
                case Ease.InOutBack: return t < 0.5f ? a * a * ((s2 + 1f) * a - s2) / 2f : (b * b * ((s2 + 1f) * b + s2) + 2f) / 2f;
                default: return 1f - u * u;
            }
        }
    }

    // A timeline of intervals and callbacks.
    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, TweenCallback>> callbacks = new List<KeyValuePair<float, TweenCallback>>();
        private int next;

        internal Sequence() : base(null, 0f)
        {
        }

        /// <summary>
        /// Only intervals and callbacks can be added here. DOTween's Sequence also takes tweens
        /// through Append, Join, Insert and Prepend.
        /// </summary>
        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            callbacks.Add(new KeyValuePair<float, TweenCallback>(duration, callback));
            return this;
        }

        internal override void Render(bool final)
        {
            while (alive && next < callbacks.Count && (final || callbacks[next].Key <= elapsed + 1e-5f))
            {
                Call(callbacks[next++].Value);
            }
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }

    // Keeps the live tweens and updates them once a frame, after the scripts' Update.
    internal static class TweenManager
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static TweenManager()
        {
            Engine.Updated += Update;
            Engine.Resetting += Clear;
        }

        internal static void Add(Tween t)
        {
            tweens.Add(t);
        }

        private static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.alive)
                {
                    t.Update(dt);
                }
            }
        }

        private static void Clear()
        {
            foreach (Tween t in tweens)
            {
                t.alive = false;
            }
            tweens.Clear();
        }
    }

    public static class TweenSettingsExtensions
    {
        // 0 loops count as 1, any negative as endless.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loopType = loopType;
            return t.SetLoops(loops);
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onKill = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        // A tween of some floats from their value at the first update to end; wrap takes angles the short way.
        private static Tweener To(Object target, float duration, Func<float[]> get, Action<float[]> set, float[] end, bool wrap = false)
        {
            return new Tweener(target, duration, () =>
            {
                float[] s = get(), d = new float[end.Length];
                for (int i = 0; i < d.Length; i++)
                {
                    d[i] = end[i] - s[i];
                    if (wrap)
                    {
                        d[i] = (d[i] % 360f + 540f) % 360f - 180f;
                    }
                }
                return p =>
                {
                    float[] v = new float[d.Length];
                    for (int i = 0; i < d.Length; i++)
                    {
                        v[i] = p == 1f ? end[i] : s[i] + d[i] * p;
                    }
                    set(v);
                };
            });
        }

        private static float[] A(Vector3 v)
        {
            return new[] { v.x, v.y, v.z };
        }

        private static Vector3 V(float[] a)
        {
            return new Vector3(a[0], a[1], a[2]);
        }

        private static Tweener Fade(Object target, Func<Color> get, Action<Color> set, float end, float duration)
        {
            return To(target, duration, () => new[] { get().a }, v =>
            {
                Color c = get();
                c.a = v[0];
                set(c);
            }, new[] { end });
        }

        private static Tweener Tint(Object target, Func<Color> get, Action<Color> set, Color end, float duration)
        {
            return To(target, duration, () =>
            {
                Color c = get();
                return new[] { c.r, c.g, c.b, c.a };
            }, v => set(new Color(v[0], v[1], v[2], v[3])), new[] { end.r, end.g, end.b, end.a });
        }

        public static Tweener DOMove(this Transform t, Vector3 end, float duration)
        {
            return To(t, duration, () => A(t.position), v => t.position = V(v), A(end));
        }

        public static Tweener DOMoveX(this Transform t, float end, float duration)
        {
            return To(t, duration, () => new[] { t.position.x }, v =>
            {
                Vector3 p = t.position;
                p.x = v[0];
                t.position = p;
            }, new[] { end });
        }

        public static Tweener DOMoveY(this Transform t, float end, float duration)
        {
            return To(t, duration, () => new[] { t.position.y }, v =>
            {
                Vector3 p = t.position;
                p.y = v[0];
                t.position = p;
            }, new[] { end });
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration)
        {
            return To(t, duration, () => A(t.localPosition), v => t.localPosition = V(v), A(end));
        }

        public static Tweener DOScale(this Transform t, Vector3 end, float duration)
        {
            return To(t, duration, () => A(t.localScale), v => t.localScale = V(v), A(end));
        }

        public static Tweener DOScale(this Transform t, float end, float duration)
        {
            return t.DOScale(new Vector3(end, end, end), duration);
        }

        public static Tweener DOScaleX(this Transform t, float end, float duration)
        {
            return To(t, duration, () => new[] { t.localScale.x }, v =>
            {
                Vector3 s = t.localScale;
                s.x = v[0];
                t.localScale = s;
            }, new[] { end });
        }

        public static Tweener DOScaleZ(this Transform t, float end, float duration)
        {
            return To(t, duration, () => new[] { t.localScale.z }, v =>
            {
                Vector3 s = t.localScale;
                s.z = v[0];
                t.localScale = s;
            }, new[] { end });
        }

        public static Tweener DORotate(this Transform t, Vector3 end, float duration)
        {
            return To(t, duration, () => A(t.eulerAngles), v => t.rotation = Quaternion.Euler(V(v)), A(end), true);
        }

        public static Tweener DOFade(this SpriteRenderer r, float end, float duration)
        {
            return Fade(r, () => r.color, c => r.color = c, end, duration);
        }

        public static Tweener DOFade(this Graphic g, float end, float duration)
        {
            return Fade(g, () => g.color, c => g.color = c, end, duration);
        }

        public static Tweener DOColor(this SpriteRenderer r, Color end, float duration)
        {
            return Tint(r, () => r.color, c => r.color = c, end, duration);
        }

        public static Tweener DOColor(this Graphic g, Color end, float duration)
        {
            return Tint(g, () => g.color, c => g.color = c, end, duration);
        }

        // Types end over the text it starts from, one character after another.
        public static Tweener DOText(this Text t, string end, float duration)
        {
            return new Tweener(t, duration, () =>
            {
                string s = t.text;
                return p =>
                {
                    int n = (int)Math.Round(end.Length * Math.Min(Math.Max(p, 0f), 1f));
                    t.text = p >= 1f ? end : end.Substring(0, n) + (s.Length > n ? s.Substring(n) : "");
                };
            });
        }

        // Kills the tweens whose target is this component; returns how many.
        public static int DOKill(this Component c, bool complete = false)
        {
            List<Tween> found = TweenManager.tweens.FindAll(t => (object)t.target == c);
            foreach (Tween t in found)
            {
                t.Kill(complete);
            }
            return found.Count;
        }
    }

    // Stands for a scale-in animation set in the inspector: it grows from zero on enable and shrinks back on DOPlayBackwards.
    public class DOTweenAnimation : MonoBehaviour
    {
        public float duration = 0.3f;
        private Vector3 shownScale;
        private bool scaleKept;
        private Tweener tween;

        private void OnEnable()
        {
            if (!scaleKept)
            {
                shownScale = transform.localScale;
                scaleKept = true;
            }
            transform.localScale = Vector3.zero;
            Play(shownScale);
        }

        /// <summary>
        /// Starts a new shrink to zero from the current scale, whereas DOTween's component plays
        /// its own tween backwards from where it stands.
        /// </summary>
        public void DOPlayBackwards()
        {
            Play(Vector3.zero);
        }

        private void Play(Vector3 end)
        {
            if (tween != null && (object)tween.target == transform)
            {
                tween.Kill();
            }
            tween = transform.DOScale(end, duration);
        }
    }
}
