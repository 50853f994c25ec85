/*
 * Holds the per-run state of one game session in a single MonoBehaviour that other scripts reach
 * through the static GetInstance accessor. It covers run flags, timers for each skill, score and
 * performance totals, three separate sets of pickup counters, box-tile placement values, and many
 * delegate slots that UI and gameplay scripts register so they can be notified when events are
 * raised here. Most members only store values or forward calls to InGameScript, SkillController,
 * PlayerController, CameraController or GameAssetPool. Awake must run before any caller uses
 * GetInstance. ReStartGame is the one entry point that clears the run state, resets the counters
 * and the box queue, and then tells InGameScript and the UI to reload. A few guide and device
 * flags are stored in PlayerPrefs rather than in fields, so they survive across launches.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace lanrivio
{
    /// <summary>
    /// Acts as a scene-wide singleton. The last instance to run Awake becomes the one that
    /// GetInstance returns, and GetInstance returns null until some instance has run Awake.
    /// </summary>
    public class PlayerSession : MonoBehaviour
    {
        /// <summary>
        /// Assigned only in Awake. Any script that calls GetInstance earlier, for example from its
        /// own Awake when script execution order is not fixed, gets null.
        /// </summary>
        private static PlayerSession instance = null;

        public delegate void ReleaseSkillHandler(int skillId);
        /// <summary>
        /// Raised by the five skill-state setters with the matching item id, and only when a skill
        /// is switched on. Switching a skill off raises nothing.
        /// </summary>
        public ReleaseSkillHandler RefreshReleaseSkill = null;

        public delegate void RefreshBaoXiangHandler(BoxTypeEnum _boxType);
        /// <summary>
        /// Raised by AddCollect_FuBen_BaoXiang_ListCount after each box type is appended to the
        /// list.
        /// </summary>
        public RefreshBaoXiangHandler RefreshBaoXiang = null;

        public delegate void Collect_Diamand_CountHandler(int _addCount);
        /// <summary>
        /// Receives only the amount just added, never the running total. Zero and negative amounts
        /// are dropped before this delegate is reached.
        /// </summary>
        public Collect_Diamand_CountHandler RefreshCollect_Diamand_Count = null;

        public delegate void RefreshTaskHandler(TaskType _type, int _count);
        /// <summary>
        /// Forwarded from AddTaskCount unchanged. When nothing is registered here, task progress
        /// reported through AddTaskCount is lost.
        /// </summary>
        public RefreshTaskHandler RefreshTask = null;

        public delegate void PlayExpressionHandler(int i);
        public PlayExpressionHandler refreshExpression = null;
        public delegate void EnterGetBoxTileHandler();
        public EnterGetBoxTileHandler RefreshEnterGetBoxTile = null;
        /// <summary>
        /// Read and written only through RealBoxTilePos. InitParameter sets it back to 0 on
        /// restart.
        /// </summary>
        private int realBoxTilePos = 0;
        public delegate void PassThroughFuBenHandler();
        public PassThroughFuBenHandler RefreshPassThroughFuBen = null;
        public delegate void FinishGuideTileHandler();
        public FinishGuideTileHandler RefreshFinishGuideTile = null;
        /// <summary>
        /// Cleared by FinishGuideTile only after RefreshFinishGuideTile has run, so handlers called
        /// there still read IsGuideTile as true.
        /// </summary>
        private bool isGuideTile = false;

        /// <summary>
        /// These item ids are sent through RefreshReleaseSkill so a listener can tell which skill
        /// was switched on. The summon value below plays the same role for the summon skill.
        /// </summary>
        public const int BasicItem_CiTie = 12000001;
        public const int BasicItem_HuDun = 12000002;
        public const int BasicItem_WuDi = 12000004;
        public const int BasicItem_ShanDian = 12000003;
        public const int summon = 12345678;

        /// <summary>
        /// Cached in Start. GetPlayerDistance depends on this field, so it fails until Start has
        /// run. GetBInRun does not use it and looks up the controller again on each call.
        /// </summary>
        PlayerController playerController = null;
        float playerTotalRunDistance = 0;
        DateTime playerStartRunTime;
        DateTime playerEndRunTime;

        bool gameState_Ready = false;
        bool gameState_Run = false;
        bool gameState_Pause = false;
        /// <summary>
        /// InitParameter clears all five state flags together. After a restart none of them is
        /// true, including Ready, which only Awake sets.
        /// </summary>
        bool gameState_Death = false;//人物停止状态
        bool gameState_Revive = false;//复活状态

        // 副本条件
        int iEnterFubenTimes = 0;
        /// <summary>
        /// These counters only ever grow through their Add methods, which do no clamping, and
        /// InitParameter sets them back to zero on restart.
        /// </summary>
        int iFuBenSuccessTimes = 0;
        int iEnterAwardMomentTimes = 0;
        int iFuBenGetBaoXiangCount = 0;
        bool bEnterFuBen = false;
        /// <summary>
        /// Not among the fields InitParameter resets, so its value carries over a ReStartGame call.
        /// </summary>
        bool bEnterAwardMoment = false;

        //技能作用标志
        bool bHuDunReleaseState = false;

        /// <summary>
        /// Each skill keeps a state flag plus remaining and release times. This class only stores
        /// the times; SkillController and other callers decide what the numbers mean.
        /// </summary>
        float fHuDunRemainTime = 0;

        float fHuDunReleaseTime = 0;
        bool bCiTieReleaseState = false;

        float fCiTieRemainTime = 0;
        float fCiTieReleaseTime = 0;
        bool bMeiWeiReleaseState = false;
        float fMeiWeiRemainTime = 0;
        float fMeiWeiReleaseTime = 0;
        bool bWuDiReleaseState = false;

        float fWuDiRemainTime = 0;
        float fWuDiReleaseTime = 0;
        bool bSummonReleaseState = false;
        float fSummonRemainTime = 0;
        float fSummonCDTime = 0;
        float fSummonAttackTime = 0;
        int gameBiaoxian = 0;
        int score = 0;
        int hurtAudio = 13000083;//受伤的音效
        /// <summary>
        /// Starts as an empty array, not null, so callers can read Length or loop over it before
        /// any voice list has been assigned.
        /// </summary>
        int[] gameHeroAudio = new int[0];//所有人物语音
        /// <summary>
        /// Starts at -1 and is only written through the write-only Tiaozi property, which also
        /// forwards the value to the registered doTiaoZiEvent handler.
        /// </summary>
        int tiaozi = -1;
        DoTiaoZi doTiaoZiEvent = null;

        float loadingPrograss = 0;

        //是否大朗落下一段落
        bool bigLangDown = false;
        //是否受伤或死亡
        bool isGothurt = false;
        //是否吃到效率道具
        bool isGotcdItemPower = false;
        //是否吃到宠物buff
        bool isGotPetPower = false;
        //是否吃到a体力盒
        bool isGetAbox = false;

        /// <summary>
        /// Returns the instance captured in Awake without any lookup, so it is null before the
        /// first Awake and changes if another PlayerSession wakes later.
        /// </summary>
        public static PlayerSession GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Sets the singleton and marks the session Ready. Because Awake runs before Start, other
        /// scripts can reach the instance from their own Start methods.
        /// </summary>
        void Awake()
        {
            instance = this;
            GameState_Ready = true;
        }

        /// <summary>
        /// Caches the player controller here rather than in Awake so that PlayerController has had
        /// its own Awake first and its instance exists.
        /// </summary>
        void Start()
        {
            playerController = PlayerController.GetInstance();
        }

        /// <summary>
        /// Returns true while the guide has not been completed. PlayerPrefs.GetInt returns 0 for a
        /// key that was never written, so on a fresh install the guide is reported as pending until
        /// SetSceneGuideStatusFalse stores 1.
        /// </summary>
        public bool GetSceneGuideStatus()
        {
            if (PlayerPrefs.GetInt("SceneGuide_001") == 1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Writes 1 under the same key GetSceneGuideStatus reads. From then on that check returns
        /// false, and the value persists across launches through PlayerPrefs.
        /// </summary>
        public void SetSceneGuideStatusFalse()
        {
            PlayerPrefs.SetInt("SceneGuide_001", 1);
        }
        

        #region PlayerState

        public bool GameState_Ready
        {
            get
            {
                return gameState_Ready;
            }
            set
            {
                gameState_Ready = value;
            }
        }

        public bool GameState_Run
        {
            get
            {
                return gameState_Run;
            }
            set
            {
                gameState_Run = value;
            }
        }

        public bool GameState_Pause
        {
            get
            {
                return gameState_Pause;
            }
            set
            {
                gameState_Pause = value;
            }
        }

        public bool GameState_Death
        {
            get
            {
                return gameState_Death;
            }
            set
            {
                gameState_Death = value;
            }
        }

        public bool GameState_Revive
        {
            get
            {
                return gameState_Revive;
            }
            set
            {
                gameState_Revive = value;
            }
        }

        public float GetPlayerTotalRunDistance
        {
            get
            {
                return this.playerTotalRunDistance;
            }
            set
            {
                this.playerTotalRunDistance = value;
            }
        }

        public DateTime PlayerStartRunTime
        {
            get
            {
                return this.playerStartRunTime;
            }
            set
            {
                this.playerStartRunTime = value;
            }
        }

        public DateTime PlayerEndRunTime
        {
            get
            {
                return this.playerEndRunTime;
            }
            set
            {
                this.playerEndRunTime = value;
            }
        }

        /// <summary>
        /// Turns both DateTime values into TimeSpans by their ticks and takes the absolute
        /// difference, so the result is the same whichever time is later. Fractions are dropped by
        /// the int cast: times 90.7 seconds apart give 90. If either time was never set it keeps
        /// the DateTime default, and the result is then the full span from that default to the
        /// other time.
        /// </summary>
        public int GetPlayerTotalRunTime()
        {
            TimeSpan StartTime = new TimeSpan(this.PlayerStartRunTime.Ticks);
            TimeSpan CurrentTime = new TimeSpan(this.PlayerEndRunTime.Ticks);
            TimeSpan dur = CurrentTime.Subtract(StartTime).Duration();//接受到的消耗时间
            return (int)dur.TotalSeconds;
        }

        public float GetPlayerDistance()
        {
            // Measures progress along the z axis from a start offset of 50 units and clamps
            // anything behind it to zero. For example, z = 175.5 gives 125.5, and z = 30 gives 0.
            float distance = playerController.GetPlayerPositon().z - 50f;
            if (distance < 0)
                distance = 0;

            return distance;
        }

        public int GetEnterFuBenTimes()
        {
            return iEnterFubenTimes;
        }

        /// <summary>
        /// Adds the argument rather than incrementing by one, so callers can pass larger steps. A
        /// negative argument lowers the count, since nothing is clamped.
        /// </summary>
        public void AddEnterFuBenTimes(int times)
        {
            iEnterFubenTimes += times;
        }

        public int GetFuBenSuccessTimes()
        {
            return iFuBenSuccessTimes;
        }

        public void AddFuBenSuccessTimes(int times)
        {
            iFuBenSuccessTimes += times;
        }

        public int GetEnterAwardMomentTimes()
        {
            return iEnterAwardMomentTimes;
        }

        public void AddEnterAwardMomentTimes(int times)
        {
            iEnterAwardMomentTimes += times;
        }

        public int GetFuBenGetBaoXiangCount()
        {
            return iFuBenGetBaoXiangCount;
        }

        public void AddFuBenGetBaoXiangCount(int count)
        {
            iFuBenGetBaoXiangCount += count;
        }

        public bool GetEnterFuBen()
        {
            return bEnterFuBen;
        }

        public void SetEnterFuBen(bool b)
        {
            bEnterFuBen = b;
        }

        public bool GetEnterAwardMoment()
        {
            return bEnterAwardMoment;
        }

        /// <summary>
        /// Sets the same flag that GetEnterAwardMoment reads. Callers must use this exact method
        /// name as spelled.
        /// </summary>
        public void SetEneterAwardMoment(bool b)
        {
            bEnterAwardMoment = b;
        }

        /// <summary>
        /// Both this and Revive only forward to InGameScript. The run flags kept in this class are
        /// not changed here.
        /// </summary>
        public void ContinueRun()
        {
            InGameScript.GetInstance().ContinueRun();
        }

        public void Revive()
        {
            InGameScript.GetInstance().ReviveGame();
        }
        #endregion


        #region PlyerSkillControl
        public bool GetHuDunReleaseState()
        {
            return bHuDunReleaseState;
        }

        /// <summary>
        /// Stores the flag first and then, only when turning the skill on, tells
        /// RefreshReleaseSkill listeners the HuDun item id. A listener that reads
        /// GetHuDunReleaseState during the callback therefore already sees true.
        /// </summary>
        public void SetHuDunReleaseState(bool b)
        {
            bHuDunReleaseState = b;
            if (b && RefreshReleaseSkill != null)
                RefreshReleaseSkill(BasicItem_HuDun);
        }

        public float GetHuDunRemainTime()
        {
            return fHuDunRemainTime;
        }

        public void SetHuDunRemainTime(float time)
        {
            fHuDunRemainTime = time;
        }

        public float GetHuDunReleaseTime()
        {
            return fHuDunReleaseTime;
        }

        public void SetHuDunReleaseTime(float time)
        {
            fHuDunReleaseTime = time;
        }

        public bool GetCiTieReleaseState()
        {
            return bCiTieReleaseState;
        }

        /// <summary>
        /// Same pattern as the HuDun setter: the flag is stored first and the CiTie id is announced
        /// only when the skill is turned on.
        /// </summary>
        public void SetCiTieReleaseState(bool b)
        {
            bCiTieReleaseState = b;
            if (b && RefreshReleaseSkill != null)
                RefreshReleaseSkill(BasicItem_CiTie);
        }

        public float GetCiTieRemainTime()
        {
            return fCiTieRemainTime;
        }

        public void SetCiTieRemainTime(float time)
        {
            fCiTieRemainTime = time;
        }

        public float GetCiTieReleaseTime()
        {
            return fCiTieReleaseTime;
        }

        public void SetCiTieReleaseTime(float time)
        {
            fCiTieReleaseTime = time;
        }

        public bool GetMeiWeiReleaseState()
        {
            return bMeiWeiReleaseState;
        }

        /// <summary>
        /// When turned on, this reports the BasicItem_ShanDian id through RefreshReleaseSkill, so
        /// listeners that key on that id react to this skill.
        /// </summary>
        public void SetMeiWeiReleaseState(bool b)
        {
            bMeiWeiReleaseState = b;
            if (b && RefreshReleaseSkill != null)
                RefreshReleaseSkill(BasicItem_ShanDian);
        }

        public float GetMeiWeiRemainTime()
        {
            return fMeiWeiRemainTime;
        }

        public void SetMeiWeiRemainTime(float time)
        {
            fMeiWeiRemainTime = time;
        }

        public float GetMeiWeiReleaseTime()
        {
            return fMeiWeiReleaseTime;
        }

        /// <summary>
        /// Writes the field that GetMeiWeiReleaseTime returns. The setter and getter have different
        /// names, so searches need to cover both.
        /// </summary>
        public void SetMeiWeiJiangLinReleaseTime(float time)
        {
            fMeiWeiReleaseTime = time;
        }

        public bool GetWuDiReleaseState()
        {
            return bWuDiReleaseState;
        }

        /// <summary>
        /// Announces BasicItem_WuDi only on activation. Calling with true twice raises the delegate
        /// twice, because the previous state is not checked.
        /// </summary>
        public void SetWuDiReleaseState(bool b)
        {
            bWuDiReleaseState = b;
            if (b && RefreshReleaseSkill != null)
                RefreshReleaseSkill(BasicItem_WuDi);
        }

        public float GetWuDiRemainTime()
        {
            return fWuDiRemainTime;
        }

        public void SetWuDiRemainTime(float time)
        {
            fWuDiRemainTime = time;
        }

        public float GetWuDiReleaseTime()
        {
            return fWuDiReleaseTime;
        }

        public void SetWuDiReleaseTime(float time)
        {
            fWuDiReleaseTime = time;
        }

        public bool GetSummonReleaseState()
        {
            return bSummonReleaseState;
        }

        /// <summary>
        /// Announces the summon constant only on activation. The CD and attack timers below are
        /// stored separately and are not touched by this setter.
        /// </summary>
        public void SetSummonReleaseState(bool b)
        {
            bSummonReleaseState = b;
            if (b && RefreshReleaseSkill != null)
                RefreshReleaseSkill(PlayerSession.summon);
        }

        public float GetSummonRemainTime()
        {
            return fSummonRemainTime;
        }

        public void SetSummonRemainTime(float time)
        {
            fSummonRemainTime = time;
        }

        public float GetSummonCDTime()
        {
            return fSummonCDTime;
        }

        public void SetSummonCDTime(float time)
        {
            fSummonCDTime = time;
        }

        public float GetSummonAttackTime()
        {
            return fSummonAttackTime;
        }

        public void SetSummonAttackTime(float time)
        {
            fSummonAttackTime = time;
        }

        public int GetBiaoxian()
        {
            return gameBiaoxian;
        }

        /// <summary>
        /// Adds the argument to a running total that InitParameter zeroes on restart. Biaoxian2Star
        /// derives its star count from this total.
        /// </summary>
        public void AddBiaoxian(int biaoxian)
        {
            gameBiaoxian += biaoxian;
        }

        public void AddScore(int _score)
        {
            score += _score;
        }

        public int GetScore()
        {
            return score;
        }

        /// <summary>
        /// Multiplies the accumulated performance value by 0.06 and drops the fraction: 100 gives
        /// 6, and 49 gives 2 (2.94 truncated).
        /// </summary>
        public int Biaoxian2Star()
        {
            //把总分换算成总星星看家的数量
            return (int)(this.GetBiaoxian() * 0.06);
        }

        public int HurtAudio
        {
            get
            {
                return hurtAudio;
            }
            set
            {
                hurtAudio = value;
            }
        }

        public int[] GameHeroAudio
        {
            get
            {
                return gameHeroAudio;
            }
            set
            {
                gameHeroAudio = value;
            }
        }

        /// <summary>
        /// Write-only. Each assignment stores the value and immediately raises doTiaoZiEvent with
        /// it, even when the same value is written again.
        /// </summary>
        public int Tiaozi
        {
            set
            {
                tiaozi = value;
                DoShowStartEvent(tiaozi);
            }
        }

        /// <summary>
        /// This int overload raises the doTiaoZiEvent handler. The parameterless overload further
        /// down raises doShowStartEvent instead, so which handler fires depends on the arguments
        /// passed.
        /// </summary>
        public void DoShowStartEvent(int score)
        {
            if (doTiaoZiEvent != null)
                doTiaoZiEvent(score);
        }

        public delegate void DoTiaoZi(int score);
        /// <summary>
        /// Replaces any handler registered before, so only the most recent caller is notified.
        /// </summary>
        public void SetDoTiaoZiEvent(DoTiaoZi fuc)
        {
            doTiaoZiEvent = fuc;
        }

        public bool BigLangDown
        {
            get
            {
                return bigLangDown;
            }
            set
            {
                bigLangDown = value;
            }
        }

        public bool IsGothurt
        {
            get
            {
                return isGothurt;
            }
            set
            {
                isGothurt = value;
            }
        }

        public bool IsGotcdItemPower
        {
            get
            {
                return isGotcdItemPower;
            }
            set
            {
                isGotcdItemPower = value;
            }
        }

        public bool IsGotPetPower
        {
            get
            {
                return isGotPetPower;
            }
            set
            {
                isGotPetPower = value;
            }
        }
        public bool IsGetAbox
        {
            get
            {
                return isGetAbox;
            }
            set
            {
                isGetAbox = value;
            }
        }
        #endregion

        /// <summary>
        /// Exposed through StartBoxTilePos and set back to 0 by InitParameter on restart.
        /// </summary>
        int startBoxTilePos = 0;

        #region FuBenItemAndObstructCollectCount
        /// <summary>
        /// Public, unlike the Normal and All reset methods, so the FuBen counters can be cleared on
        /// their own between instanced runs. ReStartGame also calls it.
        /// </summary>
        public void ResetFuBenItemAndObstructCollectCount()
        {
            iCollect_FuBen_CiTie_Count = 0;
            iCollect_FuBen_HuDun_Count = 0;
            iCollect_FuBen_ShanDian_Count = 0;
            iCollect_FuBen_ZhaDan_Count = 0;
            iCollect_FuBen_FeiLang_Count = 0;
            iCollect_FuBen_JiTuiLang_Count = 0;
            iCollect_FuBen_YuPaiLang_Count = 0;
            iCollect_FuBen_MianBaoLang_Count = 0;
            iCollect_FuBen_ChuiZiLang_Count = 0;
            iCollect_FuBen_HuiTaiLang_Count = 0;
            iCollect_FuBen_HongTaiLang_Count = 0;
            iCollect_FuBen_BingQiLin_Count = 0;
            iCollect_FuBen_DanGao_Count = 0;
            iCollect_FuBen_TianTianQuan_Count = 0;
            iCollect_FuBen_YuBingGan_Count = 0;
            iCollect_FuBen_JiangBing_Count = 0;
        }
        #endregion

        #region FuBenItemCount
        /// <summary>
        /// These per-item counters for the instanced run are what CalculateFuBenCondition compares
        /// against the target value from InGameScript.
        /// </summary>
        int iCollect_FuBen_CiTie_Count = 0;
        int iCollect_FuBen_HuDun_Count = 0;
        int iCollect_FuBen_ShanDian_Count = 0;
        int iCollect_FuBen_ZhaDan_Count = 0;
        int iCollect_FuBen_FeiLang_Count = 0;
        int iCollect_FuBen_JiTuiLang_Count = 0;
        int iCollect_FuBen_YuPaiLang_Count = 0;
        int iCollect_FuBen_MianBaoLang_Count = 0;
        int iCollect_FuBen_ChuiZiLang_Count = 0;
        int iCollect_FuBen_HuiTaiLang_Count = 0;
        int iCollect_FuBen_HongTaiLang_Count = 0;
        int iCollect_FuBen_BingQiLin_Count = 0;
        int iCollect_FuBen_DanGao_Count = 0;
        int iCollect_FuBen_TianTianQuan_Count = 0;
        int iCollect_FuBen_YuBingGan_Count = 0;
        int iCollect_FuBen_JiangBing_Count = 0;

        public int GetCollect_FuBen_CiTie_Count()
        {
            return iCollect_FuBen_CiTie_Count;
        }

        /// <summary>
        /// Like every Add method in the three counter families, this adds the argument with no
        /// lower bound, so a negative value subtracts.
        /// </summary>
        public void AddCollect_FuBen_CiTie_Count(int iCount)
        {
            iCollect_FuBen_CiTie_Count += iCount;
        }

        public int GetCollect_FuBen_HuDun_Count()
        {
            return iCollect_FuBen_HuDun_Count;
        }

        public void AddCollect_FuBen_HuDun_Count(int iCount)
        {
            iCollect_FuBen_HuDun_Count += iCount;
        }

        public int GetCollect_FuBen_ShanDian_Count()
        {
            return iCollect_FuBen_ShanDian_Count;
        }

        public void AddCollect_FuBen_ShanDian_Count(int iCount)
        {
            iCollect_FuBen_ShanDian_Count += iCount;
        }

        public int GetCollect_FuBen_ZhaDan_Count()
        {
            return iCollect_FuBen_ZhaDan_Count;
        }

        public void AddCollect_FuBen_ZhaDan_Count(int iCount)
        {
            iCollect_FuBen_ZhaDan_Count += iCount;
        }

        public int GetCollect_FuBen_FeiLang_Count()
        {
            return iCollect_FuBen_FeiLang_Count;
        }

        public void AddCollect_FuBen_FeiLang_Count(int iCount)
        {
            iCollect_FuBen_FeiLang_Count += iCount;
        }

        public int GetCollect_FuBen_JiTuiLang_Count()
        {
            return iCollect_FuBen_JiTuiLang_Count;
        }

        public void AddCollect_FuBen_JiTuiLang_Count(int iCount)
        {
            iCollect_FuBen_JiTuiLang_Count += iCount;
        }

        public int GetCollect_FuBen_YuPaiLang_Count()
        {
            return iCollect_FuBen_YuPaiLang_Count;
        }

        public void AddCollect_FuBen_YuPaiLang_Count(int iCount)
        {
            iCollect_FuBen_YuPaiLang_Count += iCount;
        }

        public int GetCollect_FuBen_MianBaoLang_Count()
        {
            return iCollect_FuBen_MianBaoLang_Count;
        }

        public void AddCollect_FuBen_MianBaoLang_Count(int iCount)
        {
            iCollect_FuBen_MianBaoLang_Count += iCount;
        }

        public int GetCollect_FuBen_ChuiZiLang_Count()
        {
            return iCollect_FuBen_ChuiZiLang_Count;
        }

        public void AddCollect_FuBen_ChuiZiLang_Count(int iCount)
        {
            iCollect_FuBen_ChuiZiLang_Count += iCount;
        }

        public int GetCollect_FuBen_HuiTaiLang_Count()
        {
            return iCollect_FuBen_HuiTaiLang_Count;
        }

        public void AddCollect_FuBen_HuiTaiLang_Count(int iCount)
        {
            iCollect_FuBen_HuiTaiLang_Count += iCount;
        }

        public int GetCollect_FuBen_HongTaiLang_Count()
        {
            return iCollect_FuBen_HongTaiLang_Count;
        }

        public void AddCollect_FuBen_HongTaiLang_Count(int iCount)
        {
            iCollect_FuBen_HongTaiLang_Count += iCount;
        }

        public int GetCollect_FuBen_BingQiLin_Count()
        {
            return iCollect_FuBen_BingQiLin_Count;
        }

        public void AddCollect_FuBen_BingQiLin_Count(int iCount)
        {
            iCollect_FuBen_BingQiLin_Count += iCount;
        }

        public int GetCollect_FuBen_DanGao_Count()
        {
            return iCollect_FuBen_DanGao_Count;
        }

        public void AddCollect_FuBen_DanGao_Count(int iCount)
        {
            iCollect_FuBen_DanGao_Count += iCount;
        }

        public int GetCollect_FuBen_TianTianQuan_Count()
        {
            return iCollect_FuBen_TianTianQuan_Count;
        }

        public void AddCollect_FuBen_TianTianQuan_Count(int iCount)
        {
            iCollect_FuBen_TianTianQuan_Count += iCount;
        }

        public int GetCollect_FuBen_YuBingGan_Count()
        {
            return iCollect_FuBen_YuBingGan_Count;
        }

        public void AddCollect_FuBen_YuBingGan_Count(int iCount)
        {
            iCollect_FuBen_YuBingGan_Count += iCount;
        }

        public int GetCollect_FuBen_JiangBing_Count()
        {
            return iCollect_FuBen_JiangBing_Count;
        }

        public void AddCollect_FuBen_JiangBing_Count(int iCount)
        {
            iCollect_FuBen_JiangBing_Count += iCount;
        }

        /// <summary>
        /// Keeps every box type in the order it was added, duplicates included. ReStartGame first
        /// clears this list and then replaces it with a new one. A reference obtained earlier from
        /// the getter is left empty and no longer receives additions.
        /// </summary>
        List<BoxTypeEnum> iCollect_FuBen_BaoXiang_ListCount = new List<BoxTypeEnum>();//添加宝箱列表
        /// <summary>
        /// Returns the live list, not a copy, so a caller that modifies it changes the session
        /// state directly.
        /// </summary>
        public List<BoxTypeEnum> GetCollect_FuBen_BaoXiang_ListCount()
        {
            return iCollect_FuBen_BaoXiang_ListCount;
        }

        /// <summary>
        /// Appends before notifying, so a RefreshBaoXiang handler that reads the list already finds
        /// the new entry at the end.
        /// </summary>
        public void AddCollect_FuBen_BaoXiang_ListCount(BoxTypeEnum iCount)
        {
            iCollect_FuBen_BaoXiang_ListCount.Add(iCount);
            if(RefreshBaoXiang != null)
            {
                RefreshBaoXiang(iCount);
            }
        }
        #endregion
        #region AddCollect_Diamand_Count
        int iCollect_Diamand_Count = 0;//获得钻石数量
        /// <summary>
        /// Ignores zero and negative amounts entirely. For example, adding 3 raises the total by 3
        /// and passes 3 to the listener, while adding 0 or -2 changes nothing and raises nothing.
        /// </summary>
        public void AddCollect_Diamand_Count(int _addCount)
        {
            if(_addCount > 0)
            {
                iCollect_Diamand_Count += _addCount;
                if(RefreshCollect_Diamand_Count != null)
                {
                    RefreshCollect_Diamand_Count(_addCount);
                }
            }
        }
        #endregion

        #region NormalItemAndObstructCollectCount
        /// <summary>
        /// Private and called only from ReStartGame, so these Normal counters last for a whole
        /// session until restart.
        /// </summary>
        void ResetNormalItemAndObstructCollectCount()
        {
            iCollect_Normal_CiTie_Count = 0;
            iCollect_Normal_HuDun_Count = 0;
            iCollect_Normal_ShanDian_Count = 0;
            iCollect_Normal_ZhaDan_Count = 0;
            iCollect_Normal_FeiLang_Count = 0;
            iCollect_Normal_JiTuiLang_Count = 0;
            iCollect_Normal_YuPaiLang_Count = 0;
            iCollect_Normal_MianBaoLang_Count = 0;
            iCollect_Normal_ChuiZiLang_Count = 0;
            iCollect_Normal_HuiTaiLang_Count = 0;
            iCollect_Normal_HongTaiLang_Count = 0;
            iCollect_Normal_BingQiLin_Count = 0;
            iCollect_Normal_DanGao_Count = 0;
            iCollect_Normal_TianTianQuan_Count = 0;
            iCollect_Normal_YuBingGan_Count = 0;
            iCollect_Normal_JiangBing_Count = 0;
        }
        #endregion

        #region NormalItemCount
        /// <summary>
        /// This family mirrors the FuBen counters item by item but is kept apart from them.
        /// CalculateFuBenCondition does not read it.
        /// </summary>
        int iCollect_Normal_CiTie_Count = 0;
        int iCollect_Normal_HuDun_Count = 0;
        int iCollect_Normal_ShanDian_Count = 0;
        int iCollect_Normal_ZhaDan_Count = 0;
        int iCollect_Normal_FeiLang_Count = 0;
        int iCollect_Normal_JiTuiLang_Count = 0;
        int iCollect_Normal_YuPaiLang_Count = 0;
        int iCollect_Normal_MianBaoLang_Count = 0;
        int iCollect_Normal_ChuiZiLang_Count = 0;
        int iCollect_Normal_HuiTaiLang_Count = 0;
        int iCollect_Normal_HongTaiLang_Count = 0;
        int iCollect_Normal_BingQiLin_Count = 0;
        int iCollect_Normal_DanGao_Count = 0;
        int iCollect_Normal_TianTianQuan_Count = 0;
        int iCollect_Normal_YuBingGan_Count = 0;
        int iCollect_Normal_JiangBing_Count = 0;

        public int GetCollect_Normal_CiTie_Count()
        {
            return iCollect_Normal_CiTie_Count;
        }

        public void AddCollect_Normal_CiTie_Count(int iCount)
        {
            iCollect_Normal_CiTie_Count += iCount;
        }

        public int GetCollect_Normal_HuDun_Count()
        {
            return iCollect_Normal_HuDun_Count;
        }

        public void AddCollect_Normal_HuDun_Count(int iCount)
        {
            iCollect_Normal_HuDun_Count += iCount;
        }

        public int GetCollect_Normal_ShanDian_Count()
        {
            return iCollect_Normal_ShanDian_Count;
        }

        public void AddCollect_Normal_ShanDian_Count(int iCount)
        {
            iCollect_Normal_ShanDian_Count += iCount;
        }

        public int GetCollect_Normal_ZhaDan_Count()
        {
            return iCollect_Normal_ZhaDan_Count;
        }

        public void AddCollect_Normal_ZhaDan_Count(int iCount)
        {
            iCollect_Normal_ZhaDan_Count += iCount;
        }

        public int GetCollect_Normal_FeiLang_Count()
        {
            return iCollect_Normal_FeiLang_Count;
        }

        public void AddCollect_Normal_FeiLang_Count(int iCount)
        {
            iCollect_Normal_FeiLang_Count += iCount;
        }

        public int GetCollect_Normal_JiTuiLang_Count()
        {
            return iCollect_Normal_JiTuiLang_Count;
        }

        public void AddCollect_Normal_JiTuiLang_Count(int iCount)
        {
            iCollect_Normal_JiTuiLang_Count += iCount;
        }

        public int GetCollect_Normal_YuPaiLang_Count()
        {
            return iCollect_Normal_YuPaiLang_Count;
        }

        public void AddCollect_Normal_YuPaiLang_Count(int iCount)
        {
            iCollect_Normal_YuPaiLang_Count += iCount;
        }

        public int GetCollect_Normal_MianBaoLang_Count()
        {
            return iCollect_Normal_MianBaoLang_Count;
        }

        public void AddCollect_Normal_MianBaoLang_Count(int iCount)
        {
            iCollect_Normal_MianBaoLang_Count += iCount;
        }

        public int GetCollect_Normal_ChuiZiLang_Count()
        {
            return iCollect_Normal_ChuiZiLang_Count;
        }

        public void AddCollect_Normal_ChuiZiLang_Count(int iCount)
        {
            iCollect_Normal_ChuiZiLang_Count += iCount;
        }

        public int GetCollect_Normal_HuiTaiLang_Count()
        {
            return iCollect_Normal_HuiTaiLang_Count;
        }

        public void AddCollect_Normal_HuiTaiLang_Count(int iCount)
        {
            iCollect_Normal_HuiTaiLang_Count += iCount;
        }

        public int GetCollect_Normal_HongTaiLang_Count()
        {
            return iCollect_Normal_HongTaiLang_Count;
        }

        public void AddCollect_Normal_HongTaiLang_Count(int iCount)
        {
            iCollect_Normal_HongTaiLang_Count += iCount;
        }

        public int GetCollect_Normal_BingQiLin_Count()
        {
            return iCollect_Normal_BingQiLin_Count;
        }

        public void AddCollect_Normal_BingQiLin_Count(int iCount)
        {
            iCollect_Normal_BingQiLin_Count += iCount;
        }

        public int GetCollect_Normal_DanGao_Count()
        {
            return iCollect_Normal_DanGao_Count;
        }

        public void AddCollect_Normal_DanGao_Count(int iCount)
        {
            iCollect_Normal_DanGao_Count += iCount;
        }

        public int GetCollect_Normal_TianTianQuan_Count()
        {
            return iCollect_Normal_TianTianQuan_Count;
        }

        public void AddCollect_Normal_TianTianQuan_Count(int iCount)
        {
            iCollect_Normal_TianTianQuan_Count += iCount;
        }

        public int GetCollect_Normal_YuBingGan_Count()
        {
            return iCollect_Normal_YuBingGan_Count;
        }

        public void AddCollect_Normal_YuBingGan_Count(int iCount)
        {
            iCollect_Normal_YuBingGan_Count += iCount;
        }

        public int GetCollect_Normal_JiangBing_Count()
        {
            return iCollect_Normal_JiangBing_Count;
        }

        public void AddCollect_Normal_JiangBing_Count(int iCount)
        {
            iCollect_Normal_JiangBing_Count += iCount;
        }
        #endregion

        #region AllItemAndObstructCollectCount
        /// <summary>
        /// Covers two more items than the other two families (ShiTouPai and MuTouPai). Like the
        /// Normal reset, it runs only from ReStartGame.
        /// </summary>
        void ResetAllItemAndObstructCollectCount()
        {
            iCollect_All_CiTie_Count = 0;
            iCollect_All_HuDun_Count = 0;
            iCollect_All_ShanDian_Count = 0;
            iCollect_All_ZhaDan_Count = 0;
            iCollect_All_FeiLang_Count = 0;
            iCollect_All_JiTuiLang_Count = 0;
            iCollect_All_YuPaiLang_Count = 0;
            iCollect_All_MianBaoLang_Count = 0;
            iCollect_All_ChuiZiLang_Count = 0;
            iCollect_All_HuiTaiLang_Count = 0;
            iCollect_All_HongTaiLang_Count = 0;
            iCollect_All_BingQiLin_Count = 0;
            iCollect_All_DanGao_Count = 0;
            iCollect_All_TianTianQuan_Count = 0;
            iCollect_All_YuBingGan_Count = 0;
            iCollect_All_JiangBing_Count = 0;
            iCollect_All_ShiTouPai_Count = 0;
            iCollect_All_MuTouPai_Count = 0;
        }
        #endregion

        #region AllItemCount
        /// <summary>
        /// Totals across the whole run. Each has its own Add method, and nothing here updates them
        /// from the FuBen or Normal counters.
        /// </summary>
        int iCollect_All_CiTie_Count = 0;//游戏中收集的磁铁数量
        int iCollect_All_HuDun_Count = 0;//游戏中收集的护盾数量
        int iCollect_All_ShanDian_Count = 0;//游戏中收集的闪电数量
        int iCollect_All_ZhaDan_Count = 0;//游戏中收集的炸弹数量
        int iCollect_All_FeiLang_Count = 0;//游戏中收集的废包子数量
        int iCollect_All_JiTuiLang_Count = 0;//游戏中收集的鸡腿数量
        int iCollect_All_YuPaiLang_Count = 0;//游戏中收集的鱼骨头数量
        int iCollect_All_MianBaoLang_Count = 0;//游戏中收集的面包数量
        int iCollect_All_ChuiZiLang_Count = 0;//游戏中收集的锤子数量
        int iCollect_All_HuiTaiLang_Count = 0;//游戏中收集的灰太狼数量
        int iCollect_All_HongTaiLang_Count = 0;//游戏中收集的红太狼数量
        int iCollect_All_BingQiLin_Count = 0;//游戏中收集的冰淇淋数量
        int iCollect_All_DanGao_Count = 0;//游戏中收集的蛋糕数量
        int iCollect_All_TianTianQuan_Count = 0;//游戏中收集的甜甜圈数量
        int iCollect_All_YuBingGan_Count = 0;//游戏中收集的鱼饼干数量
        int iCollect_All_JiangBing_Count = 0;//游戏中收集的酱饼数量
        int iCollect_All_ShiTouPai_Count = 0;//游戏中收集的石头派数量
        int iCollect_All_MuTouPai_Count = 0;//游戏中收集的木头派数量

        public int GetCollect_All_CiTie_Count()
        {
            return iCollect_All_CiTie_Count;
        }

        public void AddCollect_All_CiTie_Count(int iCount)
        {
            iCollect_All_CiTie_Count += iCount;
        }

        public int GetCollect_All_HuDun_Count()
        {
            return iCollect_All_HuDun_Count;
        }

        public void AddCollect_All_HuDun_Count(int iCount)
        {
            iCollect_All_HuDun_Count += iCount;
        }

        public int GetCollect_All_ShanDian_Count()
        {
            return iCollect_All_ShanDian_Count;
        }

        public void AddCollect_All_ShanDian_Count(int iCount)
        {
            iCollect_All_ShanDian_Count += iCount;
        }

        public int GetCollect_All_ZhaDan_Count()
        {
            return iCollect_All_ZhaDan_Count;
        }

        public void AddCollect_All_ZhaDan_Count(int iCount)
        {
            iCollect_All_ZhaDan_Count += iCount;
        }

        public int GetCollect_All_FeiLang_Count()
        {
            return iCollect_All_FeiLang_Count;
        }

        public void AddCollect_All_FeiLang_Count(int iCount)
        {
            iCollect_All_FeiLang_Count += iCount;
        }

        public int GetCollect_All_JiTuiLang_Count()
        {
            return iCollect_All_JiTuiLang_Count;
        }

        public void AddCollect_All_JiTuiLang_Count(int iCount)
        {
            iCollect_All_JiTuiLang_Count += iCount;
        }

        public int GetCollect_All_YuPaiLang_Count()
        {
            return iCollect_All_YuPaiLang_Count;
        }

        public void AddCollect_All_YuPaiLang_Count(int iCount)
        {
            iCollect_All_YuPaiLang_Count += iCount;
        }

        public int GetCollect_All_MianBaoLang_Count()
        {
            return iCollect_All_MianBaoLang_Count;
        }

        public void AddCollect_All_MianBaoLang_Count(int iCount)
        {
            iCollect_All_MianBaoLang_Count += iCount;
        }

        public int GetCollect_All_ChuiZiLang_Count()
        {
            return iCollect_All_ChuiZiLang_Count;
        }

        public void AddCollect_All_ChuiZiLang_Count(int iCount)
        {
            iCollect_All_ChuiZiLang_Count += iCount;
        }

        public int GetCollect_All_HuiTaiLang_Count()
        {
            return iCollect_All_HuiTaiLang_Count;
        }

        public void AddCollect_All_HuiTaiLang_Count(int iCount)
        {
            iCollect_All_HuiTaiLang_Count += iCount;
        }

        public int GetCollect_All_HongTaiLang_Count()
        {
            return iCollect_All_HongTaiLang_Count;
        }

        public void AddCollect_All_HongTaiLang_Count(int iCount)
        {
            iCollect_All_HongTaiLang_Count += iCount;
        }

        public int GetCollect_All_BingQiLin_Count()
        {
            return iCollect_All_BingQiLin_Count;
        }

        public void AddCollect_All_BingQiLin_Count(int iCount)
        {
            iCollect_All_BingQiLin_Count += iCount;
        }

        public int GetCollect_All_DanGao_Count()
        {
            return iCollect_All_DanGao_Count;
        }

        public void AddCollect_All_DanGao_Count(int iCount)
        {
            iCollect_All_DanGao_Count += iCount;
        }

        public int GetCollect_All_TianTianQuan_Count()
        {
            return iCollect_All_TianTianQuan_Count;
        }

        public void AddCollect_All_TianTianQuan_Count(int iCount)
        {
            iCollect_All_TianTianQuan_Count += iCount;
        }

        public int GetCollect_All_YuBingGan_Count()
        {
            return iCollect_All_YuBingGan_Count;
        }

        public void AddCollect_All_YuBingGan_Count(int iCount)
        {
            iCollect_All_YuBingGan_Count += iCount;
        }

        public int GetCollect_All_JiangBing_Count()
        {
            return iCollect_All_JiangBing_Count;
        }

        public void AddCollect_All_JiangBing_Count(int iCount)
        {
            iCollect_All_JiangBing_Count += iCount;
        }

        public int GetCollect_All_ShiTouPai_Count()
        {
            return iCollect_All_ShiTouPai_Count;
        }

        public void AddCollect_All_ShiTouPai_Count(int iCount)
        {
            iCollect_All_ShiTouPai_Count += iCount;
        }

        public int GetCollect_All_MuTouPai_Count()
        {
            return iCollect_All_MuTouPai_Count;
        }

        public void AddCollect_All_MuTouPai_Count(int iCount)
        {
            iCollect_All_MuTouPai_Count += iCount;
        }

        #endregion
        
        /// <summary>
        /// Looks up the condition id of the current instance in InGameScript, compares the matching
        /// FuBen counter with the required value using greater-or-equal, and writes the pass or
        /// fail result back to InGameScript. It must run after the FuBen counters have been filled
        /// and before ResetFuBenItemAndObstructCollectCount clears them.
        /// </summary>
        public void CalculateFuBenCondition()
        {
            //判断副本结束是否成功
            switch(InGameScript.GetInstance().GetFuBenCondition())
            {
                // Counts as passed with no count check.
                case 52012://炸弹
                    //成功
                    InGameScript.GetInstance().SetFinishFuBenCondition(true);
                    break;
                case 52008://废包子
                    // Reaching the target exactly counts as success. For example, a target of 5
                    // with 5 collected passes, and 4 collected fails.
                    if(iCollect_FuBen_FeiLang_Count >= InGameScript.GetInstance().GetFuBenConditionValue())
                    {
                        //成功
                        InGameScript.GetInstance().SetFinishFuBenCondition(true);
                    }
                    else
                    {
                        //失败
                        InGameScript.GetInstance().SetFinishFuBenCondition(false);
                    }
                    break;
                case 52009://急推浪
                    if (iCollect_FuBen_JiTuiLang_Count >= InGameScript.GetInstance().GetFuBenConditionValue())
                    {
                        //成功
                        InGameScript.GetInstance().SetFinishFuBenCondition(true);
                    }
                    else
                    {
                        //失败
                        InGameScript.GetInstance().SetFinishFuBenCondition(false);
                    }
                    break;
                case 52007://普通狼总数
                    // Sums five FuBen counters. For example, 3 + 2 + 0 + 1 + 4 = 10 against a
                    // target of 10 passes, and against 11 it fails.
                    if ((iCollect_FuBen_ChuiZiLang_Count + iCollect_FuBen_FeiLang_Count + iCollect_FuBen_JiTuiLang_Count + iCollect_FuBen_MianBaoLang_Count + iCollect_FuBen_YuPaiLang_Count) >= InGameScript.GetInstance().GetFuBenConditionValue())
                    {
                        //成功
                        InGameScript.GetInstance().SetFinishFuBenCondition(true);
                    }
                    else
                    {
                        //失败
                        InGameScript.GetInstance().SetFinishFuBenCondition(false);
                    }
                    break;
                case 52011://面包狼
                    if (iCollect_FuBen_MianBaoLang_Count >= InGameScript.GetInstance().GetFuBenConditionValue())
                    {
                        //成功
                        InGameScript.GetInstance().SetFinishFuBenCondition(true);
                    }
                    else
                    {
                        //失败
                        InGameScript.GetInstance().SetFinishFuBenCondition(false);
                    }
                    break;
                case 52010://鱼骨头
                    if (iCollect_FuBen_YuPaiLang_Count >= InGameScript.GetInstance().GetFuBenConditionValue())
                    {
                        //成功
                        InGameScript.GetInstance().SetFinishFuBenCondition(true);
                    }
                    else
                    {
                        //失败
                        InGameScript.GetInstance().SetFinishFuBenCondition(false);
                    }
                    break;
                case 52002://冰淇淋
                    if (iCollect_FuBen_BingQiLin_Count >= InGameScript.GetInstance().GetFuBenConditionValue())
                    {
                        //成功
                        InGameScript.GetInstance().SetFinishFuBenCondition(true);
                    }
                    else
                    {
                        //失败
                        InGameScript.GetInstance().SetFinishFuBenCondition(false);
                    }
                    break;
                case 52003://蛋糕
                    if (iCollect_FuBen_DanGao_Count >= InGameScript.GetInstance().GetFuBenConditionValue())
                    {
                        //成功
                        InGameScript.GetInstance().SetFinishFuBenCondition(true);
                    }
                    else
                    {
                        //失败
                        InGameScript.GetInstance().SetFinishFuBenCondition(false);
                    }
                    break;
                case 52006://酱饼
                    if (iCollect_FuBen_JiangBing_Count >= InGameScript.GetInstance().GetFuBenConditionValue())
                    {
                        //成功
                        InGameScript.GetInstance().SetFinishFuBenCondition(true);
                    }
                    else
                    {
                        //失败
                        InGameScript.GetInstance().SetFinishFuBenCondition(false);
                    }
                    break;
                // Writes no result, so InGameScript keeps whatever value it had. The same is true
                // for any id that no case here matches.
                case 52001://任意吃一种狼
                    break;
                case 52004://甜甜圈
                    if (iCollect_FuBen_TianTianQuan_Count >= InGameScript.GetInstance().GetFuBenConditionValue())
                    {
                        //成功
                        InGameScript.GetInstance().SetFinishFuBenCondition(true);
                    }
                    else
                    {
                        //失败
                        InGameScript.GetInstance().SetFinishFuBenCondition(false);
                    }
                    break;
                case 52005://鱼饼干
                    if (iCollect_FuBen_YuBingGan_Count >= InGameScript.GetInstance().GetFuBenConditionValue())
                    {
                        //成功
                        InGameScript.GetInstance().SetFinishFuBenCondition(true);
                    }
                    else
                    {
                        //失败
                        InGameScript.GetInstance().SetFinishFuBenCondition(false);
                    }
                    break;
            }
        }

        #region PlayerSkill
        /// <summary>
        /// The Init methods in this region do nothing here except forward to the owning
        /// controller's singleton. They need those controllers to exist in the scene when they are
        /// called.
        /// </summary>
        public void InitHero()
        {
            PlayerController.GetInstance().InitPlayer();
        }

        public void InitPet()
        {
            SummonController.GetInstance().InitSummonInfo();
        }

        public void InitDoubleJump(bool b)
        {
            SkillController.GetInstance().InitDoubleJump(b);
        }

        /// <summary>
        /// Always passes true as the enable argument. Only the duration comes from the caller.
        /// </summary>
        public void InitCiTie(float time)
        {
            SkillController.GetInstance().InitCiTie(true, time);
        }

        public void InitHuDun(float time)
        {
            SkillController.GetInstance().InitHuDun(true, time);
        }

        public void InitWuDi(float time)
        {
            SkillController.GetInstance().InitWuDi(true, time);
        }

        public void InitMeiWeiJiangLin(float time)
        {
            SkillController.GetInstance().InitMeiWeiJiangLin(true, time);
        }

        public void InitPlayerHP(int count)
        {
            InGameScript.GetInstance().InitPlayerHP(count);
        }

        public void AddPlayerHP(int count)
        {
            InGameScript.GetInstance().AddPlayerHP(count);
        }

        /// <summary>
        /// Passes the attack type, duration and cooldown to SkillController unchanged, with the
        /// enable argument fixed to true.
        /// </summary>
        public void InitSummon(SummonAttackType type, float time, float cd)
        {
            SkillController.GetInstance().InitSummon(true, type, time, cd);
        }

        public void AddSummonTime(float time)
        {
            SkillController.GetInstance().AddSummonTime(time);
        }
        #endregion

        /// <summary>
        /// The order matters. iCreateTimes is set back to 1 so no box tile is allowed until
        /// SetIsAllowCreateBoxTile runs again. InitParameter clears the run fields and the box
        /// queue. All three counter families are zeroed. Only after that is InGameScript restarted
        /// and the UI reloaded, so both read fresh values.
        /// </summary>
        public void ReStartGame()
        {
            iCreateTimes = 1;
            InitParameter();

            ResetNormalItemAndObstructCollectCount();
            // Replaces the list that InitParameter has just cleared, so holders of the old
            // reference keep an empty list that is no longer updated.
            iCollect_FuBen_BaoXiang_ListCount = new List<BoxTypeEnum>();
            ResetFuBenItemAndObstructCollectCount();
            ResetAllItemAndObstructCollectCount();
            InGameScript.GetInstance().ReStart();

            if (reloadUI != null)
            {
                reloadUI();
            }
        }
        
        /// <summary>
        /// Resets run flags, instance counters, skill timers, score, the box queue and the box
        /// positions, with nextBoxPos going back to its starting 500. Fields not listed here, such
        /// as the diamond total, bEnterAwardMoment, bInUI and the map-loading flags, keep their
        /// values through a restart.
        /// </summary>
        private void InitParameter()
        {
            gameState_Ready = false;
            gameState_Run = false;
            gameState_Pause = false;
            gameState_Death = false;
            gameState_Revive = false;

            iEnterFubenTimes = 0;
            iFuBenSuccessTimes = 0;
            iEnterAwardMomentTimes = 0;
            iFuBenGetBaoXiangCount = 0;

            bEnterFuBen = false;

            bHuDunReleaseState = false;
            fHuDunRemainTime = 0;
            fHuDunReleaseTime = 0;
            bCiTieReleaseState = false;
            fCiTieRemainTime = 0;
            fCiTieReleaseTime = 0;
            bMeiWeiReleaseState = false;
            fMeiWeiRemainTime = 0;
            fMeiWeiReleaseTime = 0;
            bWuDiReleaseState = false;
            fWuDiRemainTime = 0;
            fWuDiReleaseTime = 0;
            bSummonReleaseState = false;
            fSummonRemainTime = 0;
            fSummonCDTime = 0;
            fSummonAttackTime = 0;
            gameBiaoxian = 0;

            iCollect_FuBen_BaoXiang_ListCount.Clear();
            
            // Emptying the queue makes the next GetBoxTypeFromQueue call build and shuffle a new
            // bag of 50, so each run starts a new cycle.
            BoxTypeQueue.Clear();
            score = 0;
            
            startBoxTilePos = 0;
            
            nextBoxPos = 500;
            realBoxTilePos = 0;
        }

        bool bStartMapStepCameraPointDected = false;
        /// <summary>
        /// Public and not reset by InitParameter. Once set, later ClickStartGame calls skip the
        /// pool initialisation and go straight to the camera switch.
        /// </summary>
        public bool initMapTileAfterStartGameFinishFlag = false;
        private bool bFinishLoadMapTile = false;
        public void SetStartMapStepCameraPointDetced(bool b)
        {
            bStartMapStepCameraPointDected = b;
        }

        public bool GetStartMapStepCameraPointDetced()
        {
            return bStartMapStepCameraPointDected;
        }

        public void SetFinishLoadMapTile(bool b)
        {
            bFinishLoadMapTile = b;
        }

        /// <summary>
        /// Polls itself every 0.1 seconds while the map tiles are still loading. On the first entry
        /// after loading it sets the flag and asks GameAssetPool to initialise the tiles, passing
        /// this method as the argument. When it is entered again with the flag set, it starts the
        /// camera switch and sets the camera-point flag.
        /// </summary>
        public void ClickStartGame()
        {
            if (bFinishLoadMapTile)
            {
                if (!initMapTileAfterStartGameFinishFlag) {
                    initMapTileAfterStartGameFinishFlag = true;
                    GameAssetPool.GetInstance().InitMapTileAfterStartGame(ClickStartGame);
                } else {
                    CameraController.GetInstance().SetBSwitchTrue();
                    bStartMapStepCameraPointDected = true;
                }
            }
            else
            {
                // Invoke finds the method by its name string, so renaming ClickStartGame without
                // updating this string stops the polling.
                Invoke("ClickStartGame", 0.1f);
            }
        }

        bool bInUI = false;
        public bool GetBInUI()
        {
            return bInUI;
        }

        /// <summary>
        /// Only sets the flag to true; nothing in this class clears it again.
        /// </summary>
        public void ClickUIEnterGame()
        {
            this.bInUI = true;
        }
        
        public delegate void UseItemGroupUI();
        UseItemGroupUI doUseItemGroupUI = null;
        /// <summary>
        /// This pattern repeats for each UI hook below. The Set method replaces the single stored
        /// handler, and the Do method invokes it only when one is registered, because invoking a
        /// null delegate throws.
        /// </summary>
        public void DoUseItemGroupUI()
        {
            if (doUseItemGroupUI != null)
            {
                doUseItemGroupUI();
            }
        }

        public void SetUseItemGroupUI(UseItemGroupUI fuc)
        {
            doUseItemGroupUI = fuc;
        }

        public delegate void PlayGameUI();
        PlayGameUI doPlayGameUI = null;
        public void DoPlayGameUI()
        {
            if (doPlayGameUI != null)
            {
                doPlayGameUI();
            }
        }

        public void SetPlayGameUI(PlayGameUI fuc)
        {
            doPlayGameUI = fuc;
        }

        public delegate void CountDownUI();
        CountDownUI doCountDownUI = null;
        public void DoCountDownUI()
        {
            if (doCountDownUI != null)
            {
                doCountDownUI();
            }
        }

        public void SetDoCountDownUI(CountDownUI fuc)
        {
            doCountDownUI = fuc;
        }

        public delegate void EnterFuBenViewUI();
        public EnterFuBenViewUI doEnterFuBenViewUI = null;
        public void DoEnterFuBenViewUI()
        {
            if (doEnterFuBenViewUI != null)
            {
                doEnterFuBenViewUI();
            }
        }

        public void SetDoEnterFuBenViewUI(EnterFuBenViewUI fuc)
        {
            doEnterFuBenViewUI = fuc;
        }

        /// <summary>
        /// UI重置
        /// </summary>
        public delegate void ReloadMainUI();
        /// <summary>
        /// Public with no setter method, so callers assign it directly. ReStartGame invokes it
        /// last, after InGameScript.ReStart.
        /// </summary>
        public ReloadMainUI reloadUI = null;

        /// <summary>
        /// 当玩家不主动进入结丽，复活前调用这个函数，防止理解页面触发的继续游戏
        /// </summary>
        public delegate void ReviveAndJieLi();
        ReviveAndJieLi doReviveAndJieLi = null;
        public void DoReviveAndJieLi()
        {
            if (doReviveAndJieLi != null) doReviveAndJieLi();
        }

        public void SetDoReviveAndJieLi(ReviveAndJieLi fuc)
        {
            doReviveAndJieLi = fuc;
        }
        
        bool bJieLiAndRevive = false;
        public bool GetBJieLiAndRevive()
        {
            return bJieLiAndRevive;
        }

        public void SetBJieLiAndRevive(bool b)
        {
            bJieLiAndRevive = b;
        }

        /// <summary>
        /// 理解与复活
        /// </summary>
        /// <param name="revive"></param>
        /// <param name="jieLiUrl"></param>
        public void ReviveAndJieLiEvent(bool revive, string jieLiUrl = null)
        {
            bJieLiAndRevive = true;
            if (revive)
            {
                InGameScript.GetInstance().ReviveGame();
                
            }

            else
            {
                Invoke(PLAY_JIELI_AUDIO_METHOD, AudioController.AudioConstants.DELAY_in_REBORN_JIELI);
                InGameScript.GetInstance().JieLi(jieLiUrl);
            }
        }

        /// <summary>
        /// Must match the name of playJieliAudio exactly, because Invoke resolves the method by
        /// this string.
        /// </summary>
        const string PLAY_JIELI_AUDIO_METHOD = "playJieliAudio";
        void playJieliAudio()
        {
            AudioController.Instance.PlayEffect(new int[] { 13000107 });
        }

        /// <summary>
        /// 游戏开始会有一个道具自动释放技能
        /// </summary>
        /// <param name="id">道具id</param>
        public void ReleaseStartRunSkill(int id, float t)
        {
            if(id == 1001)
            {
                SkillController.GetInstance().ReleaseStartRunSkillHuDun(t);
            }
            else if(id == 1002)
            {
                SkillController.GetInstance().ReleaseStartRunSkillWuDi(t);
            }
            else if(id == 1003)
            {
                SkillController.GetInstance().ReleaseStartRunSkillCiTie(t);
            }
        }

        public delegate void DoMenu();
        public DoMenu doMenuEvent = null;
        public void DoMenuEvent()
        {
            if (doMenuEvent != null)
            {
                doMenuEvent();
            }
        }
        public void SetDoMenuEvent(DoMenu fuc)
        {
            doMenuEvent = fuc;
        }

        bool bStartViewGuideUI = false;
        public bool BStartViewGuideUI
        {
            get
            {
                return bStartViewGuideUI;
            }
            set
            {
                bStartViewGuideUI = value;
            }
        }

        public delegate void DoShowStart();
        public DoShowStart doShowStartEvent = null;
        /// <summary>
        /// This parameterless overload raises doShowStartEvent, which is separate from the
        /// doTiaoZiEvent handler raised by the int overload.
        /// </summary>
        public void DoShowStartEvent()
        {
            if (doShowStartEvent != null)
                doShowStartEvent();
        }
        public void SetDoShowStartEvent(DoShowStart fuc)
        {
            doShowStartEvent = fuc;
        }

        /// <summary>
        /// Stores whatever value it is given. No range is enforced here, so callers decide the
        /// scale of the loading progress.
        /// </summary>
        public float LoadingPrograss
        {
            get
            {
                return loadingPrograss;
            }
            set
            {
                loadingPrograss = value;
            }
        }

        bool bGuideAllowDoubleClick = false;
        public void SetGuideAllowDoubleClick(bool b)
        {
            bGuideAllowDoubleClick = b;
        }

        public bool GetGuideAllowDoubleClick()
        {
            return bGuideAllowDoubleClick;
        }

        public delegate void DoSummon();
        public DoSummon doSummonEvent = null;
        /// <summary>
        /// Runs the registered handler only while the player's HP is not zero. When no handler is
        /// registered, or HP is zero, it releases the summon directly through SkillController, so a
        /// zero-HP call still releases it.
        /// </summary>
        public void DoSummonEvent()
        {
            if (doSummonEvent != null && !InGameScript.GetInstance().IsPlayerHPZero())
                doSummonEvent();
            else
                SkillController.GetInstance().ReleaseSummon();
        }
        public void SetDoSummonEvent(DoSummon fuc)
        {
            doSummonEvent = fuc;
        }

        /// <summary>
        /// Calls ReleaseSummon directly without checking HP or any handler.
        /// </summary>
        public void ReleaseSummonTrue()
        {
            SkillController.GetInstance().ReleaseSummon();
        }

        public bool GetSummonReleaseStatusForEasyTouch()
        {
            // True only when the player still has HP and SkillController reports that the summon
            // is not currently released. For example, a released summon or zero HP both give
            // false.
            return (!InGameScript.GetInstance().IsPlayerHPZero() && !SkillController.GetInstance().GetSummonReleaseStatus());
        }

        public delegate void DoTaskEventDelegate();
        public DoTaskEventDelegate doTaskEvent = null;
        public void DoTaskEvent()
        {
            if (doTaskEvent != null)
                doTaskEvent();
        }
        public void setDoTaskEvent(DoTaskEventDelegate fuc)
        {
            doTaskEvent = fuc;
        }

        /// <summary>
        /// Sets the guide-view flag before handing control to the camera, so code triggered by the
        /// camera already sees BStartViewGuideUI as true.
        /// </summary>
        public void SceneGuideRun()
        {
            BStartViewGuideUI = true;
            CameraController.GetInstance().SceneGuideRun();
        }

        public delegate void SceneGuideEndDelegate();
        public SceneGuideEndDelegate doSceneGuideEnd = null;
        public void DoSceneGuideEnd()
        {
            if(doSceneGuideEnd != null)
            {
                doSceneGuideEnd();
            }
        }

        public void SetDoSceneGuideEnd(SceneGuideEndDelegate fuc)
        {
            doSceneGuideEnd = fuc;
        }

        public delegate void SceneGuideUIDelegate(GuideUIType guideUIType, bool bView);
        public SceneGuideUIDelegate doSceneGuideUI = null;
        public void DoSceneGuideUI(GuideUIType guideUIType, bool bView)
        {
            if (doSceneGuideUI != null)
            {
                doSceneGuideUI(guideUIType, bView);
            }
        }

        public void SetDoSceneGuideUI(SceneGuideUIDelegate fuc)
        {
            doSceneGuideUI = fuc;
        }

        /// <summary>
        /// Persists the value through PlayerPrefs. GetLowPhoneStatu returns 0 for a device where it
        /// was never set.
        /// </summary>
        public void TurnLowPhone(int i)
        {
            PlayerPrefs.SetInt("LowPhone", i);
        }

        public int GetLowPhoneStatu()
        {
            return PlayerPrefs.GetInt("LowPhone");
        }

        /// <summary>
        /// Fetches PlayerController's instance on every call instead of using the cached field.
        /// </summary>
        public bool GetBInRun()
        {
            return PlayerController.GetInstance().BInRun;
        }
        
        public void AddTaskCount(TaskType type, int count)
        {
            if (RefreshTask != null)
            {
                RefreshTask(type, count);
            }
        }

        /// <summary>
        /// 播放面包狼的表现
        /// </summary>
        /// <param name="happyValue"> 面包狼的开心值</param>
        public void PlayExpression(int happyValue)
        {
            if (refreshExpression != null)
            {
                refreshExpression((int)happyValue);
            }
        }

        public int StartBoxTilePos
        {
            get
            {
                return startBoxTilePos;
            }
            set
            {
                startBoxTilePos = value;
            }
        }
        /// <summary>
        /// Only notifies. Box-tile positions and the creation latch are not changed here.
        /// </summary>
        public void EnterGetBoxTile()
        {
            if (RefreshEnterGetBoxTile != null)
            {
                RefreshEnterGetBoxTile();
            }
        }

        /// <summary>
        /// Works as a one-shot latch. 1 means no box tile may be created; SetIsAllowCreateBoxTile
        /// sets it to 0, and the next IsAllowCreateBoxTile call consumes it.
        /// </summary>
        int iCreateTimes = 1;
        public void SetIsAllowCreateBoxTile()
        {
            iCreateTimes = 0;
        }

        /// <summary>
        /// Returns true once after each SetIsAllowCreateBoxTile call and re-arms the latch at the
        /// same time. For example, set, check, check gives true and then false.
        /// </summary>
        public bool IsAllowCreateBoxTile()
        {
            if (iCreateTimes == 0)
            {
                iCreateTimes = 1;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Starts at 500 and InitParameter sets it back to 500 on restart. Callers advance it
        /// through the property.
        /// </summary>
        int nextBoxPos = 500;
        public int NextBoxPos
        {
            get
            {
                return nextBoxPos;
            }
            set
            {
                nextBoxPos = value;
            }
        }

        public int RealBoxTilePos
        {
            get
            {
                return realBoxTilePos;
            }
            set
            {
                realBoxTilePos = value;
            }
        }
        bool isXyyFragmentBox = false;
        public bool IsXyyFragmentBox
        {
            get
            {
                return isXyyFragmentBox;
            }
            set
            {
                isXyyFragmentBox = value;
            }
        }

        /// <summary>
        /// Holds the shuffled order of upcoming box types for the run. It is refilled only when
        /// empty and cleared by InitParameter.
        /// </summary>
        Queue<TileBoxTypeEnum> BoxTypeQueue = new Queue<TileBoxTypeEnum>();
        /// <summary>
        /// Works as a shuffle bag. When the queue is empty it builds 50 entries (15 box, 25 score
        /// and 10 diamond types at three tiers each), removes them one at a time at random indices
        /// into the queue, then dequeues one. Over every 50 draws each entry appears exactly as
        /// often as it is listed.
        /// </summary>
        public TileBoxTypeEnum GetBoxTypeFromQueue()
        {
            if (BoxTypeQueue.Count == 0)
            {
                List<TileBoxTypeEnum> list = new List<TileBoxTypeEnum>
                {
                    TileBoxTypeEnum.BoxType_DiJiBox,
                    TileBoxTypeEnum.BoxType_DiJiBox,
                    TileBoxTypeEnum.BoxType_DiJiBox,
                    TileBoxTypeEnum.BoxType_DiJiBox,
                    TileBoxTypeEnum.BoxType_DiJiBox,

                    TileBoxTypeEnum.BoxType_DiJiBox,
                    TileBoxTypeEnum.BoxType_DiJiBox,
                    TileBoxTypeEnum.BoxType_DiJiBox,
                    TileBoxTypeEnum.BoxType_DiJiBox,
                    TileBoxTypeEnum.BoxType_DiJiBox,

                    TileBoxTypeEnum.BoxType_ZhongJiBox,
                    TileBoxTypeEnum.BoxType_ZhongJiBox,
                    TileBoxTypeEnum.BoxType_ZhongJiBox,
                    TileBoxTypeEnum.BoxType_ZhongJiBox,

                    TileBoxTypeEnum.BoxType_GaoJiBox,

                    TileBoxTypeEnum.BoxType_DiJiDeFen,
                    TileBoxTypeEnum.BoxType_DiJiDeFen,
                    TileBoxTypeEnum.BoxType_DiJiDeFen,
                    TileBoxTypeEnum.BoxType_DiJiDeFen,
                    TileBoxTypeEnum.BoxType_DiJiDeFen,

                    TileBoxTypeEnum.BoxType_DiJiDeFen,
                    TileBoxTypeEnum.BoxType_DiJiDeFen,
                    TileBoxTypeEnum.BoxType_DiJiDeFen,
                    TileBoxTypeEnum.BoxType_DiJiDeFen,
                    TileBoxTypeEnum.BoxType_DiJiDeFen,

                    TileBoxTypeEnum.BoxType_ZhongJiDeFen,
                    TileBoxTypeEnum.BoxType_ZhongJiDeFen,
                    TileBoxTypeEnum.BoxType_ZhongJiDeFen,
                    TileBoxTypeEnum.BoxType_ZhongJiDeFen,
                    TileBoxTypeEnum.BoxType_ZhongJiDeFen,

                    TileBoxTypeEnum.BoxType_ZhongJiDeFen,
                    TileBoxTypeEnum.BoxType_ZhongJiDeFen,
                    TileBoxTypeEnum.BoxType_ZhongJiDeFen,
                    TileBoxTypeEnum.BoxType_ZhongJiDeFen,
                    TileBoxTypeEnum.BoxType_ZhongJiDeFen,

                    TileBoxTypeEnum.BoxType_GaoJiDeFen,
                    TileBoxTypeEnum.BoxType_GaoJiDeFen,
                    TileBoxTypeEnum.BoxType_GaoJiDeFen,
                    TileBoxTypeEnum.BoxType_GaoJiDeFen,
                    TileBoxTypeEnum.BoxType_GaoJiDeFen,

                    TileBoxTypeEnum.BoxType_DiJiDiamand,
                    TileBoxTypeEnum.BoxType_DiJiDiamand,
                    TileBoxTypeEnum.BoxType_DiJiDiamand,
                    TileBoxTypeEnum.BoxType_DiJiDiamand,
                    TileBoxTypeEnum.BoxType_DiJiDiamand,

                    TileBoxTypeEnum.BoxType_DiJiDiamand,
                    TileBoxTypeEnum.BoxType_DiJiDiamand,

                    TileBoxTypeEnum.BoxType_ZhongJiDiamand,
                    TileBoxTypeEnum.BoxType_ZhongJiDiamand,

                    TileBoxTypeEnum.BoxType_GaoJiDiamand
                };


                while (list.Count > 0)
                {
                    // Random.Range with int arguments excludes the maximum, so the index always
                    // falls inside the shrinking list, and every remaining entry has the same
                    // chance of being picked.
                    int _rds = UnityEngine.Random.Range(0, list.Count);
                    BoxTypeQueue.Enqueue(list[_rds]);
                    list.RemoveAt(_rds);
                }
            }

            TileBoxTypeEnum rt = BoxTypeQueue.Dequeue();
            return rt;
        }

        public void PassThroughFuBen()
        {
            if (RefreshPassThroughFuBen != null)
            {
                RefreshPassThroughFuBen();
            }
        }

        /// <summary>
        /// Raises the finish notification first and clears the guide flag afterwards. Handlers that
        /// check IsGuideTile while running still see true.
        /// </summary>
        public void FinishGuideTile()
        {
            if (RefreshFinishGuideTile != null)
            {
                RefreshFinishGuideTile();
            }

            IsGuideTile = false;
        }

        public bool IsGuideTile
        {
            get
            {
                return isGuideTile;
            }
            set
            {
                isGuideTile = value;
            }
        }
    }
}
