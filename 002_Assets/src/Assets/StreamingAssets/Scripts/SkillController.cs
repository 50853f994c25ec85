/*
 * Runs the timed skills for a run. Each skill is configured by an Init call, started by a Release
 * call and counted down every frame in Update. It ends through its Stop method, when its time runs
 * out, or when player HP is zero. For each skill the class keeps an update flag (Update is
 * counting down), a release flag (what the getters report), a start time, a granted length and the
 * pause time so far, and copies state and remaining time into PlayerSession. ReleaseSummon starts
 * a timed summon that also fires the skills listed by SummonController and shows a spawned object
 * on the player. Start must have run before any Release, Stop or Restart call, since they use the
 * PlayerSession cached there.
 */
using UnityEngine;

namespace lanrivio
{
	public class SkillController : MonoBehaviour
	{
		/// <summary>
		/// Set by whichever instance last ran Awake; GetInstance returns null before that.
		/// </summary>
		private static SkillController _instance;

		/// <summary>
		/// Set by InitExplosion and cleared again 0.4 s later; callers read it through
		/// ReleaseExplosion.
		/// </summary>
		private bool bAllowExplosion = false; // 是否允许玩家碰撞后原地爆炸
		private bool bAllowDoubleJump = false; // 允许玩家直接进行2段跳 

		private bool bCiTieFlag = false; // 磁铁技能开关
		private float fCiTieDuringTime = 0f; // 技能持续时间

		private bool bHuDunFlag = false; // 护盾技能开关
		private float fHuDunDuringTime = 0f; // 技能持续时间

		private bool bWuDiFlag = false; // 释放无敌技能开关
		private float fWuDiDuringTime = 0f; // 技能持续时间

		private bool bMeiWeiJiangLinFlag = false; // 魅惑降临技能开关
		private float fMeiWeiJiangLinDuringTime = 0f; // 技能持续时间


		/// <summary>
		/// Summon settings from InitSummon. fSummonDuringTime is also the minimum length given to
		/// every skill a summon fires, and AddSummonTime raises it.
		/// </summary>
		private bool bSummonFlag = false;
		private float fSummonDuringTime = 0f;
		private SummonAttackType attackType = SummonAttackType.Null;
		/// <summary>
		/// Only forwarded to SummonController in InitSummon; nothing else in this class reads it.
		/// </summary>
		private float attackCDTime = 0f;

		private PlayerSession playerSession;
		private InGameScript inGameScript;
		/// <summary>
		/// Object spawned under the player by CreateBeiBao and reused on later summons. It is
		/// hidden when a summon expires and destroyed by Restart or JieLieReset.
		/// </summary>
		private Transform beiBao;

		public static SkillController GetInstance()
		{
			return _instance;
		}

		void Awake()
		{
			_instance = this;
		}

		/// <summary>
		/// Clears only the release and start-run flags. Timers, update flags and PlayerSession
		/// values stay as they are, which is narrower than Restart.
		/// </summary>
		public void Revive()
		{
			bCiTieRelease = false;
			bHuDunRelease = false;
			bWuDiRelease = false;
			bMeiWeiJiangLinRelease = false;
			bReleaseStartRunSkillHuDunFlag = false;
			bReleaseStartRunSkillHuDunEndless = false;
			bReleaseStartRunSkillCiTieFlag = false;
			bReleaseStartRunSkillCiTieEndless = false;
			bReleaseStartRunSkillWuDiFlag = false;
			bReleaseStartRunSkillWuDiEndless = false;
		}

		/// <summary>
		/// Resets for a new run: destroys the spawned object, stops whichever of CiTie, HuDun and
		/// WuDi is active, then zeroes release flags and remaining times, including the
		/// MeiWeiJiangLin and summon state that StopSkill leaves alone.
		/// </summary>
		public void Restart()
		{
			DestoryBeiBao ();
			StopSkill();
			bCiTieRelease = false;
			bHuDunRelease = false;
			bWuDiRelease = false;
			bMeiWeiJiangLinRelease = false;
			bReleaseStartRunSkillHuDunFlag = false;
			bReleaseStartRunSkillHuDunEndless = false;
			bReleaseStartRunSkillCiTieFlag = false;
			bReleaseStartRunSkillCiTieEndless = false;
			bReleaseStartRunSkillWuDiFlag = false;
			bReleaseStartRunSkillWuDiEndless = false;
			fHuDunRemainTime = 0f;
			fWuDiRemainTime = 0f;
			fCiTieRemainTime = 0f;
			bMeiWeiJiangLinUpdateRelease = false;
			bMeiWeiJiangLinPause = false;
			fMeiWeiJiangLinRemainTime = 0f;
			playerSession.SetMeiWeiReleaseState (false);
			playerSession.SetMeiWeiRemainTime (0f);
			// The summon view is restored only if a summon was still counting down, the same step
			// Update takes when a summon expires.
			if (bSummonUpdateRelease)
				SummonController.GetInstance().SetSummonView(true);
			bSummonUpdateRelease = false;
			bSummonRelease = false;
			bSummonPause = false;
			playerSession.SetSummonReleaseState (false);
			playerSession.SetSummonRemainTime (0f);
		}


