/*
 * A persistent singleton that holds the music and effect switches, a pool of reusable
 * PoolableAudio objects and a clip cache. Awake reads the switches from PlayerPrefs and sets
 * Instance, so the static helpers and other scripts depend on Awake having run. Effects go through
 * AEffectController, which takes objects out of PoolingAudios with Getpooling or builds them with
 * CreatePooling. Addpooling returns them, keyed by audio ID, with one object per ID and at most
 * poolingCount entries. Music playback is delegated to MusicController.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace lanrivio
{
    public class AudioController : MonoBehaviour, AudioControllerRemote
    {
        static AudioController resourceHolder;

        public static class AudioConstants
        {
            public static float DELAY_in_REBORN_JIELI = 1.5f;
        }

        public static AudioController Instance
        {
            set { resourceHolder = value; }
            get { return resourceHolder; }
        }

        public GameObject PoolableAudioPrefab = null;

        private bool isMusicOn = true;
        private bool isEffectOn = true;


        /// <summary>
        /// Pool capacity. With 15 distinct IDs pooled, adding a new ID evicts one entry first.
        /// </summary>
        int poolingCount = 15;
        public int PoolingCount
        {
            get
            {
                return poolingCount;
            }
        }

        /// <summary>
        /// ID of the most recently added entry. Eviction drops this one, not the oldest.
        /// </summary>
        private int keyUsedforRemove;
        private Dictionary<int, PoolableAudio> poolingAudios;
        /// <summary>
        /// Creates the dictionary lazily. Getpooling and isOverPooling read the backing field
        /// directly, so they see null until this getter or the setter has run.
        /// </summary>
        public Dictionary<int, PoolableAudio> PoolingAudios
        {
            get
            {
                if (poolingAudios == null)
                    poolingAudios = new Dictionary<int, PoolableAudio>();
                return poolingAudios;
            }
            set { poolingAudios = value;}
        }

        /// <summary>
        /// Clip cache keyed by config ID and filled by LoadAudioClip; nothing here removes entries.
        /// </summary>
        public Dictionary<int, AudioClip> audioClipsBase = new Dictionary<int, AudioClip>();

        Transform poolingRoot;
        /// <summary>
        /// Created on first use as an inactive child named audiopooling. Anything parented here is
        /// inactive in the hierarchy, so objects must be moved out before they are reactivated.
        /// </summary>
        Transform PoolingRoot
        {
            get
            {
                if (poolingRoot == null)
                {
                    GameObject temp = new GameObject();
                    temp.name = "audiopooling";
                    temp.SetActive(false);
                    poolingRoot = temp.transform;
                    poolingRoot.SetParent(transform);
                }

                return poolingRoot;
            }
            set { poolingRoot = value;}
        }

        PrefabPoolableRemote pTool;

        void Awake()
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so both switches default to on; any
            // non-zero stored value means off.
            isMusicOn = PlayerPrefs.GetInt("HMusicState") == 0;
            isEffectOn = PlayerPrefs.GetInt("HEffectState") == 0;
            resourceHolder = this;
            pTool = new PrefabPoolable(gameObject);
        }

        void Start()
        {
            // Keeps this object, its pool and its clip cache across scene loads.
            DontDestroyOnLoad(gameObject);
			StartCoroutine(preloadAudioClip());
        }
		//为下列音频预加载，主要用于减少卡顿
		IEnumerator preloadAudioClip()
		{
			// Yields between groups so the synchronous Resources.Load calls are spread over
			// several frames. Later requests for these IDs are then served from the cache.
			yield return null;
			LoadAudioClip (13000002, "Audio/BGM/HomeBgm");
			yield return null;
			LoadAudioClip (13000012, "Audio/Obstructs/PlayGame");
			yield return null;
			LoadAudioClip (13000004, "Audio/BGM/PlayBgm");
			yield return null;
			LoadAudioClip (13000120, "Audio/BGM/awardmoment");
			LoadAudioClip (13000122, "Audio/BGM/Fuben");
			yield return null;
		}
        void OnDisable()
        {
            FreeAudio();
        }

        public void FreeAudio()
        {
            pTool.FreePooling();
        }

        void OnDestory()
        {
           
        }

        /// <summary>
        /// Turning music on also starts a fixed track ID.
        /// </summary>
        public void EnableMusic()
        {
            isMusicOn = true;
            int id = 13000002;

            PlayMusic(id);
        }

        public void DisableMusic()
        {
            isMusicOn = false;
            MusicController.StopMusic();
        }


        public void EnableEffect()
        {
            isEffectOn = true;
        }

        public void DisableEffect()
        {
            isEffectOn = false;
        }

        public void PlayMusic(int audioID)
        {
            if (isMusicOn)
            {
                MusicController.PlayMusic(audioID);
            }
        }

        /// <summary>
        /// An exception from the play path is caught and the requested IDs are logged, so a failure
        /// does not reach the caller. Calling with no IDs passes an empty array and plays nothing.
        /// </summary>
        public void PlayEffect(params int[] audioIDs)
        {
            if (isEffectOn)
            {
                try
                {
                    AEffectController.PlayEffect(audioIDs, PoolableAudio.PoolableAudioTypeEnum.PoolableAudioTypeSingleEffect);
                }
                catch
                {
                    foreach (int i in audioIDs)
                    {
                        UnityEngine.Debug.Log(i);
                    }
                }
            }
        }

        /// <summary>
        /// The object is deactivated and parked under PoolingRoot before the checks. If its ID is
        /// already pooled, the newcomer is destroyed, so each ID keeps one object.
        /// </summary>
        public void Addpooling(PoolableAudio paudio)
        {
            paudio.gameObject.SetActive(false);
            paudio.transform.SetParent(PoolingRoot);
            // recycling.则会托底销毁,会内存泄漏错误
            if (PoolingAudios.ContainsKey(paudio.audioID))
            {
                GameObject.DestroyObject(paudio.gameObject);
            }
            else
            {
                // Example: with 15 entries and 42 added last, returning ID 7 destroys and removes
                // 42, adds 7, and makes 7 the next eviction key.
                if (isOverPooling())
                {
                    PoolableAudio tempPaudio;
                    PoolingAudios.TryGetValue(keyUsedforRemove, out tempPaudio);
                    if (tempPaudio != null)
                        GameObject.Destroy(tempPaudio.gameObject);
                    PoolingAudios.Remove(keyUsedforRemove);
                }
                poolingAudios.Add(paudio.audioID, paudio);
                keyUsedforRemove = paudio.audioID;
            }
        }

        bool isOverPooling()
        {
            return poolingAudios.Count >= poolingCount;
        }

        /// <summary>
        /// When effects are off or the array is null, returns a one-element array holding
        /// PoolableAudio.UselessOne. Callers can index [0] safely but cannot count on one element
        /// per ID.
        /// </summary>
        public PoolableAudio[] PlayEffectWithReturn(params int[] audioId)
        {
            if (isEffectOn&&audioId!=null)
            {
                return AEffectController.PlayEffectWithReturn(audioId);
            }
            else
            {
                return new PoolableAudio[] { PoolableAudio.UselessOne };
            }
        }

        public PoolableAudio[] GetEffectWithReturn(params int[] audioId)
        {
            if (isEffectOn && audioId != null)
            {
                return AEffectController.GetEffectWithReturn(audioId);
            }
            else
            {
                return new PoolableAudio[] { PoolableAudio.UselessOne };
            }
        }

        /// <summary>
        /// Returns UselessOne when music is off, otherwise whatever MusicController reports as
        /// current after starting the track.
        /// </summary>
        public PoolableAudio PlayMusicWithReturn(int audio)
        {
            if (isMusicOn)
            {
                MusicController.PlayMusic(audio);
                return MusicController.NowPAudio;
            }
            else
            {
                return PoolableAudio.UselessOne;
            }
        }

        /// <summary>
        /// Removes the entry it returns, so the caller owns the object until it comes back through
        /// Addpooling. A miss returns null, which callers answer with CreatePooling.
        /// </summary>
        public PoolableAudio Getpooling(int audioID)
        {
            if (poolingAudios==null||!poolingAudios.ContainsKey(audioID))
            {
                return null;
            }
            PoolableAudio paudio;
            poolingAudios.TryGetValue(audioID, out paudio);
            poolingAudios.Remove(audioID);

            return paudio;
        }


        /// <summary>
        /// Relies on PoolableAudioPrefab carrying a PoolableAudio component.
        /// </summary>
        public PoolableAudio CreatePooling(int audioID, PoolableAudio.PoolableAudioTypeEnum type)
        {
            GameObject gameObject = pTool.CreatePrefab(PoolableAudioPrefab);
            PoolableAudio paudio = gameObject.GetComponent<PoolableAudio>();
            paudio.SetID(audioID, type);

            return paudio;
        }

        /// <summary>
        /// Returns the clip length plus a 1.5 s margin. It looks in the clip cache first, then in
        /// the AudioSet config list by ID, loading and caching the clip on a match. An unconfigured
        /// ID returns 10. Example: a cached 2 s clip returns 3.5.
        /// </summary>
        public float GetClipLength(int audioID)
        {
            AudioClip clip;
            if (Instance.audioClipsBase.ContainsKey(audioID))
            {
                clip = null;
                Instance.audioClipsBase.TryGetValue(audioID, out clip);
                return clip.length + 1.5f;
            }
            else
            {
                DKPro.DKAudioSource source = new DKPro.DKAudioSource();
                bool bIsFind = MyXMLUtil.GetModelByID<DKPro.DKAudioSource>(audioID, AudioSet.DirectLoadList, ref source);

                if (bIsFind)
                {
                    clip = LoadAudioClip(source.id, source.path);
                    return clip.length + 1.5f;
                }
                else
                {
                    return 10f;
                }
            }
        }

        /// <summary>
        /// Static, but reads Instance, so it needs Awake to have run. Whatever Resources.Load
        /// returns is cached, including null for a bad path, and later calls with that ID return it
        /// without reloading.
        /// </summary>
        public static AudioClip LoadAudioClip(int audiosourceConfigId, string path)
        {
            AudioClip clip;
            if (Instance.audioClipsBase.ContainsKey(audiosourceConfigId))
            {
                Instance.audioClipsBase.TryGetValue(audiosourceConfigId, out clip);
                return clip;
            }
            else
            {
                clip = Resources.Load<AudioClip>(path);
                Instance.audioClipsBase.Add(audiosourceConfigId, clip);
                return clip;
            }
        }

        public bool IsMusicOn()
        {
            return isMusicOn;
        }

        public bool IsEffectOn()
        {
            return isEffectOn;
        }

        /// <summary>
        /// Pausing respects the music switch, while ResumeMusic unpauses regardless of it.
        /// </summary>
        public void PauseNowMusic()
        {
            if (isMusicOn && MusicController.NowPAudio != null)
                MusicController.NowPAudio.Pause();
        }

        public void ResumeMusic()
        {
            if (MusicController.NowPAudio != null)
                MusicController.NowPAudio.UnPause();
        }


    }
}
