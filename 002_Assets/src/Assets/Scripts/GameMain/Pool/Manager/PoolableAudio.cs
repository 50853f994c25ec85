/*
 * Wraps one AudioSource that plays a clip chosen by audio ID. It returns itself to
 * AudioController's pool when a non-looping clip has run its full length or when Stop is called,
 * unless RootMe has pinned it under the controller. Update drives both the end-of-clip timer and a
 * one-second volume fade. isPlaying and isPaused gate Play, Pause and Stop, and isInPool stops the
 * object from being pooled twice until it is enabled again.
 */
using System;
using UnityEngine;

namespace lanrivio
{
    /// <summary>
    /// 可回收的音频：一个AudioSource播放一个音频ID，播放结束(或Stop)后回到AudioController的池子；
    /// RootMe之后常驻根节点，不再回收
    /// </summary>
    public class PoolableAudio : MonoBehaviour, PoolableAudioRemote
    {
        public enum PoolableAudioTypeEnum
        {
            PoolableAudioTypeSingleEffect,
            PoolableAudioTypeMultiEffect,
            PoolableAudioTypeMusic,
        }

        private const float FadeTime = 1f;

        private static PoolableAudio uselessOne;

        /// <summary>
        /// 音效关闭时代替真实音频返回，调用任何方法都不发声
        /// </summary>
        public static PoolableAudio UselessOne
        {
            get
            {
                if (uselessOne == null)
                {
                    GameObject go = new GameObject("UselessPoolableAudio");
                    DontDestroyOnLoad(go);
                    uselessOne = go.AddComponent<PoolableAudio>();
                    uselessOne.isRoot = true;
                }
                return uselessOne;
            }
        }

        internal static bool IsPoolableAudioValid(PoolableAudioRemote paudio)
        {
            PoolableAudio audio = paudio as PoolableAudio;
            return audio != null && audio != uselessOne;
        }

        public int audioID;

        /// <summary>
        /// 一次播放完整结束时调用
        /// </summary>
        public Action CompletePlayDelegate;

        private PoolableAudioTypeEnum audioType;
        private AudioSource source;
        /// <summary>
        /// The target volume: fades move source.volume between 0 and this value, and Stop restores
        /// it.
        /// </summary>
        private float volume = 1f;
        private bool isRoot = false;
        private bool isInPool = false;
        private bool isPlaying = false;
        private bool isPaused = false;
        /// <summary>
        /// Seconds played since Play; Update skips counting while paused, so a pause does not
        /// shorten the clip.
        /// </summary>
        private float playTime = 0f;
        /// <summary>
        /// 1 means fading in, -1 fading out, and 0 no fade.
        /// </summary>
        private int fadeDirection = 0;
        private float fadeVolume = 0f;

        void Awake()
        {
            source = GetComponent<AudioSource>();
        }

        void OnEnable()
        {
            // Re-enabling marks the object as out of the pool, so AddMeToPool works again after
            // its next use.
            isInPool = false;
        }

        public void SetID(int id, PoolableAudioTypeEnum a)
        {
            audioType = a;
            AudioClip clip;
            // A clip cached in AudioController is used first; otherwise the
            // AudioSet.DirectLoadList row gives the path to load. If neither finds a clip,
            // AddAudioSource only records the ID and the previous clip stays on the source.
            if (!AudioController.Instance.audioClipsBase.TryGetValue(id, out clip))
            {
                DKPro.DKAudioSource config = null;
                if (MyXMLUtil.GetModelByID<DKPro.DKAudioSource>(id, AudioSet.DirectLoadList, ref config))
                {
                    clip = AudioController.LoadAudioClip(config.id, config.path);
                }
            }
            AddAudioSource(id, clip);
            // Music loops, so Update never ends it; only Stop or a finished fade-out returns it to
            // the pool.
            if (a == PoolableAudioTypeEnum.PoolableAudioTypeMusic)
            {
                SetLoopPlay();
            }
        }

        public bool AddAudioSource(int audioID, AudioClip clip)
        {
            this.audioID = audioID;
            if (clip == null)
            {
                return false;
            }
            // Adds an AudioSource when the object has none, so any pooled object can take a clip.
            if (source == null)
            {
                source = GetComponent<AudioSource>();
                if (source == null)
                {
                    source = gameObject.AddComponent<AudioSource>();
                }
            }
            source.clip = clip;
            source.volume = volume;
            return true;
        }

