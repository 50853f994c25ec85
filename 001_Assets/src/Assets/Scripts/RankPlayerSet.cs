/*
 * Turns a ranking response object into the group players (gl), the best-group players (gff), the
 * extra rank list, the rewards, the score and a reward-claimed flag. Each key is read inside its
 * own try block. A missing or malformed key leaves only that field at its default, and parsing
 * continues with the rest. The group lists are sorted at parse time. UpdateMyRankScore and
 * SortPlayers later re-sort them and write each player's 1-based rank into that player and into
 * PlayerSelf. GetPlayer and GetBestPlayer turn a RankEnum into a 1-based list index.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using System;

/// <summary>
/// 排行数据解析处理类
/// </summary>
public class RankPlayerSet : RankPlayerSetRemote
{
	/// <summary>
	/// Short keys of the response object. Each key that Parase reads fills the field with the same
	/// name.
	/// </summary>
	private const string dMapkey="d";
	private const string fMapkey="f";
	private const string gMapkey="g";
    private const string rlMapley="rl";
	private const string rnMapkey="rn";
    private const string glMapkey = "gl";
    private const string sMapkey = "s";
    private const string gffMapkey = "gff";
	private const string rankListMapkey = "rankList";
    private RankPlayerSet()
    {

    }

	/// <summary>
	/// Returned for null input. IsValid always reports it as invalid.
	/// </summary>
	private static RankPlayerSet meaningless=new RankPlayerSet();
	
	private int d;
    
	
	private bool f;
   
	
	private int g;
    
	
	private List<RewardNet> rl;
   
	
	private List<DKSocialPlayer> gl;
   
	
	private int s;

    /// <summary>
    /// gff and rankList start as empty lists, so they stay non-null when their keys are absent. rl
    /// and gl stay null in that case.
    /// </summary>
    private List<DKSocialPlayer> gff = new List<DKSocialPlayer>();
    private List<ExtraDKSocialPlayer> rankList = new List<ExtraDKSocialPlayer>();
    public bool IsRewardGet
    {
        get { return f; }
        set { f = value; }
    }
	
	
	public List<RewardNet> RewardList
    {
        get { return rl; }
        set { rl = value; }
    }
	
	public void SetGroupByApplyMsg(string rnfrommsg)
	{
	}
	
	public List<DKSocialPlayer> Rankplayers
    {
        get { return gl; }
        set { gl = value; }
    }
	

    public int RankScore
    {
        get { return s; }
        set { s = value; }
    }




    public List<DKSocialPlayer> BestRankplayers
    {
        get { return gff; }
        set { gff = value; }
    }

    public List<ExtraDKSocialPlayer> ExtraRankplayers
    {
        get { return rankList; }
        set { rankList = value; }
    }

    /// <summary>
    /// 解析
    /// </summary>
    /// <param name="s"></param>
	public static RankPlayerSet Parase(JsonData s)
	{
		// Null input gives the shared placeholder rather than a new empty set.
		if (s == null)
		{
			return RankPlayerSet.meaningless;
		}
        RankPlayerSet rks = new RankPlayerSet();

        #region 解析领奖信息
        try
        {
            // A missing key makes the JsonData indexer throw. The empty catch swallows it, so the
            // field keeps its default.
            if (s[rlMapley] != null)
            {
                rks.rl = rks.paraseRL(s[rlMapley]);
            }
        }
        catch { }
        #endregion

        #region 解析本组玩家
        try
        {
            if (s[glMapkey] != null)
            {
                rks.gl = rks.paraseGL(s[glMapkey]);
            }
        }
        catch { }
        #endregion

        #region 服务器端排名
        try
        {
            if (s[rnMapkey] != null)
            {
            }
        }
        catch { }
        #endregion

        #region 解析个人信息
        try
        {
            if (s[sMapkey] != null)
            {
                rks.RankScore = (int)s[sMapkey];
            }
        }
        catch { }
        #endregion
        //解析领取信息
        try
        {
            if (s[fMapkey] != null)
            {
                // Any non-zero value counts as claimed. For example, 1 or 2 gives true, and 0
                // gives false.
                rks.IsRewardGet = (int)s[fMapkey] == 0 ? false : true;
            }
        }
        catch { }


        #region 解析最高组
        try
        {
            if (s[gffMapkey] != null)
            {
                rks.gff = rks.paraseGL(s[gffMapkey]);
            }
        }
        catch { }
        #endregion

         
		#region 解析额外的排行信息
		try
		{
			if (s[rankListMapkey] != null)
			{
				rks.rankList = rks.paraseExtraRankList(s[rankListMapkey]);
			}
		}
		catch { }
		#endregion

        return rks;
    }

    /// <summary>
    /// Each row is read in its own try. A failed row adds the shared placeholder, so the result
    /// keeps one entry per JSON row in the same order.
    /// </summary>
    private List<ExtraDKSocialPlayer> paraseExtraRankList(JsonData data)
    {
        List<ExtraDKSocialPlayer> es = new List<ExtraDKSocialPlayer>(data.Count);
        for (int i = 0; i < data.Count; i++)
        {
            try
            {
                JsonData jd = data[i];
                string rankRole = (string)jd["avatarName"];
                string deviceid = (string)jd["deviceId"];
                string iconName = (string)jd["iconName"];
                int id = (int)jd["id"];
                int level = (int)jd["level"];
                string name = (string)jd["name"];
                int rankIndex = (int)jd["rankIndex"];
                int rankScore = (int)jd["rankValue"];

                es.Add(ExtraDKSocialPlayer.ParaseExtraRankPlayer(rankRole, deviceid, iconName, id, level, name, rankIndex, rankScore));
            }
            catch
            {
                es.Add(ExtraDKSocialPlayer.meaningless);
            }
            
        }

        return es;
    }

    /// <summary>
    /// 解析
    /// </summary>
    /// <param name="data"></param>
    private List<DKSocialPlayer> paraseGL(JsonData data)
    {
        // Null or empty input returns a new empty list, never null.
        if (data != null && data.Count > 0)
        {
            List<DKSocialPlayer> gl = new List<DKSocialPlayer>();
            for (int i = 0; i < data.Count; i++)
            {
                DKSocialPlayer dp = DKSocialPlayer.Parase(data[i]);
                gl.Add(dp);
               
            }
            // The placeholder player acts as the IComparer. The sort order is defined in
            // DKSocialPlayer.
            IComparer<DKSocialPlayer> cp = DKSocialPlayer.meaningless;
            gl.Sort(cp);
            return gl;
        }
        else
        {
            return new List<DKSocialPlayer>();
        }
    }
	
	/// <summary>
    /// 解析领奖信息
    /// </summary>
    /// <param name="s"></param>
	/// <returns></returns>
    private List<RewardNet> paraseRL(JsonData data)
    {
        
        // Returns null for null data, so the caller's field is set to null.
        if (data == null)
        {
            return null;
        }
        rl = new List<RewardNet>();
        // Walks the array backwards, so the list comes out reversed: JSON [a, b, c] becomes [c, b,
        // a]. The method also stores the list in this instance's rl field.
        for (int i = data.Count-1; i >= 0; i--)
        {
            RewardNet rewardnet = RewardNet.Parase(data[i]);
            rl.Add(rewardnet);
        }
        return rl;
    }

    /// <summary>
    /// 仅为拉取排行榜信息而生成
    /// </summary>
    /// <returns></returns>
    public static RankPlayerSet GenerateForApplyMsg()
    {
        // The new set has a null gl, so IsValid is false for it until group players are assigned.
        return new RankPlayerSet();
    }
    public bool IsValid()
    {
        // A set is valid only when it is not the placeholder and has at least one group player.
        return this!=RankPlayerSet.meaningless&&gl != null&&gl.Count>0;
    }



    public DKSocialPlayer GetPlayer(RankEnum rank)
    {
        // The count is cast to RankEnum so the comparison is on the underlying integers. With 3
        // players, rank values 1 to 3 return index 0 to 2, and 4 returns the placeholder.
        if (rank > (RankEnum)Rankplayers.Count)
        {
            return DKSocialPlayer.meaningless;
        }
		else if(RankEnum.None != rank)
		{
			return Rankplayers[(int)rank-1];
		}
		
		else
		{
			return DKSocialPlayer.meaningless;
		}
    }

    public DKSocialPlayer GetBestPlayer(RankEnum rank)
    {
        // Same 1-based mapping as GetPlayer, applied to the best-group list.
        if (rank > (RankEnum)BestRankplayers.Count)
        {
            return DKSocialPlayer.meaningless;
        }
        else if (RankEnum.None != rank)
		{
			return BestRankplayers[(int)rank - 1];
		}
		
		else
		{
			return DKSocialPlayer.meaningless;
		}
    }



    public void Show()
    {
        #region test
        if (gl != null)
        {
            for (int i = 0; i < gl.Count; i++)
            {
                gl[i].Show();
            }
        }

        #endregion
    }

    #region 更改、排序

    /// <summary>
    /// 更新自己的分数
    /// </summary>
    /// <param name="score"></param>
    public void UpdateMyRankScore(int score)
    {
        // Finds the local player by UserId and stops at the first match. If there is no match, the
        // scores are unchanged but the list is still re-sorted.
        for (int i = 0; i < Rankplayers.Count; i++)
        {
            if (Rankplayers[i].UserId == DKSocialPlayer.PlayerSelf.UserId)
            {
                Rankplayers[i].WeekTopScore = score;
				break;
            }
        }
        SortPlayers();
    }
	
	/// <summary>
    /// 重新排序
    /// </summary>
    public void SortPlayers()
    {
        // Does nothing on an invalid set. PlayerSelf serves as the comparer for the sort.
        if (IsValid())
        {
            Rankplayers.Sort(DKSocialPlayer.PlayerSelf);
            for (int i = 0; i < Rankplayers.Count; i++)
            {
                if (Rankplayers[i].UserId == DKSocialPlayer.PlayerSelf.UserId)
                {
                    // Enum.Parse of the numeric string i + 1 gives the rank, so the first sorted
                    // entry becomes the value 1. The local player also takes the level from its
                    // row.
                    DKSocialPlayer.PlayerSelf.MyRankInGroup1 = (RankEnum)System.Enum.Parse(typeof(RankEnum), (i + 1) + string.Empty);
					DKSocialPlayer.PlayerSelf.Level=Rankplayers[i].Level;
                }
                Rankplayers[i].MyRankInGroup1 = (RankEnum)System.Enum.Parse(typeof(RankEnum), (i + 1) + string.Empty);
                
            }
        }
    }
    #endregion
}
