/*
 * Declares the per-clip contract for pooled audio: id and type, attaching a clip, playback and
 * volume controls, fades, and return to the pool.
 */
using UnityEngine;


namespace lanrivio{
internal interface PoolableAudioRemote
{
      void SetID (int id, PoolableAudio.PoolableAudioTypeEnum a);
      bool AddAudioSource (int audioID, AudioClip clip);
      void AddMeToPool ();
      void Play ();
      void SetVolume (float volume);
      void SetLoopPlay ();
      void Pause ();
      void UnPause ();
      void Stop ();
      void FadeIn ();
      void FadeOut ();
      void RootMe ();//回收
      bool IsNotRoot ();
};
}
