/*
 * Holds the shared game-logic enums and one UI callback interface. Several enums add alias members
 * that reuse another member's value, so names from menus, guide screens, pet configs and sessions
 * map onto the same numbers. Because aliases share a value, a switch cannot list both names as
 * cases, and turning such a value back into text may give either name. Many enums skip numbers, so
 * casting an arbitrary int can produce a value with no name.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace lanrivio
{
    /// <summary>
    /// NULL is 0, the default, so an unset field of this type reads as NULL.
    /// </summary>
    public enum BackForwardDirection
    {
        NULL,
        BACK,
        FOWARD,
    }

    /// <summary>
    /// JUNIOR, MIDDLE and SENIOR are the values 2, 3 and 4, so they compare equal to DiJiBox,
    /// ZhongJiBox and GaoJiBox.
    /// </summary>
    public enum BoxTypeEnum
    {
        None = 0,
        DeFen = 1,
        DiJiBox = 2,
        ZhongJiBox = 3,
        GaoJiBox = 4,
        // 主菜单代码里的名字
        JUNIOR = DiJiBox,
        MIDDLE = ZhongJiBox,
        SENIOR = GaoJiBox,
    }

    /// <summary>
    /// Values come in blocks of a hundred per scene section: 45xx water, 46xx stepping, 47xx
    /// canyon. Null is -999 rather than 0.
    /// </summary>
    public enum CameraPointType
    {
        Null = -999,
        //积水
        Water_ShangPo = 4501,
        Water_XiaPo = 4502,
        Water_End = 4503,
        //踩踏
        Step_Start = 4601,
        Step_End = 4602,

        //峡谷
        XiaGu_Start = 4701,
        XiaGu_End = 4702,
    }

    /// <summary>
    /// The guide-screen aliases cross over: GuideUIType_left equals Right (1) and GuideUIType_right
    /// equals Left (0). GuideUIType_up equals Drop (2) and GuideUIType_down equals Jump (3).
    /// </summary>
    public enum GuideUIType
    {
        Left = 0,
        Right = 1,
        Drop = 2,
        Jump = 3,
        DoubleClick = 4,
        Dialog = 5,
        OneClick = 6,
        // 新手引导界面里的名字(按显示的提示箭头)
        GuideUIType_left = Right,
        GuideUIType_right = Left,
        GuideUIType_up = Drop,
        GuideUIType_down = Jump,
        GuideUIType_crstartbtn = DoubleClick,
        GuideUIType_noarrow = Dialog,
        GuideUIType_clickscreen = OneClick,
    }

    /// <summary>
    /// 自定义技能中 需要等待UI发出的消息
    /// </summary>
    public interface HRebornSkillUIRemote : IEventSystemHandler
    {
        /// <summary>
        /// The interface derives from IEventSystemHandler, so UI code can deliver each notification
        /// through Unity's ExecuteEvents to whichever component implements it.
        /// </summary>
        void NoticeItemCitie();
        void NoticeItemHudun();
        void NoticeItemMeiwei();
        void NoticeItemWudi();
        void NoticeSummon();
    }

    public enum ItemPlanDifficultEnum
    {
        ItemDifficultId_0 = 0,
        ItemDifficultId_15 = 15,
        ItemDifficultId_20 = 20,
        ItemDifficultId_25 = 25,
        easyConfig = 30,
        guide = 40,
    }

    

    public enum ItemType
    {
        None = 0,
        Group = 1,
        BaoGuo = 2,
        DanGao = 3,
        BingQiLin = 4,
        JiangBing = 5,
        TianTianQuan = 6,
        YuBingGan = 7,
        FuBenBox = 8,
        Obs_ChuiZiLang = 9,
        Obs_JiTuiLang = 10,
        Obs_YuPaiLang = 11,
        Obs_HongTaiLang = 12,
        Obs_HuiTaiLang = 13,
        Obs_FeiLang = 14,
        Obs_MianBaoLang = 15,
        DaoJu_CiTie = 16,
        DaoJu_HuDun = 17,
        DaoJu_ChuiZi = 18,
        DaoJu_ZhaDan = 19,
        DaoJu_ShanDian = 20,
        DaoJu_ShiTouPai = 21,
        DaoJu_MuTouPai = 22,
    }

    public enum LeftRightDirection
    {
        NULL,
        Left,
        Right,
    }

    /// <summary>
    /// The numbering differs from MapTileType: Normal is 1 here but NORMALL is 0 there, and FuBen
    /// is 2 but FUBEN is 1. Casting between the two by value does not line up.
    /// </summary>
    public enum LevelTypeEnum
    {
        None = 0,
        Normal = 1,//正常模式
        FuBen = 2,//副本模式
        AwardMoment = 3,//奖励时刻模式
    }

    public enum MapTileType
    {
        NORMALL = 0,//正常模式
        FUBEN = 1,//副本模式
        VECTORY = 2,//结算地图，第五关+第一关

        AWARDMOMENT = 3,//奖励时刻模式
        XIAGU = 4,//峡谷场景
        StartMap = 5,//开局剧情地图
    }

    /// <summary>
    /// Ids run from 1001 to 1005 with no zero member, so default(PetEnum) has no name.
    /// </summary>
    public enum PetEnum
    {
        DaDa = 1001,
        DanDan = 1002,
        MeiMei = 1003,
        NuanNuan = 1004,
        XiXi = 1005,
    }

    /// <summary>
    /// 新矮子召唤打板方式
    /// </summary>
    public enum SummonAttackType
    {
        /// <summary>
        /// Implicit numbering makes LineOnce 1, LastAim1 2, LastAim2 3, LineClear 4 and
        /// ArrangeClear 5. The aliases therefore resolve to DianDan 2, DaoDan 3, JiPao 4 and
        /// QuanTao 5.
        /// </summary>
        Null = 0,
        LineOnce,
        LastAim1,           // 落点位置来当做参照 
        LastAim2,
        LineClear,
        ArrangeClear,       // 补刀 空格子全部打板
        // 宠物配置里的名字
        DianDan = LastAim1,
        JiPao = LineClear,
        QuanTao = ArrangeClear,
        DaoDan = LastAim2,
    }

    public enum SwipeDirection
    {
        Null = 0,
        Duck = 1,
        Jump = 2,
        Right = 3,
        Left = 4,
    }



    /// <summary>
    /// No member has the value 2. Each alias equals the task member of the same value; for example,
    /// COLLECT_COIN is 3, like TASK_CiTieTimes.
    /// </summary>
    public enum TaskType
    {
        TASK_Start = 0,
        TASK_Score = 1,            // 分数
        TASK_CiTieTimes = 3,       // 磁铁
        TASK_HuDunTimes = 4,       // 护盾
        TASK_ShanDianTimes = 5,    // 闪电
        TASK_WuDiTimes = 6,        // 无敌
        TASK_JumpTimes = 7,        // 跳跃
        TASK_RollTimes = 8,        // 滚动
        TASK_UsePetTimes = 9,       // 秒杀操作
        TASK_YangPaiCount = 10,     // 养排
        TASK_FuBenEnterTimes = 11,  // 副本进入次数：任务1计数
        TASK_FuBenSuccessedTimes = 12,  // 副本成功进入次数：任务2计数
        TASK_EnterSpaceTimes = 13,  // 进入太空次数：任务3计数
        TASK_StarCount = 14,        // 星星
        // GameSession 里的名字(按对应的任务id)
        WELCOME = TASK_Start,
        XIYANGYANG = TASK_Score,
        COLLECT_COIN = TASK_CiTieTimes,
        LONGEST_DISTANCE = TASK_HuDunTimes,
        USE_SUPER_GOODS = TASK_ShanDianTimes,
        USE_HP_GOODS = TASK_WuDiTimes,
        HERO_SKILL = TASK_JumpTimes,
        FENGYANGYANG = TASK_RollTimes,
        GOODJOB = TASK_UsePetTimes,
        NEWIMPROVED = TASK_YangPaiCount,
        JUNIOR_BOX = TASK_FuBenEnterTimes,
        SENIOR_BOX = TASK_FuBenSuccessedTimes,
        ADVANCED_BOX = TASK_EnterSpaceTimes,
        USE_BEAN = TASK_StarCount,
    }

    public enum TileBoxTypeEnum
    {
        BoxType_GaoJiBox = 10001,
        BoxType_ZhongJiBox = 10002,
        BoxType_DiJiBox = 10003,
        BoxType_DiJiDeFen = 10004,
        BoxType_ZhongJiDeFen = 10005,
        BoxType_GaoJiDeFen = 10006,
        BoxType_DiJiDiamand = 10007,
        BoxType_ZhongJiDiamand = 10008,
        BoxType_GaoJiDiamand = 10009,
    }



    /// <summary>
    /// Only none is numbered, so start is 1, step1 to step5 are 2 to 6, end is 7, anim_run is 8 and
    /// the jump points are 9 to 11. Inserting a member shifts every value after it.
    /// </summary>
    public enum StartMapCameraPointEnum
    {
        none = 0,
        start ,//抽卡
        step1,//抽卡
        step2,//抽卡
        step3,//抽卡
        step4,//抽卡
        step5,//抽卡

        end ,  //抽卡完结束 过渡
        anim_run,//播放跑步动画

        jumpStartMap_Step1,
        jumpStartMap_Step2,
        jumpRound2, //第二圈补刀跳起场景pos  

    }
}