		/// <summary>
		/// Removes the spawned object only; no skill timer changes.
		/// </summary>
		public void JieLieReset ()
		{
			DestoryBeiBao ();
		}

		void Start()
		{
			// Every method that touches playerSession or inGameScript depends on these being
			// cached here first.
			playerSession = PlayerSession.GetInstance();
			inGameScript = InGameScript.GetInstance();
		}


		/// <summary>
		/// Tests both flags because an endless start-run release sets only the release flag, while
		/// a timed one sets both.
		/// </summary>
		public void StopSkill ()
		{
			if(bCiTieRelease || bCiTieUpdateRelease)
				StopCiTieSkill ();
			if(bHuDunRelease || bHuDunUpdateRelease)
				StopHuDunSkill ();
			if(bWuDiRelease || bWuDiUpdateRelease)
				StopWuDiSkill ();
		}

		// 结束护盾强制调用
		public void StopHuDunSkill ()
		{
			// Also clears both start-run flags, so a later ReleaseHuDun is no longer blocked by an
			// endless start-run release.
			bHuDunUpdateRelease = false;
			bHuDunRelease = false;
			fHuDunRemainTime = 0f;
			playerSession.SetHuDunReleaseState (false);
			playerSession.SetHuDunRemainTime (0f);
			EffectController.GetInstance ().StopHuDunEffect ();
			bReleaseStartRunSkillHuDunFlag = false;
			bReleaseStartRunSkillHuDunEndless = false;
		}

		public void StopCiTieSkill()
		{
			// Same reset as StopHuDunSkill, applied to the CiTie state and effect.
			bCiTieUpdateRelease = false;
			bCiTieRelease = false;
			playerSession.SetCiTieReleaseState(false);
			fCiTieRemainTime = 0f;
			playerSession.SetCiTieRemainTime(0f);
			EffectController.GetInstance().StopCiTieEffect();
			bReleaseStartRunSkillCiTieFlag = false;
			bReleaseStartRunSkillCiTieEndless = false;
		}

		public void StopWuDiSkill()
		{
			bWuDiUpdateRelease = false;
			bWuDiRelease = false;
			playerSession.SetWuDiReleaseState(false);
			fWuDiRemainTime = 0f;
			playerSession.SetWuDiRemainTime(0f);
			EffectController.GetInstance().StopWuDiSuDuXianEffect();
			bReleaseStartRunSkillWuDiFlag = false;
			bReleaseStartRunSkillWuDiEndless = false;
			// WuDi also undoes the camera and player state that ReleaseWuDi sets.
			CameraController.GetInstance ().SetBInWuDi (false);
			PlayerController.GetInstance().SetBInWuDiFalse();
		}

		// 技能控制更新
		private bool bCiTieUpdateRelease = false;
		/// <summary>
		/// Per skill: UpdateRelease means Update is counting down; Release is what the status
		/// getter returns, false while paused or after Revive; RemainTime is kept as a floor for
		/// the next release.
		/// </summary>
		private bool bCiTieRelease = false; // 装态
		private float fCiTieReleaseStartTime = 0f;
		private bool bCiTiePause = false;
		private float fCiTiePauseStartTime = 0f;
		/// <summary>
		/// Seconds spent paused since this release. It is added to the granted length so that
		/// pauses do not use up skill time.
		/// </summary>
		private float fCiTiePauseTime = 0f;
		private float fCiTieReleaseTime = 0f; // 释放磁铁技能时间
		private float fCiTieRemainTime = 0f;
		private bool bSummonUseCiTie = false;
		/// <summary>
		/// Flag marks the next ReleaseCiTie as a start-run release. Endless marks a release with no
		/// time limit, which blocks ReleaseCiTie until it is stopped.
		/// </summary>
		private bool bReleaseStartRunSkillCiTieFlag = false;
		private bool bReleaseStartRunSkillCiTieEndless = false;
		private float fReleaseStartRunSkillCiTieTime = 0f;
		

		private bool bHuDunUpdateRelease = false;
		private bool bHuDunRelease = false; // 装态
		private float fHuDunReleaseStartTime = 0f;
		private bool bHuDunPause = false;
		private float fHuDunPauseStartTime = 0f;
		private float fHuDunPauseTime = 0f;
		private float fHuDunReleaseTime = 0f; // 释放护盾技能时间
		private float fHuDunRemainTime = 0f;
		private bool bSummonUseHuDun = false;
		private bool bReleaseStartRunSkillHuDunFlag = false;
		private bool bReleaseStartRunSkillHuDunEndless = false;
		private float fReleaseStartRunSkillHuDunTime = 0f;

