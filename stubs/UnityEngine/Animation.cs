// Stand-in for Unity's Animator, Animation, AnimationCurve, ParticleSystem, AudioSource and friends:
// they keep their state (playing, time, parameters) as frames pass and draw or sound nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0 }
    public enum AnimatorUpdateMode { Normal, UnscaledTime = 2 }

    public class Motion : Object { }
    public class AnimationClip : Motion
    {
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
    }

    public struct AnimatorStateInfo
    {
        internal int m_Short, m_Full; internal float m_Time, m_Length, m_Speed;
        public bool IsName(string name) { int h = Animator.StringToHash(name); return h == m_Short || h == m_Full; }
    }

    // No state graph: the current state (nominal length 1 s) runs with speed;
    // parameters and triggers are kept as set.
    public class Animator : Behaviour, Engine.ITicker
    {
        readonly Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
        readonly HashSet<int> m_Triggers = new HashSet<int>();
        int m_State, m_FullState;
        float m_StateTime;
        public float speed { get; set; } = 1f;
        public float playbackTime { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }

        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (char ch in name ?? "") { crc ^= ch; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1; }
            return (int)~crc;
        }
        public void SetBool(int id, bool value) { m_Bools[id] = value; }
        public void SetTrigger(int id) { m_Triggers.Add(id); }

        /// <summary>
        /// The layer index is ignored and the reported length is always 1 s, whereas Unity answers
        /// for the given layer with the playing clip's own length.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { m_Short = m_State, m_Full = m_FullState, m_Time = m_StateTime, m_Length = 1f, m_Speed = speed };
        }
        void Engine.ITicker.EngineTick(float dt) { if (enabled) m_StateTime += (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : dt) * speed; }
    }

    public sealed class AnimationState
    {
        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public bool enabled { get; set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float length { get { return clip != null ? clip.length : 1f; } }
        public WrapMode wrapMode { get; set; }
    }

    // Legacy animation: states are created on demand (clip by name when one was added); a state plays for its clip's length.
    public sealed class Animation : Behaviour, IEnumerable, Engine.ITicker
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode { get; set; }
        AnimationState State(string name)
        {
            AnimationState s;
            if (!m_States.TryGetValue(name, out s))
                m_States[name] = s = new AnimationState { name = name, clip = clip != null && clip.name == name ? clip : null, wrapMode = wrapMode };
            return s;
        }
        /// <summary>
        /// An unknown name creates and keeps a new state here, whereas Unity's indexer returns null
        /// for a name with no clip.
        /// </summary>
        public AnimationState this[string name] { get { return State(name); } }
        public bool IsPlaying(string name) { AnimationState s; return m_States.TryGetValue(name, out s) && s.enabled; }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        /// <summary>
        /// The mode is ignored, and true comes back even when no clip has that name, where Unity's
        /// Animation.Play returns false.
        /// </summary>
        public bool Play(string animation, PlayMode mode)
        {
            foreach (var o in m_States.Values) o.enabled = false;
            var s = State(animation); s.enabled = true; s.time = 0; return true;
        }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States.Values).GetEnumerator(); }
        internal override void OnEngineEnable() { if (playAutomatically && clip != null) Play(); }
        void Engine.ITicker.EngineTick(float dt)
        {
            foreach (var s in m_States.Values)
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                var wm = s.wrapMode == WrapMode.Default ? (s.clip != null && s.clip.wrapMode != WrapMode.Default ? s.clip.wrapMode : wrapMode) : s.wrapMode;
                if (s.time >= s.length && (wm == WrapMode.Default || wm == WrapMode.Once)) { s.enabled = false; s.time = 0; }
            }
        }
    }

    public struct Keyframe
    {
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public Keyframe(float time, float value, float inTangent, float outTangent) : this() { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> m_Keys = new List<Keyframe>();
        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { m_Keys = new List<Keyframe>(keys); Sort(); }
        public int length { get { return m_Keys.Count; } }
        public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;
        public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;
        void Sort() { m_Keys.Sort((a, b) => a.time.CompareTo(b.time)); }
        public float Evaluate(float time)
        {
            int n = m_Keys.Count;
            if (n == 0) return 0;
            if (n == 1) return m_Keys[0].value;
            float t0 = m_Keys[0].time, t1 = m_Keys[n - 1].time, span = t1 - t0;
            if (span > 0 && (time < t0 || time > t1))
            {
                var wm = time < t0 ? preWrapMode : postWrapMode;
                if (wm == WrapMode.Loop) time = t0 + Mathf.Repeat(time - t0, span);
                else if (wm == WrapMode.PingPong) time = t0 + Mathf.PingPong(time - t0, span);
            }
            if (time <= t0) return m_Keys[0].value;
            if (time >= t1) return m_Keys[n - 1].value;
            int i = 1; while (m_Keys[i].time < time) i++;
            Keyframe a = m_Keys[i - 1], b = m_Keys[i];
            float dt = b.time - a.time; if (dt <= 0) return b.value;
            float s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
            if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
            return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * dt * b.inTangent;
        }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float t = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0, t), new Keyframe(timeEnd, valueEnd, t, 0));
        }
    }

    public enum ParticleSystemStopBehavior { StopEmitting = 1 }

    // Plays for duration (+ lifetime) unless looping; emits nothing visible.
    public sealed class ParticleSystem : Component, Engine.ITicker
    {
        float m_Duration = 5f, m_StartLifetime = 5f, m_StartDelay, m_Time;
        bool m_Loop = true, m_Playing, m_Paused, m_Emitting;
        int m_Count;
        public bool playOnAwake = true;
        public float startLifetime { get { return m_StartLifetime; } set { m_StartLifetime = value; } }
        public float emissionRate { get; set; } = 10f;
        public bool enableEmission { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public int maxParticles { get; set; } = 1000;

        IEnumerable<ParticleSystem> Family(bool withChildren)
        {
            yield return this;
            if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) yield return p;
        }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (var p in Family(withChildren)) { if (!p.m_Paused) p.m_Time = 0; p.m_Playing = true; p.m_Paused = false; p.m_Emitting = true; } }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        /// <summary>
        /// The stop behaviour is ignored and the particle count drops to zero at once, whereas
        /// Unity's StopEmitting lets live particles finish their lifetime.
        /// </summary>
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { foreach (var p in Family(withChildren)) { p.m_Playing = false; p.m_Paused = false; p.m_Emitting = false; p.m_Count = 0; } }
        internal override void OnEngineEnable() { if (playOnAwake) { m_Time = 0; m_Playing = true; m_Emitting = true; } }
        internal override void OnEngineDisable() { m_Playing = false; m_Emitting = false; m_Count = 0; }
        void Engine.ITicker.EngineTick(float dt)
        {
            if (!m_Playing || m_Paused) return;
            m_Time += dt * playbackSpeed;
            if (m_Emitting && enableEmission) m_Count = Math.Min(maxParticles, Math.Max(m_Count, (int)(emissionRate * Math.Min(m_Time, m_StartLifetime))));
            if (!m_Loop && m_Time >= m_StartDelay + m_Duration) { m_Emitting = false; if (m_Time >= m_StartDelay + m_Duration + m_StartLifetime) { m_Playing = false; m_Count = 0; } }
        }
    }

    // Legacy particles (removed in later Unity versions).
    public class ParticleEmitter : Component
    {
        public bool emit { get; set; } = true;
    }
    public sealed class EllipsoidParticleEmitter : ParticleEmitter { }

    // Plays for its clip's length (placeholder clips are 0 s long), or until stopped when looping.
    public sealed class AudioSource : Behaviour, Engine.ITicker
    {
        bool m_Playing, m_Paused;
        float m_Time, m_Delay;
        public AudioClip clip;
        public bool playOnAwake = true;
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get { return m_Playing && !m_Paused; } }
        public void Play() { if (clip == null) return; m_Playing = true; m_Paused = false; m_Time = 0; m_Delay = 0; }
        public void Stop() { m_Playing = false; m_Paused = false; m_Time = 0; }
        public void Pause() { if (m_Playing) m_Paused = true; }
        public void UnPause() { m_Paused = false; }
        internal override void OnEngineEnable() { if (playOnAwake && clip != null) Play(); }
        internal override void OnEngineDisable() { m_Playing = false; m_Paused = false; }
        void Engine.ITicker.EngineTick(float dt)
        {
            if (!m_Playing || m_Paused) return;
            if (m_Delay > 0) { m_Delay -= dt; return; }
            m_Time += dt * Math.Abs(pitch);
            float len = clip == null ? 0 : clip.length;
            if (m_Time >= len) { if (loop && len > 0) m_Time %= len; else if (!loop) { m_Playing = false; m_Time = 0; } }
        }
    }
    public sealed class AudioListener : Behaviour { }
}
