// Stand-in for DOTween (DG.Tweening, a paid asset): tweens, sequences and the Transform shortcuts, advanced by the engine stand-in's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Unset, Linear, OutQuad = 6,
        Flash = 32
    }
    public enum LoopType { Restart, Yoyo }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Full3D, Sidescroller2D }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    [Flags] public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8 }

    public abstract class Tween
    {
        public object target;
        public object id;
        internal float duration, delay, delayElapsed, position;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool autoKill = true, playing = true, started, complete, killed;
        internal int createdFrame = Time.frameCount;
        internal TweenCallback onComplete;
        internal Sequence parent;

        internal float Full => loops < 0 ? float.PositiveInfinity : duration * loops;
        internal abstract void Startup();
        internal abstract void ApplyLocal(float timeInLoop);
        internal abstract void RewindValues();
        internal bool TargetGone => target is UnityEngine.Object o && o.destroyed;

        internal void Goto(float pos)
        {
            if (!started) { started = true; Startup(); }
            if (loops != 1 && duration > 0)
            {
                int idx = (int)(pos / duration);
                float lt = pos - idx * duration;
                if (loops > 0 && pos >= Full) { idx = loops - 1; lt = duration; }
                ApplyLocal(loopType == LoopType.Yoyo && idx % 2 == 1 ? duration - lt : lt);
            }
            else ApplyLocal(Math.Min(pos, duration));
        }

        internal void Advance(float dt)
        {
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay) return;
                dt = delayElapsed - delay;
            }
            position += dt;
            if (position >= Full) Finish();
            else Goto(position);
        }

        void Finish()
        {
            position = Full;
            Goto(position);
            complete = true;
            playing = false;
            onComplete?.Invoke();
            if (autoKill && complete && parent == null) Kill();
        }

        internal void Reset()
        {
            if (started) RewindValues();
            position = 0; delayElapsed = 0; complete = false;
        }

        public void Rewind(bool includeDelay = true) { if (killed) return; Reset(); playing = false; }
        public void Complete() { if (!killed && !complete) Finish(); }
        public void Kill(bool complete = false)
        {
            if (killed) return;
            if (complete) Complete();
            killed = true;
            playing = false;
            DOTween.active.Remove(this);
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Action<float>> setup;
        Action<float> apply;
        internal Tweener(object target, float duration, Func<Action<float>> setup) { this.target = target; this.duration = duration; this.setup = setup; }
        internal override void Startup() => apply = setup();
        internal override void ApplyLocal(float t)
        {
            if (TargetGone) return;
            apply?.Invoke(DOTween.Evaluate(ease, duration <= 0 ? 1f : t / duration));
        }
        internal override void RewindValues() { if (!TargetGone) apply?.Invoke(0f); }
    }

    public sealed class PathTweener : Tweener
    {
        internal bool closePath;
        internal AxisConstraint lockPosition;
        internal PathTweener(object target, float duration, Func<Action<float>> setup) : base(target, duration, setup) { }
        /// <summary>
        /// lockRotation is accepted and dropped here, whereas DOTween uses it to lock rotation axes
        /// of a path tween.
        /// </summary>
        public PathTweener SetOptions(bool closePath, AxisConstraint lockPosition = AxisConstraint.None, AxisConstraint lockRotation = AxisConstraint.None)
        {
            this.closePath = closePath; this.lockPosition = lockPosition;
            return this;
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween t)> items = new List<(float, Tween)>();

        internal override void Startup() { }
        internal override void ApplyLocal(float time)
        {
            foreach (var (at, t) in items.ToList())
            {
                if (time < at || t.killed || t.complete) continue;
                float local = time - at;
                if (local >= t.Full) { t.Goto(t.Full); t.complete = true; t.onComplete?.Invoke(); }
                else t.Goto(local);
            }
        }
        internal override void RewindValues()
        {
            for (int i = items.Count - 1; i >= 0; i--) items[i].t.Reset();
        }

        Sequence Add(float at, Tween t)
        {
            if (t == null) return this;
            DOTween.active.Remove(t);
            t.parent = this;
            t.playing = false;
            at += t.delay;
            t.delay = 0;
            items.Add((at, t));
            duration = Math.Max(duration, at + (t.loops < 0 ? 0 : t.Full));
            return this;
        }
        public Sequence Append(Tween t) => Add(duration, t);
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        internal static T Add<T>(T t) where T : Tween { active.Add(t); return t; }
        internal static void Step(float dt)
        {
            foreach (var t in active.ToList())
            {
                if (t.killed) continue;
                if (t.TargetGone) { t.Kill(); continue; }
                if (!t.playing || t.createdFrame == Time.frameCount) continue;
                t.Advance(dt);
            }
        }

        public static Sequence Sequence() => Add(new Sequence());

        static IEnumerable<Tween> With(object targetOrId) => active.Where(t => !t.killed && (Equals(t.target, targetOrId) || Equals(t.id, targetOrId))).ToList();
        public static int Kill(object targetOrId, bool complete = false) { var l = With(targetOrId).ToList(); foreach (var t in l) t.Kill(complete); return l.Count; }
        public static int Pause(object targetOrId) { var l = With(targetOrId).ToList(); foreach (var t in l) t.playing = false; return l.Count; }
        public static int Rewind(object targetOrId, bool includeDelay = true) { var l = With(targetOrId).ToList(); foreach (var t in l) t.Rewind(); return l.Count; }
        public static int KillAll(bool complete = false) { var l = active.ToList(); foreach (var t in l) t.Kill(complete); active.Clear(); return l.Count; }

        public static float Evaluate(Ease ease, float t)
        {
            // Linear, and every ease from Flash up, returns t unchanged, so a flash ease plays as
            // linear here; DOTween's flash eases are not linear.
            if (ease == Ease.Linear || ease >= Ease.Flash) return t;
            if (ease == Ease.Unset) ease = Ease.OutQuad;
            int fam = ((int)ease - 2) / 3, kind = ((int)ease - 2) % 3;
            if (kind == 0) return In(fam, t);
            if (kind == 1) return 1f - In(fam, 1f - t);
            return t < 0.5f ? In(fam, 2f * t) / 2f : 1f - In(fam, 2f - 2f * t) / 2f;
        }
        static float In(int fam, float t)
        {
            const float c1 = 1.70158f, c3 = c1 + 1f;
            switch (fam)
            {
                case 0: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case 1: return t * t;
                case 2: return t * t * t;
                case 3: return t * t * t * t;
                case 4: return t * t * t * t * t;
                case 5: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * t - 10);
                case 6: return 1f - (float)Math.Sqrt(Math.Max(0f, 1f - t * t));
                case 7: return t <= 0f || t >= 1f ? t : -(float)(Math.Pow(2, 10 * t - 10) * Math.Sin((t * 10 - 10.75) * (2 * Math.PI / 3)));
                case 8: return c3 * t * t * t - c1 * t * t;
                default: return 1f - OutBounce(1f - t);
            }
        }
        static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5 / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d; return n * t * t + 0.984375f;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T Play<T>(this T t) where T : Tween { if (!t.killed && !t.complete) t.playing = true; return t; }
        public static T Pause<T>(this T t) where T : Tween { t.playing = false; return t; }
    }

    public static class ShortcutExtensions
    {
        static Tweener Make(object target, float dur, Func<Action<float>> setup) => DOTween.Add(new Tweener(target, dur, setup));
        static Vector3 Lerp(Vector3 a, Vector3 b, float k) => Vector3.LerpUnclamped(a, b, k);
        static float Lerp(float a, float b, float k) => a + (b - a) * k;

        /// <summary>
        /// The snapping flag is ignored here and in DOLocalMove and DOLocalMoveY, whereas DOTween
        /// rounds the tweened values to whole numbers when it is set.
        /// </summary>
        public static Tweener DOMove(this Transform tr, Vector3 end, float duration, bool snapping = false) =>
            Make(tr, duration, () => { var s = tr.position; return k => tr.position = Lerp(s, end, k); });
        public static Tweener DOLocalMove(this Transform tr, Vector3 end, float duration, bool snapping = false) =>
            Make(tr, duration, () => { var s = tr.localPosition; return k => tr.localPosition = Lerp(s, end, k); });
        public static Tweener DOLocalMoveY(this Transform tr, float end, float duration, bool snapping = false) =>
            Make(tr, duration, () => { var s = tr.localPosition.y; return k => { var p = tr.localPosition; p.y = Lerp(s, end, k); tr.localPosition = p; }; });
        public static Tweener DOScale(this Transform tr, Vector3 end, float duration) =>
            Make(tr, duration, () => { var s = tr.localScale; return k => tr.localScale = Lerp(s, end, k); });
        public static Tweener DOScale(this Transform tr, float end, float duration) => tr.DOScale(new Vector3(end, end, end), duration);

        public static Tweener DOLocalRotate(this Transform tr, Vector3 end, float duration, RotateMode mode = RotateMode.Fast) => Rotate(tr, end, duration, mode, true);
        static Tweener Rotate(Transform tr, Vector3 end, float duration, RotateMode mode, bool local) =>
            Make(tr, duration, () =>
            {
                Quaternion s = local ? tr.localRotation : tr.rotation;
                Vector3 se = s.eulerAngles;
                void Set(Quaternion q) { if (local) tr.localRotation = q; else tr.rotation = q; }
                switch (mode)
                {
                    case RotateMode.LocalAxisAdd: return k => Set(s * Quaternion.Euler(end * k));
                    case RotateMode.WorldAxisAdd: return k => Set(Quaternion.Euler(end * k) * s);
                    case RotateMode.FastBeyond360: return k => Set(Quaternion.Euler(Lerp(se, end, k)));
                    default:
                        var e = Quaternion.Euler(end);
                        return k => Set(Quaternion.Slerp(s, e, k));
                }
            });

        static float Punch(float k, int vibrato, float elasticity) =>
            k >= 1f ? 0f : (float)Math.Sin(k * Math.PI * Math.Max(1, vibrato)) * (1f - k) * (0.5f + 0.5f * Mathf.Clamp01(elasticity));
        public static Tweener DOPunchRotation(this Transform tr, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f) =>
            Make(tr, duration, () => { var s = tr.localRotation; return k => tr.localRotation = s * Quaternion.Euler(punch * Punch(k, vibrato, elasticity)); }).SetEase(Ease.Linear);

        /// <summary>
        /// pathType, pathMode, resolution and gizmoColor are ignored. Every path runs in straight
        /// segments from the current position through each point at constant speed, so CatmullRom
        /// gives no curve here, unlike DOTween.
        /// </summary>
        public static PathTweener DOPath(this Transform tr, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null) => MakePath(tr, path, duration, false);
        static PathTweener MakePath(Transform tr, Vector3[] path, float duration, bool local)
        {
            PathTweener pt = null;
            pt = DOTween.Add(new PathTweener(tr, duration, () =>
            {
                var start = local ? tr.localPosition : tr.position;
                var pts = new List<Vector3> { start };
                pts.AddRange(path);
                if (pt.closePath) pts.Add(start);
                var cum = new float[pts.Count];
                for (int i = 1; i < pts.Count; i++) cum[i] = cum[i - 1] + Vector3.Distance(pts[i - 1], pts[i]);
                float total = cum[pts.Count - 1];
                return k =>
                {
                    float d = Mathf.Clamp01(k) * total;
                    int i = 1;
                    while (i < pts.Count - 1 && cum[i] < d) i++;
                    float seg = cum[i] - cum[i - 1];
                    var p = pts.Count == 1 ? start : Vector3.Lerp(pts[i - 1], pts[i], seg > 0 ? (d - cum[i - 1]) / seg : 1f);
                    if ((pt.lockPosition & AxisConstraint.X) != 0) p.x = start.x;
                    if ((pt.lockPosition & AxisConstraint.Y) != 0) p.y = start.y;
                    if ((pt.lockPosition & AxisConstraint.Z) != 0) p.z = start.z;
                    if (local) tr.localPosition = p; else tr.position = p;
                };
            }));
            return pt;
        }

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DORewind(this Component target, bool includeDelay = true) => DOTween.Rewind(target, includeDelay);
        public static int DOPause(this Component target) => DOTween.Pause(target);
    }
}