		private bool bWuDiUpdateRelease = false;
		private bool bWuDiRelease = false; // 装态
		private float fWuDiReleaseStartTime = 0f;
		private bool bWuDiPause = false;
		private float fWuDiPauseStartTime = 0f;
		private float fWuDiPauseTime = 0f;
		private float fWuDiReleaseTime = 0f; // 释放无敌技能时间
		private float fWuDiRemainTime = 0f;
		private bool bSummonUseWuDi = false;
		private bool bReleaseStartRunSkillWuDiFlag = false;
		private bool bReleaseStartRunSkillWuDiEndless = false;
		private float fReleaseStartRunSkillWuDiTime = 0f;


		private bool bMeiWeiJiangLinUpdateRelease = false;
		private bool bMeiWeiJiangLinRelease = false; // 装态
		private float fMeiWeiJiangLinReleaseStartTime = 0f;
		private bool bMeiWeiJiangLinPause = false;
		private float fMeiWeiJiangLinPauseStartTime = 0f;
		private float fMeiWeiJiangLinPauseTime = 0f;
		private float fMeiWeiJiangLinReleaseTime = 0f; // 释放魅惑降临技能时间
		private float fMeiWeiJiangLinRemainTime = 0f;
		private bool bSummonUseMeiWeiJiangLin = false;

		private bool bSummonUpdateRelease = false;
		private bool bSummonRelease = false;
		private float fSummonReleaseStartTime = 0f;
		private bool bSummonPause = false;
		private float fSummonPauseStartTime = 0f;
		private float fSummonPauseTime = 0f;
		private float fSummonReleaseTime = 0f;


