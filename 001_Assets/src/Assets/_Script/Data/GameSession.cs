using UnityEngine;
using LitJson;

/// <summary>
/// 玩家头像信息保存类
/// </summary>
public class SavePlayerInfo
{
    /// <summary>
    /// 玩家登陆的Id 后五位
    /// </summary>
    public string playerId;
    public string playerName;
    public int level;
    /// <summary>
    /// 玩家注册的时间
    /// </summary>
    public string registTime;
    /// <summary>
    /// 头像ID
    /// </summary>
    public int headIconId;
    /// <summary>
    /// 历史最高分
    /// </summary>
    public int historyHighScore;
    /// <summary>
    /// 本周最高分
    /// </summary>
    public int weekHighScore;
}
/// <summary>
/// 保存物品Id和当前拥有数量
/// </summary>
public class SaveItemCount
{
    public int itemId;
    public int count;
    /// <summary>
    /// LitJson needs a public parameterless constructor to rebuild this type from saved JSON. The
    /// same holds for the other save classes.
    /// </summary>
    public SaveItemCount() { }
    public SaveItemCount(int _id,int _count)
    {
        itemId = _id;
        count = _count;
    }
}
/// <summary>
/// 保存当前基础技能等级
/// </summary>
public class SaveBasicItemLevel
{
    public int basicItemId;
    public int level;
}
/// <summary>
/// 保存当前礼包购买次数
/// </summary>
public class SaveBagBuyTimes
{
    /// <summary>
    /// 礼包ID
    /// </summary>
    public int bagId;
    /// <summary>
    /// 礼包购买的次数
    /// </summary>
    public int buyTimes;
    public SaveBagBuyTimes() { }
    public SaveBagBuyTimes(int _bagId, int _buyTimes) {
        bagId = _bagId;
        buyTimes = _buyTimes;
    }
}
/// <summary>
/// 每日签到保存数据
/// </summary>
public class SaveSignInfo
{
    public int signID;          // 签到号
    public int isSign;          // 是否已经签到
    public SaveSignInfo() { }
    /// <summary>
    /// isSign is an int flag rather than a bool, like the unlock and redPoint flags in the other
    /// save classes.
    /// </summary>
    public SaveSignInfo(int _signID, int _isSign)
    {
        signID = _signID;
        isSign = _isSign;
    }
}
/// <summary>
/// 英雄信息保存类
/// </summary>
public class SaveHeroInfo
{
    /// <summary>
    /// 拥有的Clothesid
    /// </summary>
    public int clothesId;
    /// <summary>
    /// 拥有者的ID
    /// </summary>
    public int heroId;
    /// <summary>
    /// 是否解锁0没解锁 1解锁
    /// </summary>
    public int unlock;
    /// <summary>
    /// 是否钥匙解锁，钥匙解锁下次游戏时恢复未解锁
    /// </summary>
    public int tryPlay;
    /// <summary>
    /// 是否有红点 0没有 1有
    /// </summary>
    public int redPoint;
    public SaveHeroInfo() { }
    /// <summary>
    /// This constructor leaves redPoint at 0, so a new entry starts with no red point.
    /// </summary>
    public SaveHeroInfo(int _clothesId, int _heroId, int _unlock, int _tryPlay)
    {
        clothesId = _clothesId;
        heroId = _heroId;
        unlock = _unlock;
        tryPlay = _tryPlay;
    }
}
/// <summary>
/// 保存宠物信息
/// </summary>
public class SavePetInfo
{
    public int petId;
    /// <summary>
    /// 是否解锁 0没有解锁 1已经解锁
    /// </summary>
    public int unlock;
    /// <summary>
    /// 是否解锁试玩
    /// </summary>
    public int tryPlay;
    public SavePetInfo() { }
    /// <summary>
    /// Same order as the fields: id, then the 0/1 unlock flag, then the try-play flag.
    /// </summary>
    public SavePetInfo(int _petId, int _unlock, int _tryPlay)
    {
        petId = _petId;
        unlock = _unlock;
        tryPlay = _tryPlay;
    }
}
/// <summary>
/// 保存头像信息
/// </summary>
public class SaveHeadIconInfo
{
    public int headIconId;
    /// <summary>
    /// 是否解锁 0没有解锁 1已经解锁
    /// </summary>
    public int unlock;
}
/// <summary>
/// 保存任务信息
/// </summary>
public class SaveTaskProgressInfo
{
    public int taskId;
    /// <summary>
    /// 已经拥有的数量
    /// </summary>
    public int haveCount;
    /// <summary>
    /// 是否是一次性任务 1 是一次性任务
    /// </summary>
    public int once;
    /// <summary>
    /// 任务均已完成后重新计数使用的假数
    /// </summary>
    public int tempCount;
    /// <summary>
    /// 任务所需的数量
    /// </summary>
    public int needCount;
    public SaveTaskProgressInfo() { }
    /// <summary>
    /// _count is stored in haveCount. The arguments run id, have, once, temp, need.
    /// </summary>
    public SaveTaskProgressInfo(int _taskId, int _count,int _once ,int _tempCount ,int _needCount)
    {
        taskId = _taskId;
        haveCount = _count;
        once = _once;
        tempCount = _tempCount;
        needCount = _needCount;
    }
}
