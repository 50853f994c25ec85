/*
 * Ties RankOrHisScoreUpView to its Open and Close enum values through the base controller
 * constructor.
 */
using UnityEngine;

public class RankOrHisScoreUpViewController : BaseController
{
    public enum RankOrHisScoreUpViewEnum
    {
        Open,
        Close
    }
    public RankOrHisScoreUpViewController() : base(typeof(RankOrHisScoreUpView), RankOrHisScoreUpViewEnum.Open,
        RankOrHisScoreUpViewEnum.Close)
    {
    }
}