		/// <summary>
		/// Each skill block repeats the same steps while its update flag is set. On entering a
		/// pause it records the time. On leaving a pause it adds the paused span and restores the
		/// release flag. Otherwise it recomputes remaining = granted + paused − (now − start), or
		/// ends the skill when that runs out or HP is zero.
		/// </summary>
		void Update()
		{
			if (bCiTieUpdateRelease) {
				// Example: 10 s granted at Time.time 100 and paused from 103 to 108 gives
				// fCiTiePauseTime 5. At 110 the remaining time is 10 + 5 − 10 = 5, and the skill
				// ends once Time.time reaches 115.
				if (!bCiTiePause && inGameScript.IsGamePaused ()) {
					bCiTiePause = true;
					fCiTiePauseStartTime = Time.time;
				}

				if (bCiTiePause && !inGameScript.IsGamePaused ()) {
					bCiTiePause = false;
					fCiTiePauseTime += Time.time - fCiTiePauseStartTime;

					bCiTieRelease = true;
				}

				if (!bCiTiePause) {
					if (Time.time - fCiTieReleaseStartTime < fCiTieReleaseTime + fCiTiePauseTime
					    && !inGameScript.IsPlayerHPZero ()) { // 播放生命为0，不再更新技能
						fCiTieRemainTime = fCiTieReleaseTime + fCiTiePauseTime - (Time.time - fCiTieReleaseStartTime);
						playerSession.SetCiTieRemainTime (fCiTieRemainTime);
					} else {
						StopCiTieSkill ();
					}
				} else {
					// While paused the skill stays scheduled but reports as not released.
					bCiTieRelease = false;
				}


			}

			if (bHuDunUpdateRelease) {
				
				if (!bHuDunPause && inGameScript.IsGamePaused ()) {
					bHuDunPause = true;
					fHuDunPauseStartTime = Time.time;
				}

				if (bHuDunPause && !inGameScript.IsGamePaused ()) {
					bHuDunPause = false;
					fHuDunPauseTime += Time.time - fHuDunPauseStartTime;

					bHuDunRelease = true;
				}

				if (!bHuDunPause) {
					if (Time.time - fHuDunReleaseStartTime < fHuDunReleaseTime + fHuDunPauseTime
					    && !inGameScript.IsPlayerHPZero ()) { // 播放生命为0，不再更新技能
						fHuDunRemainTime = fHuDunReleaseTime + fHuDunPauseTime - (Time.time - fHuDunReleaseStartTime);
						playerSession.SetHuDunRemainTime (fHuDunRemainTime);
					} else {
						StopHuDunSkill ();
					}
				} else {
					bHuDunRelease = false;
				}
			}


			if (bWuDiUpdateRelease) {
				
				if (!bWuDiPause && inGameScript.IsGamePaused ()) {
					bWuDiPause = true;
					fWuDiPauseStartTime = Time.time;
				}

				if (bWuDiPause && !inGameScript.IsGamePaused ()) {
					bWuDiPause = false;
					fWuDiPauseTime += Time.time - fWuDiPauseStartTime;

					bWuDiRelease = true;
				}

				if (!bWuDiPause) {
					if (Time.time - fWuDiReleaseStartTime < fWuDiReleaseTime + fWuDiPauseTime
					    && !inGameScript.IsPlayerHPZero ()) { // 播放生命为0，不再更新技能
						fWuDiRemainTime = fWuDiReleaseTime + fWuDiPauseTime - (Time.time - fWuDiReleaseStartTime);
						playerSession.SetWuDiRemainTime (fWuDiRemainTime);
					} else {
						StopWuDiSkill ();
					}
				} else {
					bWuDiRelease = false;
				}
			}

			if (bMeiWeiJiangLinUpdateRelease) {
				
				if (!bMeiWeiJiangLinPause && inGameScript.IsGamePaused ()) {
					bMeiWeiJiangLinPause = true;
					fMeiWeiJiangLinPauseStartTime = Time.time;
				}

				if (bMeiWeiJiangLinPause && !inGameScript.IsGamePaused ()) {
					bMeiWeiJiangLinPause = false;
					fMeiWeiJiangLinPauseTime += Time.time - fMeiWeiJiangLinPauseStartTime;

					bMeiWeiJiangLinRelease = true;
				}

				if (!bMeiWeiJiangLinPause) {
					if (Time.time - fMeiWeiJiangLinReleaseStartTime < fMeiWeiJiangLinReleaseTime + fMeiWeiJiangLinPauseTime
					    && !inGameScript.IsPlayerHPZero ()) { // 播放生命为0，不再更新技能
						fMeiWeiJiangLinRemainTime = fMeiWeiJiangLinReleaseTime + fMeiWeiJiangLinPauseTime - (Time.time - fMeiWeiJiangLinReleaseStartTime);
						playerSession.SetMeiWeiRemainTime (fMeiWeiJiangLinRemainTime);
					} else {
						// MeiWeiJiangLin has no Stop method, so its expiry is written out here.
						bMeiWeiJiangLinUpdateRelease = false;
						bMeiWeiJiangLinRelease = false;
						playerSession.SetMeiWeiReleaseState (false);
						fMeiWeiJiangLinRemainTime = 0f;
						playerSession.SetMeiWeiRemainTime (0f);
					}
				} else {
					bMeiWeiJiangLinRelease = false;
				}
			}

			if (bSummonUpdateRelease) {

				if (!bSummonPause && inGameScript.IsGamePaused ()) {
					bSummonPause = true;
					fSummonPauseStartTime = Time.time;
				}

				if (bSummonPause && !inGameScript.IsGamePaused ()) {
					bSummonPause = false;
					fSummonPauseTime += Time.time - fSummonPauseStartTime;

					bSummonRelease = true;
				}

				if (!bSummonPause) {
					if (Time.time - fSummonReleaseStartTime < fSummonReleaseTime + fSummonPauseTime
					    && !inGameScript.IsPlayerHPZero ()) { // 播放生命为0，不再更新技能
						// The summon's remaining time goes only to PlayerSession; no field holds
						// it.
						playerSession.SetSummonRemainTime (fSummonReleaseTime + fSummonPauseTime - (Time.time - fSummonReleaseStartTime));
					} else {
						// On expiry the spawned object is hidden, the summon view is shown again,
						// its CD progress is hidden and its effects stop. Skills the summon
						// started keep running on their own timers.
						bSummonUpdateRelease = false;
						bSummonRelease = false;
						playerSession.SetSummonReleaseState (false);
						playerSession.SetSummonRemainTime (0f);
						SetBeiBaoActive(false);
						SummonController.GetInstance().SetSummonView(true);
						SummonController.GetInstance().ViewBeiBaoCDProgress(false);
						EffectController.GetInstance().StopAllBeiBaoEffect();
					}
				} else {
					bSummonRelease = false;
				}
			}
		}

		// 高能跳跃
		public void InitHighJump()
		{
		}

		public void ReleaseHighJump()
		{
		}

		// 爆破
		public void InitExplosion(bool _explosion)
		{
			// When enabled, the allowance lasts only until SetExplosionFadeAway runs 0.4 s later.
			bAllowExplosion = _explosion;

			if (bAllowExplosion) //延迟消除特效效果
				Invoke ("SetExplosionFadeAway", 0.4f);
		}

		public bool ReleaseExplosion()
		{
			return bAllowExplosion;
		}

		private void SetExplosionFadeAway()
		{
			bAllowExplosion = false;
		}

