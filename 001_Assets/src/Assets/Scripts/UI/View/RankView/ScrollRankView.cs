/*
 * Builds the current group's ranking list, with a star and diamond reward on each row. UpdateRank
 * frees the pooled rows and starts aBetterCreate. That coroutine waits for DKSocialPlayer to
 * finish parsing, picks the reward table for PlayerSelf.CurrentRank, and creates one row per frame
 * for every rank value below Count + 1 or below 6, whichever is larger. Reward tables are indexed
 * by the rank's int value, with index 0 zeroed. The drag-gated loader waitCreateCommond builds
 * rank values from 6 on, three per end of drag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Random = UnityEngine.Random;

public class ScrollRankView : MonoBehaviour, IEndDragHandler,ScrollRanViewRemote
{
    private const int cfirstInitCount = 5;
    [SerializeField] private GameObject prefabRoot;

    private string rankPlayerPrefab;

    private PrefabPoolableRemote poolRemote;

    /// <summary>
    /// Rows waitCreateCommond may build before the next drag; each end of a drag sets this back to
    /// 3.
    /// </summary>
    private int nextInitCount = 0; //当有这个则可以创建下一个

    private void Awake()
    {
        this.rankPlayerPrefab = RankView.GetInstance().RankPlayerPrefab;
        if (this.prefabRoot == null)
        {
            this.prefabRoot = this.gameObject;
        }

        this.poolRemote = new PrefabPoolable(this.prefabRoot);
    }

    void Start()
    {
    }


    private void OnEnable()
    {
        this.UpdateRank();
    }


    private void OnDisable()
    {
        poolRemote.FreePooling();
    }

    public void UpdateRank()
    {
        //更新原有的内容
        DestoryOldRank();
        GenerateRank();
    }

    public void DestoryOldRank()
    {
        poolRemote.FreePooling();
    }


    public void GenerateRank()
    {
        StartCoroutine(aBetterCreate());
    }

    private IEnumerator aBetterCreate()
    {
        yield return null;

        while (!DKSocialPlayer.IsParaseSuccess)
        {
            yield return null;
        }

        RankEnum lastRank = (RankEnum) (DKSocialPlayer.PlayerSelf.RanksSet.Rankplayers.Count + 1);
        int[][] reward = getAwardConfigByGroup();
        // With 3 players, lastRank is value 4 and firstInitCount is 6, so rows are made for every
        // rank value below 6 even past the list.
        RankEnum firstInitCount = (RankEnum) Mathf.Max((int)lastRank, cfirstInitCount + 1);
        for (RankEnum rank = RankEnum.Rank_1; rank < firstInitCount; rank = rank + 1)
        {
            // Waits for the end of the frame before each row, so even the first row appears a
            // frame later.
            yield return new WaitForEndOfFrame();
            this.createRankPlayer(reward, rank);
        }
    }

    private void allowNextInit()
    {
        nextInitCount = 3;
    }

    private IEnumerator waitCreateCommond(RankEnum lastRank)
    {
        yield return null;
        int[][] reward = getAwardConfigByGroup();
        // Starts at rank value 6, right after the initial batch, and creates at most three rows
        // per drag.
        if (lastRank > (RankEnum)cfirstInitCount + 1)
        {
            int startIndex = cfirstInitCount + 1;
            while (startIndex < (int)lastRank)
            {
                yield return null;
                if (nextInitCount > 0)
                {
                    --nextInitCount;
                    createRankPlayer(reward, (RankEnum)startIndex);
                    yield return new WaitForEndOfFrame();
                    ++startIndex;
                }
            }
        }
    }


    private IEnumerator create()
    {
        yield return null;

        while (!DKSocialPlayer.IsParaseSuccess)
        {
            yield return null;
        }

        RankEnum lastRank = (RankEnum)(DKSocialPlayer.PlayerSelf.RanksSet.Rankplayers.Count+1);
        int[][] reward = getAwardConfigByGroup();
        RankEnum rank = RankEnum.Rank_1;
        while (rank < lastRank)
        {
            this.createRankPlayer(reward, rank);
            yield return new WaitForEndOfFrame();
            rank = rank + 1;
        }
    }


    private void createRankPlayer(int[][] reward, RankEnum rank)
    {
        GameObject a = poolRemote.CreatePrefab(rankPlayerPrefab);
        Transform t = a.transform;

        t.SetParent(prefabRoot.transform);
        t.localScale = Vector3.one;
        t.localPosition = Vector3.zero;
        RankPlayerUIRemote r = a.GetComponent<RankPlayerUI>();
        RankAward ra = new RankAward();
        // Reward row for the rank's int value, so the table needs an entry at that index:
        // generate's tables hold indices 0 to 30 and dd3's hold 0 to 50.
        ra.StarAward = reward[(int)rank][0];
        ra.DiamondAward = reward[(int)rank][1];
        r.SetPlayerRank(rank, RankView.RankViewType.MyRank, ra, false);
        a.SetActive(true);
    }

    public static int[][] getAwardConfigByGroup()
    {
        // CurrentRank is read as a RankGroup; None and any group without a case fall through to
        // emptyAward.
        switch ((RankGroup)DKSocialPlayer.PlayerSelf.CurrentRank)
        {
            case RankGroup.None:
                break;
            case RankGroup.Normal:
                return np1();
            case RankGroup.Normal1:
                return np2();
            case RankGroup.Normal2:
                return np3();
            case RankGroup.Bronze:
                return br1();
            case RankGroup.Bronze1:
                return br2();
            case RankGroup.Bronze2:
                return br3();
            case RankGroup.Silver:
                return sl1();
            case RankGroup.Silver1:
                return sl2();
            case RankGroup.Silver2:
                return sl3();
            case RankGroup.Gold:
                return gd1();
            case RankGroup.Gold1:
                return gd2();
            case RankGroup.Gold2:
                return gd3();
            case RankGroup.Diamond2:

                return dd3();
        }

        return emptyAward();
    }

    private static int[][] emptyAward()
    {
        // Zero rewards sized like the rows aBetterCreate builds; for example, 3 players give
        // max(4, 6) = 6 entries, indices 0 to 5.
        int count = Mathf.Max(DKSocialPlayer.PlayerSelf.RanksSet.Rankplayers.Count + 1, cfirstInitCount + 1);
        int[][] results = new int[count][];
        for (var i = 0; i < count; i++)
            results[i] = new int[2];
        return results;
    }

    private static int[][] np1()
    {
        // Each tier pair is {stars, diamonds}, read as StarAward and DiamondAward in
        // createRankPlayer.
        int[] prize_1to10 = new[] { 100, 0 };
        int[] prize_11to30 = new[] { 50, 0 };
        return generate(prize_1to10, prize_11to30);
    }

    private static int[][] generate(int[] prize_1to10, int[] prize_11to30)
    {
        // Builds a 31-entry table: index 0 is all zero, 1 to 10 share one tier array and 11 to 30
        // share the other, so changing one entry's array changes every rank in that tier.
        int[][] results = new int[31][];
        results[0] = new int[2];
        for (var i = 1; i <= 10; i++)
            results[i] = prize_1to10;
        for (var i = 11; i <= 30; i++)
            results[i] = prize_11to30;
        return results;
    }

    private static int[][] np2()
    {
        int[] prize_1to10 = new[] { 300, 0 };
        int[] prize_11to30 = new[] { 200, 0 };
        return generate(prize_1to10, prize_11to30);
    }

    private static int[][] np3()
    {
        int[] prize_1to10 = new[] { 500, 0 };
        int[] prize_11to30 = new[] { 400, 0 };
        return generate(prize_1to10, prize_11to30);
    }

    private static int[][] br1()
    {
        int[] prize_1to10 = new[] { 800, 0 };
        int[] prize_11to30 = new[] { 700, 0 };
        return generate(prize_1to10, prize_11to30);
    }

    private static int[][] br2()
    {
        int[] prize_1to10 = new[] { 900, 0 };
        int[] prize_11to30 = new[] { 850, 0 };
        return generate(prize_1to10, prize_11to30);
    }

    private static int[][] br3()
    {
        int[] prize_1to10 = new[] { 1000, 0 };
        int[] prize_11to30 = new[] { 950, 0 };
        return generate(prize_1to10, prize_11to30);
    }

    private static int[][] sl1()
    {
        int[] prize_1to10 = new[] { 1400, 0 };
        int[] prize_11to30 = new[] { 120, 0 };
        return generate(prize_1to10, prize_11to30);
    }

    private static int[][] sl2()
    {
        int[] prize_1to10 = new[] { 1600, 0 };
        int[] prize_11to30 = new[] { 1500, 0 };
        return generate(prize_1to10, prize_11to30);
    }

    private static int[][] sl3()
    {
        int[] prize_1to10 = new[] { 1800, 0 };
        int[] prize_11to30 = new[] { 1700, 0 };
        return generate(prize_1to10, prize_11to30);
    }

    private static int[][] gd1()
    {
        // From the gold groups on, the tiers also carry a diamond reward.
        int[] prize_1to10 = new[] { 2200, 5 };
        int[] prize_11to30 = new[] { 1900, 5 };
        return generate(prize_1to10, prize_11to30);
    }

    private static int[][] gd2()
    {
        int[] prize_1to10 = new[] { 2500, 10 };
        int[] prize_11to30 = new[] { 2300, 10 };
        return generate(prize_1to10, prize_11to30);
    }

    private static int[][] gd3()
    {
        int[] prize_1to10 = new[] { 3000, 15 };
        int[] prize_11to30 = new[] { 2700, 15 };
        return generate(prize_1to10, prize_11to30);
    }

    private static int[][] dd3()
    {
        // Diamond2 is the only group with 50 ranks, in four tiers: 1 to 10, 11 to 20, 21 to 30 and
        // 31 to 50, with index 0 zeroed.
        int[][] results = new int[51][];
        results[0] = new int[2];
        int[] prize_1to10 = new[] { 5000, 25 };
        int[] prize_11to20 = new[] { 4500, 20 };
        int[] prize_21to30 = new[] { 4000, 20 };
        int[] prize_31to50 = new[] { 3500, 20 };
        for (var i = 1; i <= 10; i++)
            results[i] = prize_1to10;
        for (var i = 11; i <= 20; i++)
            results[i] = prize_11to20;
        for (var i = 21; i <= 30; i++)
            results[i] = prize_21to30;
        for (var i = 31; i <= 50; i++)
            results[i] = prize_31to50;
        return results;
    }


    /// <summary>
    /// when you end dragging,unleash next data
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        // Grants waitCreateCommond a fresh batch of three rows.
        allowNextInit();
    }
}

/// <summary>
/// Star and diamond reward for one row, filled from the reward table in createRankPlayer.
/// </summary>
public class RankAward
{
    public int StarAward;
    public int DiamondAward;
}
