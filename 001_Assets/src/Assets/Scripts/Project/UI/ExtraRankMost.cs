/*
 * A fixed row of rank slots filled from the player's extra ranking list, which HuodongRankView's
 * setter stores on PlayerSelf.RanksSet. It can also report where the local user's slot sits on
 * screen.
 */
using UnityEngine;

public class ExtraRankMost : MonoBehaviour,ExtraRankMostRemote
{
    public RankPlayerUI[] extraPlayerSet;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Fills slots in order up to the shorter of the list and the slot array. For 3 players and 5
    /// slots, slots 0 to 2 get players and slots 3 and 4 get the meaningless placeholder, so no
    /// slot keeps stale data.
    /// </summary>
    public void UpdateExtraPlayerSet()
    {
        ExtraDKSocialPlayer[] extraSet = DKSocialPlayer.PlayerSelf.RanksSet.ExtraRankplayers.ToArray();
        int length = Mathf.Min(extraSet.Length, extraPlayerSet.Length);
        for (int i = 0; i < length; i++)
        {
            ExtraRankPlayerUIRemote temp = extraPlayerSet[i];
            temp.SetExtraPlayerRank(extraSet[i]);
            temp.UpdateExtraRank();
        }
        for (int i = length; i < extraPlayerSet.Length; i++)
        {

            ExtraRankPlayerUIRemote temp2 = extraPlayerSet[i];
            temp2.SetExtraPlayerRank(ExtraDKSocialPlayer.meaningless);
            temp2.UpdateExtraRank();
        }
    }

    /// <summary>
    /// Looks only at entries that have a slot on screen. int.Parse throws if the stored user id is
    /// not an integer. If no entry matches, it returns Vector2.zero, and the slot's z position is
    /// dropped in the conversion.
    /// </summary>
    public Vector2 GetExtraRankMyPos()
    {
        ExtraDKSocialPlayer[] extraSet = DKSocialPlayer.PlayerSelf.RanksSet.ExtraRankplayers.ToArray();
        string userId = NetConstants.GetUserID();
        for (int i = 0; i < extraSet.Length && i < extraPlayerSet.Length; i++)
        {
            if (extraSet[i].id == int.Parse(userId))
            {
                return extraPlayerSet[i].transform.position;
            }
        }

        return Vector2.zero;
    }
}
