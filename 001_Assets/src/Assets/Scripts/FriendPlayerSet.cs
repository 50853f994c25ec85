/*
 * Parses a JSON array of friends into a list of DKSocialPlayer, using DKSocialPlayer.Parase for
 * each element. Null or empty input returns the shared meaningless instance, whose player list is
 * null. IsValid detects that instance by reference, and RemoveFriend does nothing on it.
 * LuckDrawServer is a plain data holder.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class LuckDrawServer
{
    public string itemId;
    public string userid;
    public string rankGroup;
    public DKSocialPlayer player;

}


/// <summary>
/// 好友喜好解析处理类
/// </summary>
public class FriendPlayerSet : FriendPlayerSetRemote
{
    /// <summary>
    /// The placeholder's players list is never created, so MyFriends returns null on it.
    /// </summary>
    public static FriendPlayerSet meaningless = new FriendPlayerSet();
    private List<DKSocialPlayer> players;
    
    public List<DKSocialPlayer> MyFriends
    {
        get { return players; }
        set { players = value; }
    }


    public void RemoveFriend(DKSocialPlayer player)
    {
        // The IsValid check keeps Remove from running on the placeholder's null list.
        if (IsValid())
        {
            MyFriends.Remove(player);
        }
    }

    /// <summary>
    /// 解析继承自Json对象的Json字符串(不然字段属性丢失)
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static FriendPlayerSet Parase(JsonData s)
    {
        // Both null and a zero-length array return the placeholder, never a set with an empty
        // list.
        if (s == null || s.Count == 0)
        {
            return FriendPlayerSet.meaningless;
        }
        FriendPlayerSet fps = new FriendPlayerSet();
        fps.players = new List<DKSocialPlayer>();
        for (int i = 0; i < s.Count; i++)
        {
            DKSocialPlayer dp = DKSocialPlayer.Parase(s[i]);
            fps.players.Add(dp);
        }
        return fps;
    }


    public bool IsValid()
    {
        return this != FriendPlayerSet.meaningless;
    }

    public void Show()
    {
        if (players != null)
        {
            for (int i = 0; i < players.Count; i++)
            {
                players[i].Show();
            }
        }
    }
}
