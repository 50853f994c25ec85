/// <summary>
/// Tasks hold these as plain ints (type_One, type_Two, type_Three), and TaskModel assigns raw
/// numbers, so existing values must not be renumbered.
/// </summary>
public class TaskEnum
{
    public enum TypeOne
    {
        /// <summary>
        ///  单次的任务
        /// </summary>
        Once = 1,
        /// <summary>
        /// 累积的任务
        /// </summary>
        Total = 2,
    }

    /// <summary>
    /// Matched against a task's type_Two. The daily task built in TaskModel uses 12, and
    /// DailyTaskView reports progress with FinishDaily.
    /// </summary>
    public enum TypeTwo
    {
        /// <summary>
        /// 一局游戏的最高分
        /// </summary>
        MWScore = 1,

        /// <summary>
        /// 分数 计算一局游戏累计的分, 累加
        /// </summary>
        Score = 2,

        /// <summary>
        /// 获得任意道具
        /// </summary>
        GetItem = 3,

        /// <summary>
        /// 跳过/使用跳过卡
        /// </summary>
        Jump = 4,

        /// <summary>
        /// 投骰子
        /// </summary>
        Roll = 5,

        /// <summary>
        /// 完成一个每日任务
        /// </summary>
        FinishDaily = 6,

        /// <summary>
        /// 使用特定的道具
        /// </summary>
        UseXX = 7,

        /// <summary>
        /// 抽奖的次数
        /// </summary>
        lotto = 8,

        /// <summary>
        /// 召唤同伴次数
        /// </summary>
        CallFriend = 9,

        /// <summary>
        /// 击退Boss
        /// </summary>
        FightBoss = 10,

        /// <summary>
        /// 召唤同伴击退Boss
        /// </summary>
        CallFriendFightBoss = 11,

        /// <summary>
        /// 在格子上得到羊排
        /// </summary>
        GetYP = 12,

        /// <summary>
        /// 每日开宝箱
        /// </summary>
        OpenBoxGetItem = 13,

        /// <summary>
        /// 成长任务开特定宝箱
        /// </summary>
        OpenXXBox = 14,
        
        /// <summary>
        /// 完成一次单人挑战·分数最多（限时模式）
        /// </summary>
        InLevelMode = 15,
        
        /// <summary>
        /// 完成每日挑战·分数最多（限时模式）
        /// </summary>
        FinishLevelMode = 16,
        
        /// <summary>
        /// 与AI进入虚空模式
        /// </summary>
        InXuKong = 17,
        
        /// <summary>
        /// 在虚空模式中获得星星
        /// </summary>
        GetXingXing = 18,
    }

    /// <summary>
    /// Values repeat across groups, e.g. Item_CiTie and Boss_Lang1 are both 1. The meaning depends
    /// on type_Two, and a switch cannot list both names as cases.
    /// </summary>
    public enum TypeThree
    {
        /// <summary>
        /// Used for tasks with no sub-type, as the daily task sets it.
        /// </summary>
        NONE = 0,
        
        //抽奖发行次数的,类型3
        Item_CiTie = 1,

        Item_HuDun = 2,

        Item_TJMS = 3,

        Item_WuDi = 4,

        Item_GaoTiao = 5,
        

        //击退Boss，或者与AI让他击退Boss的时候 类型3
        Boss_Lang1 = 1,
        
        Boss_Lang2 = 2,
        
        Boss_Lang3 = 3,
        
        Boss_Lang4 = 4,
        
    }
}
