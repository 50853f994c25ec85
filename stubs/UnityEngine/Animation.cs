// Stand-in for Unity's Animator, Animation, AnimationCurve, ParticleSystem, AudioSource and friends:
// they keep their state (playing, time, parameters) as frames pass and draw or sound nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend, Additive }
    public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public class Motion : Object { }
    public class AnimationClip : Motion
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        public bool isLooping { get { return wrapMode == WrapMode.Loop; } }
        public Bounds localBounds { get; set; }
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { }
        public void ClearCurves() { }
        public void SampleAnimation(GameObject go, float time) { }
    }
    public class RuntimeAnimatorController : Object { public AnimationClip[] animationClips { get { return new AnimationClip[0]; } } }

    public struct AnimatorStateInfo
    {
        internal int m_Short, m_Full, m_Tag; internal float m_Time, m_Length, m_Speed; internal bool m_Loop;
        public bool IsName(string name) { int h = Animator.StringToHash(name); return h == m_Short || h == m_Full; }
        public bool IsTag(string tag) { return Animator.StringToHash(tag) == m_Tag; }
        public int fullPathHash { get { return m_Full; } }
        public int nameHash { get { return m_Full; } }
        public int shortNameHash { get { return m_Short; } }
        public int tagHash { get { return m_Tag; } }
        public float normalizedTime { get { return m_Length > 0 ? m_Time / m_Length : 0; } }
        public float length { get { return m_Length; } }
        public float speed { get { return m_Speed; } }
        public float speedMultiplier { get { return 1f; } }
        public bool loop { get { return m_Loop; } }
    }
    public struct AnimatorTransitionInfo { public float normalizedTime { get { return 0; } } public bool IsName(string name) { return false; } }

    // No state graph: Play/CrossFade set the current state (nominal length 1 s, time runs with speed);
    // parameters and triggers are kept as set.
    public class Animator : Behaviour, Engine.ITicker
    {
        readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();
        readonly Dictionary<int, int> m_Ints = new Dictionary<int, int>();
        readonly Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
        readonly HashSet<int> m_Triggers = new HashSet<int>();
        readonly Dictionary<int, float> m_LayerWeights = new Dictionary<int, float>();
        int m_State, m_FullState;
        float m_StateTime;
        public float speed { get; set; } = 1f;
        public float playbackTime { get; set; }
        public bool applyRootMotion { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool isInitialized { get { return true; } }
        public bool hasBoundPlayables { get { return runtimeAnimatorController != null; } }
        public int layerCount { get { return 1; } }
        public bool fireEvents { get; set; } = true;
        public bool keepAnimatorControllerStateOnDisable { get; set; }
        public bool logWarnings { get; set; }
        public bool stabilizeFeet { get; set; }
        public Vector3 deltaPosition { get { return Vector3.zero; } }
        public Quaternion deltaRotation { get { return Quaternion.identity; } }
        public Vector3 rootPosition { get { return transform.position; } set { } }
        public Quaternion rootRotation { get { return transform.rotation; } set { } }
        public int parameterCount { get { return 0; } }

        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (char ch in name ?? "") { crc ^= ch; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1; }
            return (int)~crc;
        }
        public void SetFloat(string name, float value) { m_Floats[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { m_Floats[id] = value; }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
        public void SetFloat(int id, float value, float dampTime, float deltaTime) { SetFloat(id, value); }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { float v; return m_Floats.TryGetValue(id, out v) ? v : 0f; }
        public void SetInteger(string name, int value) { m_Ints[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { m_Ints[id] = value; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { int v; return m_Ints.TryGetValue(id, out v) ? v : 0; }
        public void SetBool(string name, bool value) { m_Bools[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { m_Bools[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { bool v; return m_Bools.TryGetValue(id, out v) && v; }
        public void SetTrigger(string name) { m_Triggers.Add(StringToHash(name)); }
        public void SetTrigger(int id) { m_Triggers.Add(id); }
        public void ResetTrigger(string name) { m_Triggers.Remove(StringToHash(name)); }
        public void ResetTrigger(int id) { m_Triggers.Remove(id); }
        /// <summary>Stand-in only: whether a trigger is set and not yet reset.</summary>
        public bool IsTriggerSet(string name) { return m_Triggers.Contains(StringToHash(name)); }
        public bool IsParameterControlledByCurve(string name) { return false; }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            int dot = stateName.LastIndexOf('.');
            SetState(StringToHash(dot >= 0 ? stateName.Substring(dot + 1) : stateName), StringToHash(dot >= 0 ? stateName : "Base Layer." + stateName), normalizedTime);
        }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { SetState(stateNameHash, stateNameHash, normalizedTime); }
        void SetState(int shortHash, int fullHash, float normalizedTime)
        {
            m_State = shortHash; m_FullState = fullHash;
            m_StateTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
        }
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName, -1, 0f); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer, 0f); }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }
        public void CrossFade(int stateNameHash, float transitionDuration) { Play(stateNameHash, -1, 0f); }
        public void CrossFade(int stateNameHash, float transitionDuration, int layer) { Play(stateNameHash, layer, 0f); }
        public void CrossFade(int stateNameHash, float transitionDuration, int layer, float normalizedTime) { Play(stateNameHash, layer, normalizedTime); }
        public void CrossFadeInFixedTime(string stateName, float transitionDuration) { Play(stateName, -1, 0f); }
        public void CrossFadeInFixedTime(string stateName, float transitionDuration, int layer) { Play(stateName, layer, 0f); }
        public void CrossFadeInFixedTime(int stateNameHash, float transitionDuration) { Play(stateNameHash, -1, 0f); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { m_Short = m_State, m_Full = m_FullState, m_Time = m_StateTime, m_Length = 1f, m_Speed = speed };
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex) { return new AnimatorTransitionInfo(); }
        public bool IsInTransition(int layerIndex) { return false; }
        public bool HasState(int layerIndex, int stateID) { return true; }
        public float GetLayerWeight(int layerIndex) { float w; return m_LayerWeights.TryGetValue(layerIndex, out w) ? w : (layerIndex == 0 ? 1f : 0f); }
        public void SetLayerWeight(int layerIndex, float weight) { m_LayerWeights[layerIndex] = weight; }
        public string GetLayerName(int layerIndex) { return layerIndex == 0 ? "Base Layer" : ""; }
        public int GetLayerIndex(string layerName) { return layerName == "Base Layer" ? 0 : -1; }
        public void Rebind() { m_StateTime = 0; }
        public void Update(float deltaTime) { m_StateTime += deltaTime * speed; }
        public void StartPlayback() { }
        public void StopPlayback() { }
        public void StartRecording(int frameCount) { }
        public void StopRecording() { }
        void Engine.ITicker.EngineTick(float dt) { if (enabled) m_StateTime += (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : dt) * speed; }
    }

    public sealed class AnimationState
    {
        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public bool enabled { get; set; }
        public float weight { get; set; } = 1f;
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float length { get { return clip != null ? clip.length : 1f; } }
        public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
        public float normalizedSpeed { get { return length > 0 ? speed / length : 0; } set { speed = value * length; } }
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public void AddMixingTransform(Transform mix) { }
        public void AddMixingTransform(Transform mix, bool recursive) { }
        public void RemoveMixingTransform(Transform mix) { }
    }

    // Legacy animation: states are created on demand (clip by name when one was added); a state plays for its clip's length.
    public sealed class Animation : Behaviour, IEnumerable, Engine.ITicker
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public AnimationCullingType cullingType { get; set; }
        public Bounds localBounds { get; set; }
        AnimationState State(string name)
        {
            AnimationState s;
            if (!m_States.TryGetValue(name, out s))
                m_States[name] = s = new AnimationState { name = name, clip = clip != null && clip.name == name ? clip : null, wrapMode = wrapMode };
            return s;
        }
        public AnimationState this[string name] { get { return State(name); } }
        public bool isPlaying { get { foreach (var s in m_States.Values) if (s.enabled) return true; return false; } }
        public bool IsPlaying(string name) { AnimationState s; return m_States.TryGetValue(name, out s) && s.enabled; }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            foreach (var o in m_States.Values) o.enabled = false;
            var s = State(animation); s.enabled = true; s.time = 0; return true;
        }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation); }
        public void Blend(string animation) { State(animation).enabled = true; }
        public void Blend(string animation, float targetWeight) { State(animation).enabled = true; }
        public void Blend(string animation, float targetWeight, float fadeLength) { State(animation).enabled = true; }
        public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }
        public AnimationState PlayQueued(string animation, QueueMode queue) { if (queue == QueueMode.PlayNow || !isPlaying) Play(animation); return State(animation); }
        public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }
        public void Stop() { foreach (var s in m_States.Values) { s.enabled = false; s.time = 0; } }
        public void Stop(string name) { AnimationState s; if (m_States.TryGetValue(name, out s)) { s.enabled = false; s.time = 0; } }
        public void Rewind() { foreach (var s in m_States.Values) s.time = 0; }
        public void Rewind(string name) { State(name).time = 0; }
        public void Sample() { }
        public void AddClip(AnimationClip clip, string newName) { var s = State(newName); s.clip = clip; }
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName); }
        public void RemoveClip(AnimationClip clip) { foreach (var k in new List<string>(m_States.Keys)) if (m_States[k].clip == clip) m_States.Remove(k); }
        public void RemoveClip(string clipName) { m_States.Remove(clipName); }
        public int GetClipCount() { return m_States.Count; }
        public AnimationClip GetClip(string name) { AnimationState s; return m_States.TryGetValue(name, out s) ? s.clip : null; }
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
        public int tangentMode { get; set; }
        public Keyframe(float time, float value) : this() { this.time = time; this.value = value; }
        public Keyframe(float time, float value, float inTangent, float outTangent) : this() { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> m_Keys = new List<Keyframe>();
        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { m_Keys = new List<Keyframe>(keys); Sort(); }
        public Keyframe[] keys { get { return m_Keys.ToArray(); } set { m_Keys = new List<Keyframe>(value); Sort(); } }
        public int length { get { return m_Keys.Count; } }
        public Keyframe this[int index] { get { return m_Keys[index]; } }
        public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;
        public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;
        void Sort() { m_Keys.Sort((a, b) => a.time.CompareTo(b.time)); }
        public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
        public int AddKey(Keyframe key) { m_Keys.Add(key); Sort(); return m_Keys.IndexOf(key); }
        public int MoveKey(int index, Keyframe key) { m_Keys[index] = key; Sort(); return m_Keys.IndexOf(key); }
        public void RemoveKey(int index) { m_Keys.RemoveAt(index); }
        public void SmoothTangents(int index, float weight) { }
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
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0, 0), new Keyframe(timeEnd, valueEnd, 0, 0));
        }
        public static AnimationCurve Constant(float timeStart, float timeEnd, float value)
        {
            return new AnimationCurve(new Keyframe(timeStart, value, 0, 0), new Keyframe(timeEnd, value, 0, 0));
        }
    }

    [Serializable]

    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }
    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }

    // Plays for duration (+ lifetime) unless looping; emits nothing visible.
    public sealed class ParticleSystem : Component, Engine.ITicker
    {
        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode { get; set; }
            public float constant { get; set; }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public float curveMultiplier { get; set; }
            public AnimationCurve curve { get; set; }
            public MinMaxCurve(float constant) : this() { this.constant = constant; constantMax = constant; }
            public MinMaxCurve(float min, float max) : this() { mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = max; constant = max; }
            public float Evaluate(float time) { return mode == ParticleSystemCurveMode.Curve && curve != null ? curve.Evaluate(time) * curveMultiplier : constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }
        public struct MinMaxGradient
        {
            public Color color { get; set; }
            public Color colorMin { get; set; }
            public Color colorMax { get; set; }
            public MinMaxGradient(Color color) : this() { this.color = color; colorMax = color; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }
        public struct MainModule
        {
            internal ParticleSystem ps;
            public float duration { get { return ps.m_Duration; } set { ps.m_Duration = value; } }
            public bool loop { get { return ps.m_Loop; } set { ps.m_Loop = value; } }
            public bool playOnAwake { get { return ps.playOnAwake; } set { ps.playOnAwake = value; } }
            public MinMaxCurve startDelay { get { return ps.m_StartDelay; } set { ps.m_StartDelay = value.constant; } }
            public MinMaxCurve startLifetime { get { return ps.m_StartLifetime; } set { ps.m_StartLifetime = value.constant; } }
            public float startLifetimeMultiplier { get { return ps.m_StartLifetime; } set { ps.m_StartLifetime = value; } }
            public MinMaxCurve startSpeed { get { return ps.startSpeed; } set { ps.startSpeed = value.constant; } }
            public float startSpeedMultiplier { get { return ps.startSpeed; } set { ps.startSpeed = value; } }
            public MinMaxCurve startSize { get { return ps.startSize; } set { ps.startSize = value.constant; } }
            public float startSizeMultiplier { get { return ps.startSize; } set { ps.startSize = value; } }
            public MinMaxCurve startRotation { get { return ps.startRotation; } set { ps.startRotation = value.constant; } }
            public MinMaxGradient startColor { get { return ps.startColor; } set { ps.startColor = value.color; } }
            public float simulationSpeed { get { return ps.playbackSpeed; } set { ps.playbackSpeed = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return ps.simulationSpace; } set { ps.simulationSpace = value; } }
            public ParticleSystemScalingMode scalingMode { get; set; }
            public int maxParticles { get { return ps.maxParticles; } set { ps.maxParticles = value; } }
            public MinMaxCurve gravityModifier { get { return ps.gravityModifier; } set { ps.gravityModifier = value.constant; } }
        }
        public struct EmissionModule
        {
            internal ParticleSystem ps;
            public bool enabled { get { return ps.enableEmission; } set { ps.enableEmission = value; } }
            public MinMaxCurve rateOverTime { get { return ps.emissionRate; } set { ps.emissionRate = value.constant; } }
            public MinMaxCurve rate { get { return ps.emissionRate; } set { ps.emissionRate = value.constant; } }
            public float rateOverTimeMultiplier { get { return ps.emissionRate; } set { ps.emissionRate = value; } }
        }
        public struct ShapeModule
        {
            internal ParticleSystem ps;
            public bool enabled { get; set; }
            public float radius { get; set; }
            public float angle { get; set; }
        }
        public struct Particle
        {
            public Vector3 position { get; set; } public Vector3 velocity { get; set; } public float remainingLifetime { get; set; } public float startLifetime { get; set; }
            public float startSize { get; set; } public Color32 startColor { get; set; } public float rotation { get; set; }
        }

        float m_Duration = 5f, m_StartLifetime = 5f, m_StartDelay, m_Time;
        bool m_Loop = true, m_Playing, m_Paused, m_Emitting;
        int m_Count;
        public bool playOnAwake = true;
        public float duration { get { return m_Duration; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public float startLifetime { get { return m_StartLifetime; } set { m_StartLifetime = value; } }
        public float startDelay { get { return m_StartDelay; } set { m_StartDelay = value; } }
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float startRotation { get; set; }
        public Color startColor { get; set; } = Color.white;
        public float emissionRate { get; set; } = 10f;
        public bool enableEmission { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public float gravityModifier { get; set; }
        public int maxParticles { get; set; } = 1000;
        public uint randomSeed { get; set; }
        public ParticleSystemSimulationSpace simulationSpace { get; set; }
        public MainModule main { get { return new MainModule { ps = this }; } }
        public EmissionModule emission { get { return new EmissionModule { ps = this }; } }
        public ShapeModule shape { get { return new ShapeModule { ps = this }; } }
        public bool isPlaying { get { return m_Playing && !m_Paused; } }
        public bool isPaused { get { return m_Paused; } }
        public bool isStopped { get { return !m_Playing && !m_Paused; } }
        public bool isEmitting { get { return m_Emitting; } }
        public int particleCount { get { return m_Count; } }
        public float time { get { return m_Time; } set { m_Time = value; } }

        IEnumerable<ParticleSystem> Family(bool withChildren)
        {
            yield return this;
            if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) yield return p;
        }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (var p in Family(withChildren)) { if (!p.m_Paused) p.m_Time = 0; p.m_Playing = true; p.m_Paused = false; p.m_Emitting = true; } }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { foreach (var p in Family(withChildren)) { p.m_Playing = false; p.m_Paused = false; p.m_Emitting = false; p.m_Count = 0; } }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (var p in Family(withChildren)) if (p.m_Playing) p.m_Paused = true; }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { foreach (var p in Family(withChildren)) p.m_Count = 0; }
        public void Simulate(float t) { Simulate(t, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }
        public void Simulate(float t, bool withChildren, bool restart) { foreach (var p in Family(withChildren)) { p.m_Time = restart ? t : p.m_Time + t; p.m_Paused = true; } }
        public void Emit(int count) { m_Count = Math.Min(maxParticles, m_Count + count); }
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren) { foreach (var p in Family(withChildren)) if (p.m_Playing || p.m_Count > 0) return true; return false; }
        public int GetParticles(Particle[] particles) { return 0; }
        public void SetParticles(Particle[] particles, int size) { m_Count = size; }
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
        public bool enabled { get; set; } = true;
        public float minSize { get; set; } = 0.1f; public float maxSize { get; set; } = 0.1f;
        public float minEnergy { get; set; } = 3; public float maxEnergy { get; set; } = 3;
        public float minEmission { get; set; } = 50; public float maxEmission { get; set; } = 50;
        public float emitterVelocityScale { get; set; }
        public Vector3 worldVelocity { get; set; } public Vector3 localVelocity { get; set; } public Vector3 rndVelocity { get; set; }
        public bool useWorldSpace { get; set; }
        public int particleCount { get { return 0; } }
        public void Emit() { } public void Emit(int count) { } public void ClearParticles() { } public void Simulate(float deltaTime) { }
    }
    public sealed class EllipsoidParticleEmitter : ParticleEmitter { public Vector3 ellipsoid { get; set; } = Vector3.one; public float minEmitterRange { get; set; } }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }
    public enum AudioVelocityUpdateMode { Auto, Fixed, Dynamic }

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
        public bool mute { get; set; }
        public int priority { get; set; } = 128;
        public float spatialBlend { get; set; }
        public float panStereo { get; set; }
        public float minDistance { get; set; } = 1;
        public float maxDistance { get; set; } = 500;
        public float dopplerLevel { get; set; } = 1;
        public float spread { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }
        public bool bypassEffects { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool isPlaying { get { return m_Playing && !m_Paused; } }
        public float time { get { return m_Time; } set { m_Time = value; } }
        public int timeSamples { get { return clip == null ? 0 : (int)(m_Time * clip.frequency); } set { } }
        /// <summary>Stand-in only: the clips given to PlayOneShot, in order (the host/tests may read and clear it).</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();
        public void Play() { if (clip == null) return; m_Playing = true; m_Paused = false; m_Time = 0; m_Delay = 0; }
        public void Play(ulong delay) { Play(); m_Delay = delay / 44100f; }
        public void PlayDelayed(float delay) { Play(); m_Delay = delay; }
        public void PlayScheduled(double time) { Play(); }
        public void PlayOneShot(AudioClip clip) { if (clip != null) oneShots.Add(clip); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { PlayOneShot(clip); }
        public void Stop() { m_Playing = false; m_Paused = false; m_Time = 0; }
        public void Pause() { if (m_Playing) m_Paused = true; }
        public void UnPause() { m_Paused = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
        public void GetOutputData(float[] samples, int channel) { }
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) { }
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
    public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }
    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
        public static void GetOutputData(float[] samples, int channel) { }
    }
}
