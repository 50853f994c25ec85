/*
 * Holds the activity ranking list in a static setter and passes it straight into
 * PlayerSelf.RanksSet, where ExtraRankMost reads it.
 */
using System.Collections.Generic;
using UnityEngine;

public class HuodongRankView : MonoBehaviour
{

    static List<ExtraDKSocialPlayer> huodongRankPlayerSet;

    public static List<ExtraDKSocialPlayer> HuodongRankPlayerSet
    {
        // The property is write-only. The same list reference is stored here and, when RanksSet
        // already exists, assigned to ExtraRankplayers. If RanksSet is null, only the static field
        // gets it.
        set
        {
            huodongRankPlayerSet = value;
            Debug.Log(huodongRankPlayerSet);
            if (DKSocialPlayer.PlayerSelf.RanksSet != null)
            {
                DKSocialPlayer.PlayerSelf.RanksSet.ExtraRankplayers = value;
            }
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
