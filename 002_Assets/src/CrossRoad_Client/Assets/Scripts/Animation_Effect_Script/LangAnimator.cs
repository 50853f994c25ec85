/*
 * Animates one creature with a legacy Animation and plays matching sounds, triggered as the player
 * approaches. PlayAnim arms it and resets its flags. FixedUpdate then polls the game's pause
 * state, mutes audio while paused, and starts PlayAnimation once the player is close enough. In
 * Run state it loops "run" with a looping run sound. In Stand state, Invoke chains PlayHuXi into
 * PlayTiaoZheng, and FixedUpdate restarts "huxi" whenever neither clip is playing, so the idle
 * cycle repeats.
 */
using UnityEngine;

namespace lanrivio
{
	public class LangAnimator : MonoBehaviour
	{
		public enum AnimationState
		{
			None,
			Stand,
			Run
		}

		public Animation jiTuiLangAnimation;
		public ParticleSystem chuiziEffect;
		public float fPlayChuiZiEffectTime=1f;

		public AudioSource myAudioSource;

		PlayerController playerController;
		InGameScript inGameScript;

		/// <summary>
		/// bUpdate is true only in Stand state. bStartPlay becomes true at the first PlayHuXi, and
		/// FixedUpdate waits for it before restarting the idle cycle.
		/// </summary>
		bool bStartPlay = false;
		bool bUpdate = false;

		public AnimationState state = AnimationState.None;

		bool bPlay = false;
		bool bPause = false;
		/// <summary>
		/// Set to 1 while clip speed is frozen for a pause, so freezing and restoring each happen
		/// once per pause rather than every tick.
		/// </summary>
		int iPauseFlag = 0;

		string tiaozheng = "tiaozheng";

		public bool bChuiZiLang = false;

		bool bPlayAnim = false;
		bool bTiaoZhengPlaying = false;

		void Awake() {
			playerController = PlayerController.GetInstance ();
			inGameScript = InGameScript.GetInstance ();
		}

		void OnDisable() {
			myAudioSource.Stop();
			myAudioSource.clip = null;
		}

		public void PlayAnim() {
			bPlayAnim = true;

			bPlay = false;
			iPauseFlag = 0;
			bStartPlay = false;
			bUpdate = false;
			bPause = false;

			// Random.Range(0,2) returns 0 or 1, giving each clip an even chance per call;
			// otherwise the clip name keeps its current value.
			if (bChuiZiLang) {
				if (Random.Range(0,2) == 1 ) {
					tiaozheng = "tiaozheng";
				}
				else tiaozheng = "chuizi";
			}
		}

		public void StopAnim() {
			bPlayAnim = false;
		}

		void PlayAnimation() {
			bStartPlay = false;

			if ( state == AnimationState.Stand ) {
				// Random.Range(0,100) is an int from 0 to 99, so the first breath starts 0 to 0.99
				// s later; 42 gives 0.42 s.
				Invoke("PlayHuXi", Random.Range(0,100)*0.01f);
				bUpdate = true;
			}
			
			if ( state == AnimationState.Run ) {
				jiTuiLangAnimation.Play("run");
				bUpdate = false;

				if (bChuiZiLang) {
					myAudioSource.clip = AudioController.LoadAudioClip(13000113, "Audio/outsource/ChuizilangRun");
				}
				else {
					myAudioSource.clip = AudioController.LoadAudioClip(13000114, "Audio/outsource/PutonglangRun");
				}
				
				myAudioSource.loop = true;
				Invoke ("invokeAudioPlay", 0f);
			}
		}