		// 允许玩家直接进行2段跳
		public void InitDoubleJump(bool _bAllowDoubleJump)
		{
			bAllowDoubleJump = _bAllowDoubleJump;
			// Also pushed to PlayerController; GetDoubleJumpStatus returns only this local copy.
			PlayerController.GetInstance().SetBAllowJump2(_bAllowDoubleJump);
		}

		public bool GetDoubleJumpStatus()
		{
			return bAllowDoubleJump;
		}

		// 磁铁
		public void InitCiTie(bool _bCitieFlag, float _duringTime)
		{
			// Only stores settings and starts nothing. While the flag is false, every ReleaseCiTie
			// call does nothing.
			bCiTieFlag = _bCitieFlag;
			fCiTieDuringTime = _duringTime;
		}

		public void SummonUseCiTie()
		{
			bSummonUseCiTie = true;
			ReleaseCiTie ();
		}

		/// <summary>
		/// A positive t starts a timed release at least t seconds long. Zero or negative t starts
		/// an endless release that bypasses bCiTieFlag, is never counted down by Update, and ends
		/// only through StopCiTieSkill or Restart.
		/// </summary>
		public void ReleaseStartRunSkillCiTie(float t)
		{
			bReleaseStartRunSkillCiTieFlag = true;
			if (t > 0f) {
				fReleaseStartRunSkillCiTieTime = t;
				ReleaseCiTie ();
			} else {
				bReleaseStartRunSkillCiTieEndless = true;
				bCiTieRelease = true;
				EffectController.GetInstance().PlayCiTieEffect();
				playerSession.SetCiTieReleaseState(true);
				// The session sees zero remaining time for an endless release.
				playerSession.SetCiTieRemainTime (0f);
			}
		}

		public void ReleaseCiTie()
		{
			// An endless start-run release blocks every other CiTie release, including ones fired
			// by a summon, until it is stopped.
			if (bReleaseStartRunSkillCiTieEndless) {
				return;
			}
			if (bCiTieFlag)
			{
				// The length is the largest of the time still left, the configured length, and
				// either the summon length or t. Example: 2 s left, length 5 and summon length 8
				// give 8.
				if(bSummonUseCiTie || bReleaseStartRunSkillCiTieFlag)
				{
					if (bSummonUseCiTie) {
						bSummonUseCiTie = false;
						fCiTieReleaseTime = fCiTieRemainTime;
						if (fCiTieReleaseTime < fCiTieDuringTime) {
							fCiTieReleaseTime = fCiTieDuringTime;
						}

						if (fCiTieReleaseTime < fSummonDuringTime) {
							fCiTieReleaseTime = fSummonDuringTime;
						}
					} else {
						if (bReleaseStartRunSkillCiTieFlag) {
							bReleaseStartRunSkillCiTieFlag = false;
							fCiTieReleaseTime = fCiTieRemainTime;
							if (fCiTieReleaseTime < fCiTieDuringTime) {
								fCiTieReleaseTime = fCiTieDuringTime;
							}
							if (fCiTieReleaseTime < fReleaseStartRunSkillCiTieTime) {
								fCiTieReleaseTime = fReleaseStartRunSkillCiTieTime;
							}
						}
					}
				}
				else
				{
					// A normal release keeps the larger of the time left and the configured
					// length, so repeats refresh the timer rather than add to it: 3 s left with
					// length 8 gives 8, and 12 s left gives 12.
					if (fCiTieRemainTime > fCiTieDuringTime) {
						fCiTieReleaseTime = fCiTieRemainTime; // 叠加技能，将之前的时间拿过来
					}
					else {
						fCiTieReleaseTime = fCiTieDuringTime;
					}
				}
				bCiTieUpdateRelease = true;
				bCiTieRelease = true;
				bCiTiePause = false;
				// The clock restarts and pause time resets because the new length already includes
				// any time that was left.
				fCiTieReleaseStartTime = Time.time;

				fCiTiePauseStartTime = 0f;
				fCiTiePauseTime = 0f;

				playerSession.SetCiTieReleaseState(true);
				playerSession.SetCiTieReleaseTime(fCiTieReleaseTime);
				playerSession.SetCiTieRemainTime(fCiTieReleaseTime);
				EffectController.GetInstance().PlayCiTieEffect();
				playerSession.IsGotcdItemPower = true;
			}
		}

		public bool GetCiTieReleaseStatus()
		{
			return bCiTieRelease;
		}

		// 护盾
		public void InitHuDun(bool _bHuDunFlag, float _duringTime)
		{
			bHuDunFlag = _bHuDunFlag;
			fHuDunDuringTime = _duringTime;
		}

		public void SummonUseHuDun()
		{
			bSummonUseHuDun = true;
			ReleaseHuDun ();
		}

