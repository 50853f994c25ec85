/*
 * Keeps at most one music track playing through a static PoolableAudio reference. PlayMusic stops
 * the current track, reuses a pooled clip from AudioController or creates one, parents and
 * activates it, then plays it. StopMusic stops the track and clears the reference.
 */
using UnityEngine;

namespace lanrivio
{
    class MusicController
    {
        #region PRIIVATE_FIELD
        private static PoolableAudio nowPAudio = null;
        #endregion

        #region PROPERTY
        public static PoolableAudio NowPAudio
        {
            get { return MusicController.nowPAudio; }
        }
        #endregion

        #region PUBLIC_METHOD
        public static void PlayMusic(int audioID)
        {

            // The current track is stopped before the new one is looked up, even when audioID
            // names the track already playing.
            if (nowPAudio != null)
            {
                nowPAudio.Stop();
            }

            AudioController audioController = AudioController.Instance;
            PoolableAudio pa = audioController.Getpooling(audioID);

            if (pa == null)
            {
                pa = audioController.CreatePooling(audioID, PoolableAudio.PoolableAudioTypeEnum.PoolableAudioTypeMusic);
            }

            pa.transform.SetParent(audioController.transform);
            pa.gameObject.SetActive(true);
            nowPAudio = pa;
            nowPAudio.Play();
        }

        public static void StopMusic()
        {
            if (nowPAudio != null)
                nowPAudio.Stop();
            nowPAudio = null;
        }
        #endregion
    }
}
