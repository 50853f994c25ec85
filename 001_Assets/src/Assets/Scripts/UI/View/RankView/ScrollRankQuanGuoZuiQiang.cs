/*
 * Builds a scrolling list of best-rank rows followed by extra-rank rows once DKSocialPlayer has
 * parsed its data. Two coroutines start together. aBetterCreate inserts best players from the
 * highest rank down at sibling index 1, so they end up in ascending order, and shifts the content
 * up 80 for each row. ExtraBetterCreateExtra appends extra players at the end. On enable the
 * content position is restored and the ScrollRect is disabled; scrolling comes back once the best
 * rows are done.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class ScrollRankQuanGuoZuiQiang : MonoBehaviour
{
    [SerializeField] private GameObject prefabRoot;

    private string rankPlayerPrefab;

    private PrefabPoolableRemote poolRemote;

    private ScrollRect scrollView;

    /// <summary>
    /// Content position taken in Awake and restored on each enable, so every rebuild starts from
    /// the same scroll spot.
    /// </summary>
    private Vector3 saveVec3;

    private void Awake()
    {
        scrollView = transform.GetComponent<ScrollRect>();
        if (this.prefabRoot == null)
        {
            this.prefabRoot = this.gameObject;
        }

        this.poolRemote = new PrefabPoolable(this.prefabRoot);
        this.rankPlayerPrefab = RankView.GetInstance().RankMostPlayerPrefab;
        saveVec3 = scrollView.content.localPosition;
    }



    private void OnEnable()
    {
        scrollView.content.localPosition = saveVec3;
        // Scrolling stays off while rows are inserted and the content is moved, until
        // aBetterCreate finishes.
        scrollView.enabled = false;
        this.GenerateRank();
    }


    private void OnDisable()
    {
        poolRemote.FreePooling();
    }

    public void GenerateRank()
    {
        StartCoroutine(aBetterCreate());
        StartCoroutine(ExtraBetterCreateExtra());
    }

    private IEnumerator aBetterCreate()
    {
        yield return null;

        while (!DKSocialPlayer.IsParaseSuccess)
        {
            yield return null;
        }

        if (DKSocialPlayer.PlayerSelf.RanksSet.BestRankplayers != null)
        {
            RankEnum lastRank = (RankEnum) (DKSocialPlayer.PlayerSelf.RanksSet.BestRankplayers.Count+1);
        
            RankEnum firstInitCount = lastRank;
            // Counts down from the last listed rank: with 3 players, rank values 3, 2, 1, each
            // inserted above the one before.
            RankEnum rank = firstInitCount - 1;
            while (rank >= RankEnum.Rank_1)
            {
                this.createRankMost(rank);
                yield return new WaitForEndOfFrame();
                rank = rank - 1;
            }
        }

        // Re-enabled even when there is no best-player list.
        scrollView.enabled = true;
    }
    
    private IEnumerator ExtraBetterCreateExtra()
    {
        yield return null;

        while (!DKSocialPlayer.IsParaseSuccess)
        {
            yield return null;
        }

        if (DKSocialPlayer.PlayerSelf.RanksSet.ExtraRankplayers != null)
        {
            RankEnum lastRank = (RankEnum) (DKSocialPlayer.PlayerSelf.RanksSet.ExtraRankplayers.Count+1);
        
            RankEnum firstInitCount = lastRank;
        
            RankEnum rank = RankEnum.Rank_1;
            while (rank < firstInitCount)
            {
                this.createRankMostExtra(rank);
                yield return new WaitForEndOfFrame();
                rank = rank + 1;
            }
        }
    }
    private void createRankMost(RankEnum rank)
    {
        GameObject a = poolRemote.CreatePrefab(rankPlayerPrefab);
        Transform t = a.transform;

        t.SetParent(prefabRoot.transform);
        t.localScale = Vector3.one;
        t.localPosition = Vector3.zero;
        t.SetSiblingIndex(1);
        RankPlayerUIRemote r = a.GetComponent<RankPlayerUI>();
        r.SetPlayerRank(rank, RankView.RankViewType.BestRank, null, true);
        a.SetActive(true);
        scrollView.content.localPosition += new Vector3(0, 80, 0);
    }


    private void createRankMostExtra(RankEnum rank)
    {
        GameObject a = poolRemote.CreatePrefab(rankPlayerPrefab);
        Transform t = a.transform;
        t.SetParent(prefabRoot.transform);
        t.localScale = Vector3.one;
        t.localPosition = Vector3.zero;
        t.SetSiblingIndex(prefabRoot.transform.childCount);
        RankPlayerUIRemote r = a.GetComponent<RankPlayerUI>();
        // Extra rows index the list by rank value minus one, so rank value 1 takes the first
        // entry.
        r.SetExtraPlayerRank(DKSocialPlayer.PlayerSelf.RanksSet.ExtraRankplayers[(int)rank - 1]);
        r.UpdateExtraRank();
        a.SetActive(true);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }
}