        public void AddMeToPool()
        {
            if (isInPool || AudioController.Instance == null)
            {
                return;
            }
            isInPool = true;
            if (source != null)
            {
                // Sets loop from the type, which clears a loop that SetLoopPlay may have put on an
                // effect.
                source.loop = audioType == PoolableAudioTypeEnum.PoolableAudioTypeMusic;
            }
            AudioController.Instance.Addpooling(this);
        }

        /// <summary>
        /// 正在播放时再调用不会重头播放；暂停中则继续播放
        /// </summary>
        public void Play()
        {
            if (source == null)
            {
                return;
            }
            if (isPaused)
            {
                UnPause();
                return;
            }
            if (isPlaying)
            {
                return;
            }
            isPlaying = true;
            // playTime restarts at 0, so the end-of-clip check counts from this Play.
            playTime = 0f;
            source.Play();
        }

        public void SetVolume(float volume)
        {
            this.volume = volume;
            if (source != null)
            {
                source.volume = volume;
            }
        }

        public void SetLoopPlay()
        {
            if (source != null)
            {
                source.loop = true;
            }
        }

        public void Pause()
        {
            if (source != null && isPlaying && !isPaused)
            {
                isPaused = true;
                source.Pause();
            }
        }

        public void UnPause()
        {
            if (source != null && isPaused)
            {
                isPaused = false;
                source.UnPause();
            }
        }

        public void Stop()
        {
            if (source != null)
            {
                source.Stop();
                // Puts back the set volume, undoing any partial fade level.
                source.volume = volume;
            }
            isPlaying = false;
            isPaused = false;
            fadeDirection = 0;
            if (IsNotRoot())
            {
                AddMeToPool();
            }
        }

        public void FadeIn()
        {
            if (source != null && !isPlaying)
            {
                // The fade starts silent, and each Update adds volume/FadeTime per second: at
                // volume 0.8 and 60 fps each frame adds about 0.0133, reaching 0.8 after one
                // second.
                fadeVolume = 0f;
                source.volume = 0f;
                Play();
                fadeDirection = 1;
            }
        }

        public void FadeOut()
        {
            if (source != null && isPlaying)
            {
                // If a fade-in is still running, the fade-out starts from its current level
                // instead of jumping to full volume.
                if (fadeDirection == 0)
                {
                    fadeVolume = volume;
                }
                fadeDirection = -1;
            }
        }

        public void RootMe()
        {
            isRoot = true;
            if (AudioController.Instance != null)
            {
                transform.SetParent(AudioController.Instance.transform);
            }
        }

        public bool IsNotRoot()
        {
            return !isRoot;
        }

        void Update()
        {
            if (source == null || !isPlaying || isPaused)
            {
                return;
            }
            if (fadeDirection != 0)
            {
                updateFade();
                // updateFade calls Stop when a fade-out reaches 0, which clears isPlaying.
                if (!isPlaying)
                {
                    return;
                }
            }
            if (source.loop)
            {
                return;
            }
            playTime += Time.deltaTime;
            // A null clip counts as length 0, so it completes on its first unpaused Update.
            if (playTime >= (source.clip == null ? 0f : source.clip.length))
            {
                completePlay();
            }
        }

        void updateFade()
        {
            fadeVolume += fadeDirection * volume * Time.deltaTime / FadeTime;
            if (fadeDirection > 0 && fadeVolume >= volume)
            {
                fadeVolume = volume;
                fadeDirection = 0;
            }
            // Clamp01 keeps the last fade-out step from writing a negative volume.
            source.volume = Mathf.Clamp01(fadeVolume);
            if (fadeDirection < 0 && fadeVolume <= 0f)
            {
                // Stop resets the fade and, for a non-root object, returns it to the pool.
                Stop();
            }
        }

        void completePlay()
        {
            isPlaying = false;
            source.Stop();
            if (CompletePlayDelegate != null)
            {
                // The delegate runs before pooling, while the object is not yet marked as in the
                // pool.
                CompletePlayDelegate();
            }
            if (IsNotRoot())
            {
                AddMeToPool();
            }
        }
    }
}