		public void ReleaseStartRunSkillHuDun(float t)
		{
			bReleaseStartRunSkillHuDunFlag = true;
			if (t > 0f) {
				fReleaseStartRunSkillHuDunTime = t;
				ReleaseHuDun ();
			} else {
				bReleaseStartRunSkillHuDunEndless = true;
				bHuDunRelease = true;
				EffectController.GetInstance ().PlayHuDunEffectStartRunSkillEndless ();
				playerSession.SetHuDunReleaseState (true);
				playerSession.SetHuDunRemainTime (0f);
			}
		}

		public void ReleaseHuDun()
		{
			// Same blocking and length rules as ReleaseCiTie; the effect is also given the
			// resulting length.
			if(bReleaseStartRunSkillHuDunEndless) {
				return;
			}

			if (bHuDunFlag)
			{
				if(bSummonUseHuDun || bReleaseStartRunSkillHuDunFlag)
				{
					if (bSummonUseHuDun) {
						bSummonUseHuDun = false;
						fHuDunReleaseTime = fHuDunRemainTime;
						if (fHuDunReleaseTime < fHuDunDuringTime) {
							fHuDunReleaseTime = fHuDunDuringTime;
						}

						if (fHuDunReleaseTime < fSummonDuringTime) {
							fHuDunReleaseTime = fSummonDuringTime;
						}
					} else {
						if (bReleaseStartRunSkillHuDunFlag) {
							bReleaseStartRunSkillHuDunFlag = false;
							fHuDunReleaseTime = fHuDunRemainTime;
							if (fHuDunReleaseTime < fHuDunDuringTime) {
								fHuDunReleaseTime = fHuDunDuringTime;
							}
							if (fHuDunReleaseTime < fReleaseStartRunSkillHuDunTime) {
								fHuDunReleaseTime = fReleaseStartRunSkillHuDunTime;
							}
						}
					}
				}
				else
				{
					if (fHuDunRemainTime > fHuDunDuringTime) {
						fHuDunReleaseTime = fHuDunRemainTime; // 叠加技能，将之前的时间拿过来
					}
					else {
						fHuDunReleaseTime = fHuDunDuringTime;
					}
				}

				bHuDunUpdateRelease = true;
				bHuDunRelease = true;
				bHuDunPause = false;
				fHuDunReleaseStartTime = Time.time;

				fHuDunPauseStartTime = 0f;
				fHuDunPauseTime = 0f;
				playerSession.SetHuDunReleaseState(true);
				playerSession.SetHuDunReleaseTime(fHuDunReleaseTime);
				playerSession.SetHuDunRemainTime(fHuDunReleaseTime);
				EffectController.GetInstance().PlayHuDunEffect(fHuDunReleaseTime);
				playerSession.IsGotcdItemPower = true;
			}
		}

		public bool GetHuDunReleaseStatus()
		{
			return bHuDunRelease;
		}

		// 关闭护盾
		public void SetHuDunFadeAway()
		{
			// Ends HuDun much like StopHuDunSkill, but bReleaseStartRunSkillHuDunFlag is left as
			// it is.
			fHuDunRemainTime = 0f;
			bReleaseStartRunSkillHuDunEndless = false;
			bHuDunRelease = false;
			bHuDunUpdateRelease = false;
			playerSession.SetHuDunReleaseState(false);
			playerSession.SetHuDunRemainTime(0f);
			EffectController.GetInstance().StopHuDunEffect();
		}

		// 无敌
		public void InitWuDi(bool _bWuDiFlag, float _duringTime)
		{
			bWuDiFlag = _bWuDiFlag;
			fWuDiDuringTime = _duringTime;
		}

		public void SummonUseWuDi()
		{
			bSummonUseWuDi = true;
			ReleaseWuDi ();
		}

		/// <summary>
		/// Same as the CiTie start-run release. The endless branch also sets the camera state, but
		/// not PlayerController's.
		/// </summary>
		public void ReleaseStartRunSkillWuDi(float t)
		{
			bReleaseStartRunSkillWuDiFlag = true;
			if (t > 0f) {
				fReleaseStartRunSkillWuDiTime = t;
				ReleaseWuDi ();
			} else {
				bReleaseStartRunSkillWuDiEndless = true;
				bWuDiRelease = true;
				EffectController.GetInstance().PlayWuDiSuDuXianEffect(0f);
				playerSession.SetWuDiReleaseState(true);
				playerSession.SetWuDiRemainTime (0f);
				CameraController.GetInstance ().SetBInWuDi (true);

			}
		}

