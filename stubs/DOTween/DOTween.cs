// Stand-in for DOTween (DG.Tweening): tweens run with the stand-in's frames (after Update, scaled time),
// ease as DOTween does, honour delay/loops, and call OnStart/OnUpdate/OnStepComplete/OnComplete/OnKill.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    namespace Core { public delegate T DOGetter<out T>(); public delegate void DOSetter<in T>(T pNewValue); }

    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic,
        InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce, INTERNAL_Zero = 36
    }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum ScrambleMode { None, All, Uppercase, Lowercase, Numerals, Custom }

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
        internal TweenCallback m_OnStart, m_OnUpdate, m_OnStepComplete, m_OnComplete, m_OnKill;
        public float timeScale = 1f;

        internal abstract void Begin();                 // capture start values
        internal abstract void Apply(float eased, int loop);   // write the value for eased progress in loop number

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
    }

    public class Tweener : Tween
    {
        internal Action m_Begin;
        internal Action<float, int> m_Apply;
        internal override void Begin() { if (m_Begin != null) m_Begin(); }
        internal override void Apply(float eased, int loop) { if (m_Apply != null) m_Apply(eased, loop); }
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
        public static Tweener To(Core.DOGetter<Vector3> getter, Core.DOSetter<Vector3> setter, Vector3 endValue, float duration) { return Make(getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b); }

        static IEnumerable<Tween> Matching(object targetOrId) { foreach (var t in TweenManager.All.ToArray()) if (Equals(t.m_Target, targetOrId) || Equals(t.m_Id, targetOrId)) yield return t; }
        public static int Kill(object targetOrId, bool complete = false) { int n = 0; foreach (var t in Matching(targetOrId)) { t.Kill(complete); n++; } return n; }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.m_Ease = ease; t.m_Curve = null; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.m_OnComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        static T Tgt<T>(T t, object target) where T : Tween { t.m_Target = target; return t; }
        /// <summary>
        /// This stub ignores the snapping argument, here and in DOLocalMove, while DOTween rounds
        /// the tweened values to whole numbers when snapping is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) { return Tgt(DOTween.To(() => target.position, x => target.position = x, endValue, duration), target); }
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) { return Tgt(DOTween.To(() => target.localPosition, x => target.localPosition = x, endValue, duration), target); }
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) { return Tgt(DOTween.To(() => target.localScale, x => target.localScale = x, endValue, duration), target); }
        public static Tweener DOScale(this Transform target, float endValue, float duration) { return DOScale(target, new Vector3(endValue, endValue, endValue), duration); }
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }

        // UI (DOTween's ShortcutExtensions46 module)
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            string start = null;
            const string all = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            // richTextEnabled is ignored here, so rich-text tags are revealed character by
            // character like plain text, while DOTween with it true keeps tags whole as the text
            // grows.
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
    }
}
