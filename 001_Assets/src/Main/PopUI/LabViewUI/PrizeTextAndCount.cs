/*
 * Serializable prize labels with parallel diamond and star count arrays. Each fill method writes
 * count i into TextSet[i], so both count arrays need at least TextSet.Length entries.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PrizeTextAndCount
{
    public Text[] TextSet;
    public int[] DiaCountSet;
    public int[] StarCountSet;

    /**
     * 设置钻石盒子的奖励数量
     * */
    public void SetDiamondBoxAwardCount()
    {

        for (int i = TextSet.Length-1; i >= 0; i--)
        {
            TextSet[i].text = DiaCountSet[i] + string.Empty;
        }
    }

    /**
     * 设置星星宝箱的奖励数量
     * */
    public void SetStarBoxAwardCount()
    {
        for (int i = TextSet.Length - 1; i >= 0; i--)
        {
            TextSet[i].text = StarCountSet[i] + string.Empty;
        }
    }
}