		public void ReleaseWuDi()
		{
			// Same blocking and length rules as ReleaseCiTie.
			if(bReleaseStartRunSkillWuDiEndless) {
				return;
			}

			if (bWuDiFlag)
			{
				if(bSummonUseWuDi || bReleaseStartRunSkillWuDiFlag)
				{
					if (bSummonUseWuDi) {
						bSummonUseWuDi = false;
						fWuDiReleaseTime = fWuDiRemainTime;
						if (fWuDiReleaseTime < fWuDiDuringTime) {
							fWuDiReleaseTime = fWuDiDuringTime;
						}

						if (fWuDiReleaseTime < fSummonDuringTime) {
							fWuDiReleaseTime = fSummonDuringTime;
						}
					} else {
						if (bReleaseStartRunSkillWuDiFlag) {
							bReleaseStartRunSkillWuDiFlag = false;
							fWuDiReleaseTime = fWuDiRemainTime;
							if (fWuDiReleaseTime < fWuDiDuringTime) {
								fWuDiReleaseTime = fWuDiDuringTime;
							}
							if (fWuDiReleaseTime < fReleaseStartRunSkillWuDiTime) {
								fWuDiReleaseTime = fReleaseStartRunSkillWuDiTime;
							}
						}
					}
				}
				else
				{
					if (fWuDiRemainTime > fWuDiDuringTime) {
						fWuDiReleaseTime = fWuDiRemainTime; // 叠加技能，将之前的时间拿过来
					}
					else {
						fWuDiReleaseTime = fWuDiDuringTime;
					}
				}

				bWuDiUpdateRelease = true;
				bWuDiRelease = true;
				bWuDiPause = false;
				fWuDiReleaseStartTime = Time.time;

				fWuDiPauseStartTime = 0f;
				fWuDiPauseTime = 0f;
				playerSession.SetWuDiReleaseState(true);
				playerSession.SetWuDiReleaseTime(fWuDiReleaseTime);
				playerSession.SetWuDiRemainTime(fWuDiReleaseTime);
				// WuDi also notifies PlayerController and CameraController; StopWuDiSkill reverses
				// both.
				PlayerController.GetInstance().StartReleaseWuDi();
				playerSession.IsGotcdItemPower = true;
				EffectController.GetInstance().PlayWuDiSuDuXianEffect(fWuDiReleaseTime);
				CameraController.GetInstance ().SetBInWuDi (true);
			}
		}

		public bool GetWuDiReleaseStatus()
		{
			return bWuDiRelease;
		}

		// 魅惑降临
		public void InitMeiWeiJiangLin(bool _bMeiWeiJiangLinFlag, float _duringTime)
		{
			bMeiWeiJiangLinFlag = _bMeiWeiJiangLinFlag;
			fMeiWeiJiangLinDuringTime = _duringTime;
		}

		public void SummonUseMeiWeiJiangLin()
		{
			bSummonUseMeiWeiJiangLin = true;
			ReleaseMeiWeiJiangLin ();
		}

		/// <summary>
		/// Same length rules as the other skills, but with no start-run or endless path, so the
		/// summon length is the only extra floor.
		/// </summary>
		public void ReleaseMeiWeiJiangLin()
		{
			if (bMeiWeiJiangLinFlag)
			{
				if(bSummonUseMeiWeiJiangLin)
				{
					bSummonUseMeiWeiJiangLin = false;
					fMeiWeiJiangLinReleaseTime = fMeiWeiJiangLinRemainTime;
					if (fMeiWeiJiangLinReleaseTime < fMeiWeiJiangLinDuringTime) {
						fMeiWeiJiangLinReleaseTime = fMeiWeiJiangLinDuringTime;
					}

					if (fMeiWeiJiangLinReleaseTime < fSummonDuringTime) {
						fMeiWeiJiangLinReleaseTime = fSummonDuringTime;
					}
				}
				else
				{
					if (fMeiWeiJiangLinRemainTime > fMeiWeiJiangLinDuringTime) {
						fMeiWeiJiangLinReleaseTime = fMeiWeiJiangLinRemainTime; // 叠加技能，将之前的时间拿过来
					}
					else {
						fMeiWeiJiangLinReleaseTime = fMeiWeiJiangLinDuringTime;
					}
				}

				bMeiWeiJiangLinUpdateRelease = true;
				bMeiWeiJiangLinRelease = true;
				bMeiWeiJiangLinPause = false;
				fMeiWeiJiangLinReleaseStartTime = Time.time;

				fMeiWeiJiangLinPauseStartTime = 0f;
				fMeiWeiJiangLinPauseTime = 0f;
				playerSession.SetMeiWeiReleaseState(true);
				playerSession.SetMeiWeiJiangLinReleaseTime(fMeiWeiJiangLinReleaseTime);
				playerSession.SetMeiWeiRemainTime(fMeiWeiJiangLinReleaseTime);
				playerSession.IsGotcdItemPower = true;
			}
		}

		public bool GetMeiWeiJiangLinReleaseStatus()
		{
			return bMeiWeiJiangLinRelease;
		}