		void FixedUpdate() {
			if ( bPlayAnim )
			{
				bPause = inGameScript.IsGamePaused ();

				// Freezes whichever clip is running by setting its speed to 0, and remembers
				// whether it was the second clip so resuming restores the right one.
				if ( bPlay && bPause && iPauseFlag==0 )
				{
					iPauseFlag = 1;

					if ( state == AnimationState.Run ) {
						jiTuiLangAnimation["run"].speed = 0;
					}
					else {
						if ( jiTuiLangAnimation.IsPlaying(tiaozheng) ) {
							jiTuiLangAnimation[tiaozheng].speed = 0;
							bTiaoZhengPlaying = true;
						}
						else {
							jiTuiLangAnimation["huxi"].speed = 0;
							bTiaoZhengPlaying = false;
						}
					}
				}
				else
				{
					if ( !bPause && iPauseFlag==1 )
					{
						iPauseFlag = 0;
						
						if ( state == AnimationState.Run ) {
							jiTuiLangAnimation["run"].speed = 1;
						}
						else {
							if ( bTiaoZhengPlaying ) {
								jiTuiLangAnimation[tiaozheng].speed = 1;
							}
							else {
								jiTuiLangAnimation["huxi"].speed = 1;
							}
						}
					}

					if ( bPause ) {
						myAudioSource.volume = 0;
					}
					else {
						myAudioSource.volume = 1;
						// Fires once: an object at z=200 starts when the player's z passes 150.
						if ( !bPlay && (transform.position.z-50) < playerController.GetPlayerPositon().z ) {
							bPlay = true;
							
							PlayAnimation();
						}
					}

					if (!bUpdate || bPause) return;
						
					// Only reached in Stand state and unpaused, after the first PlayHuXi; restarts
					// the cycle once both clips have finished.
					if (bStartPlay && !jiTuiLangAnimation.IsPlaying ("huxi") &&!jiTuiLangAnimation.IsPlaying(tiaozheng)) PlayHuXi ();
				}
			}
		}

		void PlayHuXi() {
			if (!bStartPlay) bStartPlay = true;

			jiTuiLangAnimation.Play ("huxi");
			myAudioSource.loop = false;
			myAudioSource.Stop ();
			
			// Both clips share one AudioSource, so the breath stops any earlier sound; the second
			// clip follows 0.3 to 0.5 s later.
			Invoke("PlayTiaoZheng",Random.Range(0.3f,0.5f));
		}


		void PlayTiaoZheng() {
			jiTuiLangAnimation.Play (tiaozheng);
			if (tiaozheng.Equals ("chuizi")) { // 播放挥舞锤子特效
				// The swing effect waits fPlayChuiZiEffectTime seconds, 1 by default, to line up
				// with the swing.
				Invoke("InvokePlayChuiZiEffect", fPlayChuiZiEffectTime);
			}


			if (myAudioSource.isPlaying) {
				myAudioSource.Stop();
			}

			myAudioSource.loop = false;
			if (tiaozheng.Equals ("tiaozheng")) {
				if (bChuiZiLang) {
					myAudioSource.clip = AudioController.LoadAudioClip(13000111, "Audio/outsource/ChuizilangRoar");
					Invoke ("invokeAudioPlay", 0f);
				}
				else {
					myAudioSource.clip = AudioController.LoadAudioClip(13000115, "Audio/outsource/PutonglangStand");
					Invoke ("invokeAudioPlay", 0f);
				}
			}
			else {
				if (bChuiZiLang) {
					myAudioSource.clip = AudioController.LoadAudioClip(13000112, "Audio/outsource/ChuizilangWaving");
					// The waving sound starts 1 s after the clip; a plain variant choosing
					// "chuizi" gets no sound here.
					Invoke ("invokeAudioPlay",1f);
				}
			}
		}

		void invokeAudioPlay() {
			// Checked when the Invoke fires, so a pause begun after scheduling still suppresses
			// the sound.
			if (AudioController.Instance.IsEffectOn () && !inGameScript.IsGamePaused ())
				myAudioSource.Play ();
		}

		void InvokePlayChuiZiEffect() { // 播放挥舞锤子特效
			if (chuiziEffect != null) {
				chuiziEffect.gameObject.SetActive(true);
				chuiziEffect.Play();
			}
		}
	}
}
