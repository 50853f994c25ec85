// Stand-in for DOTween (DG.Tweening): tweens run with the stand-in's frames (after Update, scaled time),
// ease as DOTween does, honour delay/loops, and call OnStart/OnUpdate/OnStepComplete/OnComplete/OnKill.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);
    public delegate float EaseFunction(float time, float duration, float overshootOrAmplitude, float period);
    namespace Core { public delegate T DOGetter<out T>(); public delegate void DOSetter<in T>(T pNewValue); }

    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic,
        InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce, Flash, InFlash, OutFlash, InOutFlash, INTERNAL_Zero, INTERNAL_Custom
    }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum ScrambleMode { None, All, Uppercase, Lowercase, Numerals, Custom }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    public enum UpdateType { Normal, Late, Fixed, Manual }
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public abstract class Tween
    {
        internal object m_Target;
        internal object m_Id;
        internal float m_Duration, m_Delay, m_Elapsed, m_DelayElapsed;
        internal int m_Loops = 1, m_CompletedLoops;
        internal LoopType m_LoopType = LoopType.Restart;
        internal Ease m_Ease = DOTween.defaultEaseType;
        internal AnimationCurve m_Curve;
        internal float m_Overshoot = 1.70158f, m_Period;
        internal bool m_Playing = true, m_Started, m_Complete, m_Killed, m_AutoKill = DOTween.defaultAutoKill, m_Backwards, m_Relative, m_IgnoreTimeScale, m_IsFrom;
        internal TweenCallback m_OnStart, m_OnPlay, m_OnUpdate, m_OnStepComplete, m_OnComplete, m_OnKill, m_OnPause, m_OnRewind;
        public float timeScale = 1f;
        public bool isBackwards { get { return m_Backwards; } }
        public object id { get { return m_Id; } set { m_Id = value; } }
        public object target { get { return m_Target; } set { m_Target = value; } }
        public TweenCallback onComplete { get { return m_OnComplete; } set { m_OnComplete = value; } }
        public TweenCallback onUpdate { get { return m_OnUpdate; } set { m_OnUpdate = value; } }
        public TweenCallback onKill { get { return m_OnKill; } set { m_OnKill = value; } }
        public TweenCallback onStepComplete { get { return m_OnStepComplete; } set { m_OnStepComplete = value; } }
        public TweenCallback onPlay { get { return m_OnPlay; } set { m_OnPlay = value; } }
        public TweenCallback onStart { get { return m_OnStart; } set { m_OnStart = value; } }

        internal abstract void Begin();                 // capture start values
        internal abstract void Apply(float eased, int loop);   // write the value for eased progress in loop number
        internal virtual float FullDuration { get { return m_Loops < 0 ? float.PositiveInfinity : m_Delay + m_Duration * m_Loops; } }

        static void Call(TweenCallback cb) { if (cb == null) return; try { cb(); } catch (Exception e) { Debug.LogException(e); } }
        internal bool TargetGone { get { var o = m_Target as UnityEngine.Object; return !ReferenceEquals(o, null) && o == null; } }

        // Moves the tween to absolute time t (delay excluded) and fires callbacks; returns true when it completed.
        internal void Goto(float t, bool fromUpdate)
        {
            if (!m_Started) { m_Started = true; Begin(); Call(m_OnStart); }
            if (m_Duration <= 0) { Apply(1f, Math.Max(0, m_Loops - 1)); m_CompletedLoops = Math.Max(1, m_Loops); m_Elapsed = 0; Call(m_OnUpdate); Finish(); return; }
            int loop = (int)(t / m_Duration);
            if (m_Loops >= 0 && loop >= m_Loops) { loop = m_Loops - 1; t = m_Duration * m_Loops; }
            float local = t - loop * m_Duration;
            if (local >= m_Duration - 1e-6f && (m_Loops < 0 || loop < m_Loops - 1)) { loop++; local = 0; }
            while (m_CompletedLoops < loop) { m_CompletedLoops++; Call(m_OnStepComplete); }
            float p = Math.Min(1f, local / m_Duration);
            if (m_LoopType == LoopType.Yoyo && (loop % 2) == 1) p = 1f - p;
            Apply(Easing.Evaluate(this, p), m_LoopType == LoopType.Incremental ? loop : 0);
            m_Elapsed = t;
            Call(m_OnUpdate);
            if (m_Loops >= 0 && t >= m_Duration * m_Loops - 1e-6f) { m_CompletedLoops = m_Loops; Call(m_OnStepComplete); Finish(); }
        }
        void Finish()
        {
            if (m_Complete) return;
            m_Complete = true; m_Playing = false;
            Call(m_OnComplete);
            if (m_AutoKill) Kill(false);
        }
        internal void Update(float dt)
        {
            if (!m_Playing || m_Killed || m_Complete) return;
            if (TargetGone) { Kill(false); return; }
            dt *= timeScale;
            if (m_DelayElapsed < m_Delay) { m_DelayElapsed += dt; if (m_DelayElapsed < m_Delay) return; dt = m_DelayElapsed - m_Delay; }
            Goto(m_Elapsed + (m_Backwards ? -dt : dt), true);
        }
        internal void Kill(bool complete)
        {
            if (m_Killed) return;
            if (complete && !m_Complete) { if (m_Loops < 0) Goto(m_Duration, false); else Goto(m_Duration * m_Loops, false); }
            m_Killed = true; m_Playing = false;
            Call(m_OnKill);
            TweenManager.Remove(this);
        }
        internal void Rewind() { m_Elapsed = 0; m_DelayElapsed = 0; m_CompletedLoops = 0; m_Complete = false; if (m_Started) Apply(m_LoopType == LoopType.Yoyo ? 0 : 0, 0); Call(m_OnRewind); }
    }

    public class Tweener : Tween
    {
        internal Action m_Begin;
        internal Action<float, int> m_Apply;
        internal override void Begin() { if (m_Begin != null) m_Begin(); }
        internal override void Apply(float eased, int loop) { if (m_Apply != null) m_Apply(eased, loop); }
        public Tweener ChangeEndValue(object newEndValue, bool snapStartValue) { return this; }
        public Tweener ChangeStartValue(object newStartValue, float newDuration = -1) { return this; }
        public Tweener ChangeValues(object newStartValue, object newEndValue, float newDuration = -1) { return this; }
    }


    static class Easing
    {
        const float PiOver2 = (float)(Math.PI / 2), TwoPi = (float)(Math.PI * 2);
        internal static float Evaluate(Tween t, float p)
        {
            if (t.m_Curve != null) return t.m_Curve.Evaluate(p);
            float s = t.m_Overshoot, per = t.m_Period;
            switch (t.m_Ease)
            {
                case Ease.Linear: return p;
                case Ease.InSine: return 1 - (float)Math.Cos(p * PiOver2);
                case Ease.OutSine: return (float)Math.Sin(p * PiOver2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * p) - 1);
                case Ease.InQuad: return p * p;
                case Ease.OutQuad: case Ease.Unset: return -p * (p - 2);
                case Ease.InOutQuad: return p < 0.5f ? 2 * p * p : -1 + (4 - 2 * p) * p;
                case Ease.InCubic: return p * p * p;
                case Ease.OutCubic: { float q = p - 1; return q * q * q + 1; }
                case Ease.InOutCubic: return p < 0.5f ? 4 * p * p * p : (p - 1) * (2 * p - 2) * (2 * p - 2) + 1;
                case Ease.InQuart: return p * p * p * p;
                case Ease.OutQuart: { float q = p - 1; return 1 - q * q * q * q; }
                case Ease.InOutQuart: { if (p < 0.5f) return 8 * p * p * p * p; float q = p - 1; return 1 - 8 * q * q * q * q; }
                case Ease.InQuint: return p * p * p * p * p;
                case Ease.OutQuint: { float q = p - 1; return q * q * q * q * q + 1; }
                case Ease.InOutQuint: { if (p < 0.5f) return 16 * p * p * p * p * p; float q = p - 1; return 1 + 16 * q * q * q * q * q; }
                case Ease.InExpo: return p == 0 ? 0 : (float)Math.Pow(2, 10 * (p - 1));
                case Ease.OutExpo: return p == 1 ? 1 : 1 - (float)Math.Pow(2, -10 * p);
                case Ease.InOutExpo: if (p == 0 || p == 1) return p; return p < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * p - 10) : 1 - 0.5f * (float)Math.Pow(2, -20 * p + 10);
                case Ease.InCirc: return 1 - (float)Math.Sqrt(1 - p * p);
                case Ease.OutCirc: { float q = p - 1; return (float)Math.Sqrt(1 - q * q); }
                case Ease.InOutCirc: return p < 0.5f ? 0.5f * (1 - (float)Math.Sqrt(1 - 4 * p * p)) : 0.5f * ((float)Math.Sqrt(1 - (2 * p - 2) * (2 * p - 2)) + 1);
                case Ease.InBack: return p * p * ((s + 1) * p - s);
                case Ease.OutBack: { float q = p - 1; return q * q * ((s + 1) * q + s) + 1; }
                case Ease.InOutBack: { float s2 = s * 1.525f; if (p < 0.5f) { float q = 2 * p; return 0.5f * q * q * ((s2 + 1) * q - s2); } else { float q = 2 * p - 2; return 0.5f * (q * q * ((s2 + 1) * q + s2) + 2); } }
                case Ease.InElastic: { if (p == 0 || p == 1) return p; if (per == 0) per = 0.3f; return -(float)(Math.Pow(2, 10 * (p - 1)) * Math.Sin((p - 1 - per / 4) * TwoPi / per)); }
                case Ease.OutElastic: { if (p == 0 || p == 1) return p; if (per == 0) per = 0.3f; return (float)(Math.Pow(2, -10 * p) * Math.Sin((p - per / 4) * TwoPi / per) + 1); }
                case Ease.InOutElastic: { if (p == 0 || p == 1) return p; if (per == 0) per = 0.45f; float q = 2 * p - 1; return q < 0 ? -0.5f * (float)(Math.Pow(2, 10 * q) * Math.Sin((q - per / 4) * TwoPi / per)) : (float)(Math.Pow(2, -10 * q) * Math.Sin((q - per / 4) * TwoPi / per) * 0.5 + 1); }
                case Ease.InBounce: return 1 - Bounce(1 - p);
                case Ease.OutBounce: return Bounce(p);
                case Ease.InOutBounce: return p < 0.5f ? (1 - Bounce(1 - 2 * p)) * 0.5f : Bounce(2 * p - 1) * 0.5f + 0.5f;
                case Ease.INTERNAL_Zero: return 1;
                default: return p;
            }
        }
        static float Bounce(float p)
        {
            if (p < 1 / 2.75f) return 7.5625f * p * p;
            if (p < 2 / 2.75f) { p -= 1.5f / 2.75f; return 7.5625f * p * p + 0.75f; }
            if (p < 2.5f / 2.75f) { p -= 2.25f / 2.75f; return 7.5625f * p * p + 0.9375f; }
            p -= 2.625f / 2.75f; return 7.5625f * p * p + 0.984375f;
        }
    }

    static class TweenManager
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();
        static bool s_Hooked;
        internal static void Add(Tween t)
        {
            if (!s_Hooked)
            {
                s_Hooked = true;
                Engine.s_AfterUpdate += Update;
                Engine.s_OnReset += () => s_Tweens.Clear();
            }
            s_Tweens.Add(t);
        }
        internal static void Remove(Tween t) { s_Tweens.Remove(t); }
        internal static List<Tween> All { get { return s_Tweens; } }
        static void Update(float dt)
        {
            foreach (var t in s_Tweens.ToArray()) if (!t.m_Killed) t.Update(t.m_IgnoreTimeScale ? Time.unscaledDeltaTime : dt);
        }
    }

    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;
        public static bool defaultAutoKill = true;
        public static bool defaultAutoPlay = true;
        public static LoopType defaultLoopType = LoopType.Restart;
        public static float timeScale = 1f;
        public static bool useSafeMode = true;
        public static LogBehaviour logBehaviour { get; set; }
        public static void Init() { }
        public static void Init(bool? recycleAllByDefault, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { }
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity) { }

        internal static Tweener Make<T>(Core.DOGetter<T> getter, Core.DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            var tw = new Tweener { m_Duration = duration };
            T start = default(T), end = endValue;
            tw.m_Begin = () =>
            {
                start = getter();
                if (tw.m_Relative && add != null) end = add(start, endValue);
                if (tw.m_IsFrom) { var s = start; start = end; end = s; }
            };
            tw.m_Apply = (p, loop) => setter(lerp(start, end, loop + p));   // Incremental loops continue past the end value
            TweenManager.Add(tw);
            return tw;
        }

        public static Tweener To(Core.DOGetter<float> getter, Core.DOSetter<float> setter, float endValue, float duration) { return Make(getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b); }
        public static Tweener To(Core.DOGetter<int> getter, Core.DOSetter<int> setter, int endValue, float duration) { return Make(getter, setter, endValue, duration, (a, b, p) => (int)Math.Round(a + (b - a) * p), (a, b) => a + b); }
        public static Tweener To(Core.DOGetter<Vector2> getter, Core.DOSetter<Vector2> setter, Vector2 endValue, float duration) { return Make(getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b); }
        public static Tweener To(Core.DOGetter<Vector3> getter, Core.DOSetter<Vector3> setter, Vector3 endValue, float duration) { return Make(getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b); }
        public static Tweener To(Core.DOGetter<Color> getter, Core.DOSetter<Color> setter, Color endValue, float duration) { return Make(getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b); }
        public static Tweener To(Core.DOGetter<Quaternion> getter, Core.DOSetter<Quaternion> setter, Vector3 endValue, float duration)
        {
            return Make(() => getter().eulerAngles, v => setter(Quaternion.Euler(v)), endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);
        }
        public static Tweener To(Core.DOSetter<float> setter, float startValue, float endValue, float duration) { return To(() => startValue, setter, endValue, duration); }
        public static Tweener ToAlpha(Core.DOGetter<Color> getter, Core.DOSetter<Color> setter, float endValue, float duration)
        {
            return To(() => getter().a, a => { var c = getter(); c.a = a; setter(c); }, endValue, duration);
        }

        static IEnumerable<Tween> Matching(object targetOrId) { foreach (var t in TweenManager.All.ToArray()) if (Equals(t.m_Target, targetOrId) || Equals(t.m_Id, targetOrId)) yield return t; }
        public static int Kill(object targetOrId, bool complete = false) { int n = 0; foreach (var t in Matching(targetOrId)) { t.Kill(complete); n++; } return n; }
        public static int KillAll(bool complete = false) { int n = 0; foreach (var t in TweenManager.All.ToArray()) { t.Kill(complete); n++; } return n; }
        public static int Complete(object targetOrId) { return Kill(targetOrId, true); }
        public static int CompleteAll() { return KillAll(true); }
        public static int Pause(object targetOrId) { int n = 0; foreach (var t in Matching(targetOrId)) { t.m_Playing = false; n++; } return n; }
        public static int PauseAll() { foreach (var t in TweenManager.All) t.m_Playing = false; return TweenManager.All.Count; }
        public static int Play(object targetOrId) { int n = 0; foreach (var t in Matching(targetOrId)) { t.m_Playing = true; n++; } return n; }
        public static int PlayAll() { foreach (var t in TweenManager.All) t.m_Playing = true; return TweenManager.All.Count; }
        public static int Restart(object targetOrId) { int n = 0; foreach (var t in Matching(targetOrId)) { t.Rewind(); t.m_Playing = true; n++; } return n; }
        public static int Rewind(object targetOrId) { int n = 0; foreach (var t in Matching(targetOrId)) { t.Rewind(); t.m_Playing = false; n++; } return n; }
        public static bool IsTweening(object targetOrId) { foreach (var t in Matching(targetOrId)) if (t.m_Playing) return true; return false; }
        public static int TotalPlayingTweens() { int n = 0; foreach (var t in TweenManager.All) if (t.m_Playing) n++; return n; }
        public static void Clear(bool destroy = false) { foreach (var t in TweenManager.All.ToArray()) TweenManager.Remove(t); }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.m_Ease = ease; t.m_Curve = null; return t; }
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { t.m_Ease = ease; t.m_Overshoot = overshoot; return t; }
        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween { t.m_Ease = ease; t.m_Overshoot = amplitude; t.m_Period = period; return t; }
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween { t.m_Curve = animCurve; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.m_Loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.m_Loops = loops == 0 ? 1 : loops; t.m_LoopType = loopType; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.m_Delay = delay; return t; }
        public static T SetAutoKill<T>(this T t) where T : Tween { t.m_AutoKill = true; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.m_AutoKill = autoKillOnCompletion; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.m_Id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.m_Target = target; return t; }
        public static T SetRelative<T>(this T t) where T : Tween { t.m_Relative = true; return t; }
        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween { t.m_Relative = isRelative; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.m_IgnoreTimeScale = isIndependentUpdate; return t; }
        public static T SetUpdate<T>(this T t, UpdateType updateType) where T : Tween { return t; }
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate) where T : Tween { t.m_IgnoreTimeScale = isIndependentUpdate; return t; }
        public static T SetRecyclable<T>(this T t) where T : Tween { return t; }
        public static T SetRecyclable<T>(this T t, bool recyclable) where T : Tween { return t; }
        public static T From<T>(this T t) where T : Tweener { t.m_IsFrom = true; return t; }
        public static T From<T>(this T t, bool isRelative) where T : Tweener { t.m_IsFrom = true; t.m_Relative = isRelative; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.m_OnStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { t.m_OnPlay = action; return t; }
        public static T OnPause<T>(this T t, TweenCallback action) where T : Tween { t.m_OnPause = action; return t; }
        public static T OnRewind<T>(this T t, TweenCallback action) where T : Tween { t.m_OnRewind = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.m_OnUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.m_OnStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.m_OnComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.m_OnKill = action; return t; }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { if (!t.m_Playing && !t.m_Complete) { t.m_Playing = true; if (t.m_OnPlay != null) t.m_OnPlay(); } return t; }
        public static T Pause<T>(this T t) where T : Tween { if (t.m_Playing) { t.m_Playing = false; if (t.m_OnPause != null) t.m_OnPause(); } return t; }
        public static void TogglePause(this Tween t) { t.m_Playing = !t.m_Playing; }
        public static void Kill(this Tween t, bool complete = false) { t.Kill(complete); }
        public static void Complete(this Tween t) { t.Kill(false); }
        public static void Complete(this Tween t, bool withCallbacks) { if (!t.m_Complete) t.Goto(t.m_Loops < 0 ? t.m_Duration : t.m_Duration * t.m_Loops, false); }
        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1) { t.Rewind(); if (!includeDelay) t.m_DelayElapsed = t.m_Delay; t.m_Playing = true; if (!t.m_Killed && !TweenManager.All.Contains(t)) TweenManager.Add(t); }
        public static void Rewind(this Tween t, bool includeDelay = true) { t.Rewind(); t.m_Playing = false; }
        public static void PlayForward(this Tween t) { t.m_Backwards = false; t.m_Playing = true; }
        public static void PlayBackwards(this Tween t) { t.m_Backwards = true; t.m_Playing = true; }
        public static void Flip(this Tween t) { t.m_Backwards = !t.m_Backwards; }
        public static void Goto(this Tween t, float to, bool andPlay = false) { t.Goto(to, false); t.m_Playing = andPlay; }
        public static bool IsActive(this Tween t) { return !t.m_Killed; }
        public static bool IsPlaying(this Tween t) { return t.m_Playing && !t.m_Killed; }
        public static bool IsComplete(this Tween t) { return t.m_Complete; }
        public static bool IsBackwards(this Tween t) { return t.m_Backwards; }
        public static bool IsInitialized(this Tween t) { return t.m_Started; }
        public static float Duration(this Tween t, bool includeLoops = true) { return includeLoops ? (t.m_Loops < 0 ? float.PositiveInfinity : t.m_Duration * t.m_Loops) : t.m_Duration; }
        public static float Elapsed(this Tween t, bool includeLoops = true) { return includeLoops ? t.m_Elapsed : t.m_Elapsed % Math.Max(1e-6f, t.m_Duration); }
        public static float ElapsedPercentage(this Tween t, bool includeLoops = true) { float d = t.Duration(includeLoops); return d > 0 && !float.IsInfinity(d) ? t.Elapsed(includeLoops) / d : 0; }
        public static int CompletedLoops(this Tween t) { return t.m_CompletedLoops; }
        public static float Delay(this Tween t) { return t.m_Delay; }
        public static int Loops(this Tween t) { return t.m_Loops; }
        public static YieldInstruction WaitForCompletion(this Tween t) { return new WaitWhileYield(() => !t.m_Complete && !t.m_Killed); }
        public static YieldInstruction WaitForKill(this Tween t) { return new WaitWhileYield(() => !t.m_Killed); }
    }
    // YieldInstruction form of a wait (Tween.WaitForCompletion returns one in DOTween); the coroutine runner polls it.
    public sealed class WaitWhileYield : AsyncOperation
    {
        readonly Func<bool> m_While;
        internal WaitWhileYield(Func<bool> w) { m_While = w; }
        public override bool isDone { get { return !m_While(); } }
    }

    public static class ShortcutExtensions
    {
        static T Tgt<T>(T t, object target) where T : Tween { t.m_Target = target; return t; }
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) { return Tgt(DOTween.To(() => target.position, x => target.position = x, endValue, duration), target); }
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) { return Tgt(DOTween.To(() => target.position.x, x => { var p = target.position; p.x = x; target.position = p; }, endValue, duration), target); }
        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) { return Tgt(DOTween.To(() => target.position.y, x => { var p = target.position; p.y = x; target.position = p; }, endValue, duration), target); }
        public static Tweener DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false) { return Tgt(DOTween.To(() => target.position.z, x => { var p = target.position; p.z = x; target.position = p; }, endValue, duration), target); }
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) { return Tgt(DOTween.To(() => target.localPosition, x => target.localPosition = x, endValue, duration), target); }
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) { return Tgt(DOTween.To(() => target.localPosition.x, x => { var p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration), target); }
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) { return Tgt(DOTween.To(() => target.localPosition.y, x => { var p = target.localPosition; p.y = x; target.localPosition = p; }, endValue, duration), target); }
        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false) { return Tgt(DOTween.To(() => target.localPosition.z, x => { var p = target.localPosition; p.z = x; target.localPosition = p; }, endValue, duration), target); }
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) { return Tgt(DOTween.To(() => target.localScale, x => target.localScale = x, endValue, duration), target); }
        public static Tweener DOScale(this Transform target, float endValue, float duration) { return DOScale(target, new Vector3(endValue, endValue, endValue), duration); }
        public static Tweener DOScaleX(this Transform target, float endValue, float duration) { return Tgt(DOTween.To(() => target.localScale.x, x => { var s = target.localScale; s.x = x; target.localScale = s; }, endValue, duration), target); }
        public static Tweener DOScaleY(this Transform target, float endValue, float duration) { return Tgt(DOTween.To(() => target.localScale.y, x => { var s = target.localScale; s.y = x; target.localScale = s; }, endValue, duration), target); }
        public static Tweener DOScaleZ(this Transform target, float endValue, float duration) { return Tgt(DOTween.To(() => target.localScale.z, x => { var s = target.localScale; s.z = x; target.localScale = s; }, endValue, duration), target); }
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) { return Tgt(DOTween.To(() => target.rotation, x => target.rotation = x, endValue, duration), target); }
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) { return Tgt(DOTween.To(() => target.localRotation, x => target.localRotation = x, endValue, duration), target); }
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
        public static int DOComplete(this Component target) { return DOTween.Kill(target, true); }
        public static int DOPause(this Component target) { return DOTween.Pause(target); }
        public static int DOPlay(this Component target) { return DOTween.Play(target); }
        public static int DORestart(this Component target, bool includeDelay = true) { return DOTween.Restart(target); }
        public static int DORewind(this Component target, bool includeDelay = true) { return DOTween.Rewind(target); }

        // UI (DOTween's ShortcutExtensions46 module)
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            string start = null;
            const string all = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            var tw = DOTween.To(() => 0f, p =>
            {
                if (start == null) start = target.text ?? "";
                int n = (int)Math.Round(endValue.Length * p);
                string rest;
                if (p >= 1) rest = "";
                else if (scrambleMode != ScrambleMode.None)
                {
                    string pool = scrambleMode == ScrambleMode.Custom && !string.IsNullOrEmpty(scrambleChars) ? scrambleChars : scrambleMode == ScrambleMode.Numerals ? "0123456789" : scrambleMode == ScrambleMode.Uppercase ? "ABCDEFGHIJKLMNOPQRSTUVWXYZ" : scrambleMode == ScrambleMode.Lowercase ? "abcdefghijklmnopqrstuvwxyz" : all;
                    var cs = new char[endValue.Length - n]; for (int i = 0; i < cs.Length; i++) cs[i] = pool[UnityEngine.Random.Range(0, pool.Length)]; rest = new string(cs);
                }
                else rest = start.Length > n ? start.Substring(n) : "";
                target.text = endValue.Substring(0, n) + rest;
            }, 1f, duration).SetEase(Ease.Linear);
            return Tgt(tw, target);
        }
        public static Tweener DOColor(this Graphic target, Color endValue, float duration) { return Tgt(DOTween.To(() => target.color, x => target.color = x, endValue, duration), target); }
        public static Tweener DOFade(this Graphic target, float endValue, float duration) { return Tgt(DOTween.ToAlpha(() => target.color, x => target.color = x, endValue, duration), target); }
        public static Tweener DOColor(this Image target, Color endValue, float duration) { return DOColor((Graphic)target, endValue, duration); }
        public static Tweener DOFade(this Image target, float endValue, float duration) { return DOFade((Graphic)target, endValue, duration); }
        public static Tweener DOColor(this Text target, Color endValue, float duration) { return DOColor((Graphic)target, endValue, duration); }
        public static Tweener DOFade(this Text target, float endValue, float duration) { return DOFade((Graphic)target, endValue, duration); }
        public static Tweener DOFillAmount(this Image target, float endValue, float duration) { return Tgt(DOTween.To(() => target.fillAmount, x => target.fillAmount = x, endValue, duration), target); }
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) { return Tgt(DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration), target); }
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) { return Tgt(DOTween.To(() => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration), target); }
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false) { return Tgt(DOTween.To(() => target.anchoredPosition.x, x => { var p = target.anchoredPosition; p.x = x; target.anchoredPosition = p; }, endValue, duration), target); }
        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false) { return Tgt(DOTween.To(() => target.anchoredPosition.y, x => { var p = target.anchoredPosition; p.y = x; target.anchoredPosition = p; }, endValue, duration), target); }
    }
}