		/// <summary>
		/// Lengthens later summons and raises the floor for skills they fire. A summon already
		/// running keeps the length it started with.
		/// </summary>
		public void AddSummonTime(float time)
		{
			fSummonDuringTime += time;
		}
		/// <summary>
		/// Stores the summon settings and forwards the cooldown and attack type to
		/// SummonController.
		/// </summary>
		public void InitSummon(bool _bSummonFlag, SummonAttackType type, float _duringTime, float _cdTime)
		{
			bSummonFlag = _bSummonFlag;
			attackType = type;
			fSummonDuringTime = _duringTime;
			attackCDTime = _cdTime;

			SummonController.GetInstance().SetCDTime(attackCDTime);
			SummonController.GetInstance().SetAttackType(attackType);
		}

		public bool GetSummonRelease()
		{
			return bSummonRelease;
		}

		public void ReleaseSummon()
		{
			// Ignored while a summon is released or when player HP is zero.
			if (bSummonRelease) return;
			if (inGameScript.IsPlayerHPZero ()) { // 玩家死亡，不再释放技能
				return;
			}
			if (bSummonFlag)
			{
				bSummonUpdateRelease = true;
				bSummonRelease = true;
				bSummonPause = false;
				fSummonReleaseStartTime = Time.time;
				fSummonReleaseTime = fSummonDuringTime;

				fSummonPauseStartTime = 0f;
				fSummonPauseTime = 0f;

				// fSummonReleaseTime is set before these calls, and each skill fired next uses
				// fSummonDuringTime as its minimum length.
				CreateBeiBao ();
				SummonUseSkill ();
				SummonController.GetInstance().SetSummonView(false);
				AudioController.Instance.PlayEffect (new int[]{ 13000032 });
				SummonController.GetInstance ().SetFirstAttackItemTrue ();
				SummonController.GetInstance ().SendAttack ();
				SummonController.GetInstance ().SetItemAimNull ();

				playerSession.SetSummonReleaseState(true);
				playerSession.SetSummonRemainTime(fSummonDuringTime);
				playerSession.IsGotPetPower = true;
				playerSession.AddTaskCount (TaskType.TASK_UsePetTimes, 1);
			}
		}

		private void CreateBeiBao()
		{
			// The prefab is loaded only when no object exists; later summons reactivate the same
			// object in its earlier placement.
			if (beiBao != null) {
				SetBeiBaoActive(true);
			} else {
				GameObject mbObj = Instantiate (Resources.Load (SummonController.GetInstance ().GetBeiBaoUrl ())) as GameObject;
				// Parent, position, rotation and scale are copied from the player's beiBaoPos
				// transform.
				mbObj.transform.parent = PlayerController.GetInstance ().GetAnimPlayer ().beiBaoParent;
				mbObj.transform.localPosition = PlayerController.GetInstance ().GetAnimPlayer ().beiBaoPos.localPosition;
				mbObj.transform.localEulerAngles = PlayerController.GetInstance ().GetAnimPlayer ().beiBaoPos.localEulerAngles;
				mbObj.transform.localScale = PlayerController.GetInstance ().GetAnimPlayer ().beiBaoPos.localScale;
				beiBao = mbObj.transform;

				mbObj.SetActive (true);
			}
		}

		public void SetBeiBaoActive (bool b)
		{
			if (beiBao != null) {
				beiBao.gameObject.SetActive (b);
			}
		}
		public void DestoryBeiBao ()
		{
			// The field is not cleared, but Unity's null comparison reports a destroyed object as
			// null, so CreateBeiBao loads a fresh copy after destruction.
			if (beiBao != null)
				Destroy (beiBao.gameObject);
		}

		private void SummonUseSkill()
		{
			// Ids map 1 to CiTie, 2 to HuDun, 3 to WuDi, 4 to MeiWeiJiangLin and 5 to the
			// explosion window. Other ids are ignored, and a repeated id fires that skill again.
			int[] array = SummonController.GetInstance().GetSkillIdArray();
			for (int i = 0; i < array.Length; i++) {
				switch (array [i]) {
				case 1:
					{
						SummonUseCiTie();
					}break;
				case 2:
					{
						SummonUseHuDun();
					}break;
				case 4:
					{
						SummonUseMeiWeiJiangLin();
					}break;
				case 3:
					{
						SummonUseWuDi();
					}break;
				case 5:
					{
						InitExplosion(true);
					}break;
				}
			}
		}

		public bool GetSummonReleaseStatus()
		{
			// Reports true while paused, when bSummonRelease is false, which is the difference
			// from GetSummonRelease.
			if (bSummonPause)
				return bSummonPause;
			return bSummonRelease;
		}

		public SummonAttackType GetAttackType()
		{
			return attackType;
		}
	}
}
