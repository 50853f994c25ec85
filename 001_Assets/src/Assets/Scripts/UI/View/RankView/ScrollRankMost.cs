/*
 * Builds the best-rank list of RankPlayerUI rows from PlayerSelf.RanksSet.BestRankplayers once
 * DKSocialPlayer reports a successful parse. aBetterCreate makes one row per frame for every rank
 * value below Count + 1, or below 6 if that is larger. waitCreateCommond offers a drag-gated batch
 * loader, and loadExtraRank adds an extra row that shifts later rows' sibling indices by one.
 * OnDisable frees the pool and clears that shift.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class ScrollRankMost : MonoBehaviour, IEndDragHandler,ScrollRankMostRemote
{
    private const int cfirstInitCount = 5;
    [SerializeField] private GameObject prefabRoot;

    private string rankPlayerPrefab;

    private PrefabPoolableRemote poolRemote;

    /// <summary>
    /// Rows waitCreateCommond may build before the next drag; each end of a drag sets this back to
    /// 3.
    /// </summary>
    private int nextCreate = 0; //当有这个则可以创建下一个

    /// <summary>
    /// Set to 1 after loadExtraRank adds its row, and subtracted from each rank's sibling index in
    /// createRankMost.
    /// </summary>
    private int offset=0;
    private ExtraRankMostRemote remote;

    private void Awake()
    {
        if (this.prefabRoot == null)
        {
            this.prefabRoot = this.gameObject;
        }

        this.poolRemote = new PrefabPoolable(this.prefabRoot);
        this.rankPlayerPrefab = RankView.GetInstance().RankMostPlayerPrefab;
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
        offset = 0;
    }

    public void UpdateRank()
    {
        GenerateRank();
    }

    public void GenerateRank()
    {
        StartCoroutine(aBetterCreate());
    }

    private IEnumerator aBetterCreate()
    {
        yield return null;

        // Polls each frame until the social data is parsed; if that never happens, the list stays
        // empty.
        while (!DKSocialPlayer.IsParaseSuccess)
        {
            yield return null;
        }
        if (DKSocialPlayer.PlayerSelf.RanksSet.BestRankplayers != null)
        {
            RankEnum lastRank = (RankEnum) (DKSocialPlayer.PlayerSelf.RanksSet.BestRankplayers.Count+1);
       
            // At least the rank values below 6 are built: with 3 best players, lastRank is 4 and
            // firstInitCount is 6, so rows are made past the end of the list.
            RankEnum firstInitCount = (RankEnum)Mathf.Max((int)lastRank, cfirstInitCount + 1);
            RankEnum rank = RankEnum.Rank_1;
            while (rank < firstInitCount)
            {
                this.createRankMost(rank);
                yield return new WaitForEndOfFrame();
                rank = rank + 1;
            }
        }
      
    }

    private void allowNextCreate()
    {
        nextCreate = 3;
    }

    private IEnumerator waitCreateCommond(RankEnum lastRank)
    {
        yield return null;
        // Only rank values from 6 up to lastRank minus one are left for this loader, at up to
        // three per drag.
        if (lastRank > (RankEnum)cfirstInitCount+1)
        {
            int startRank = cfirstInitCount + 1;
            while (startRank < (int)lastRank)
            {
                yield return null;
                if (nextCreate > 0)
                {
                    --nextCreate;
                    createRankMost((RankEnum)startRank);
                    yield return new WaitForEndOfFrame();
                    ++startRank;
                }
            }
        }
    }
    private void loadExtraRank()
    {
        // The extra row is added only when extra players exist, and it is created from a fixed
        // prefab path.
        if (DKSocialPlayer.PlayerSelf.RanksSet.ExtraRankplayers.Count > 0)
        {
            offset = 1;
            GameObject ga = poolRemote.CreatePrefab("UIMainMenu/Rank/extraRankMost");
            ga.transform.SetParent(prefabRoot.transform);
            ga.transform.localScale = Vector3.one;
            ga.transform.localPosition = Vector3.zero;
            remote = ga.GetComponent<ExtraRankMost>();
            remote.UpdateExtraPlayerSet();
            ga.SetActive(true);
        }
    }
    private IEnumerator create()
    {
        yield return null;

        while (!DKSocialPlayer.IsParaseSuccess)
        {
            yield return null;
        }

        if (DKSocialPlayer.PlayerSelf.RanksSet.BestRankplayers != null)
        {
            RankEnum lastRank = (RankEnum)(DKSocialPlayer.PlayerSelf.RanksSet.BestRankplayers.Count+1);
            RankEnum rank = RankEnum.Rank_1;
            while (rank < lastRank)
            {
                this.createRankMost((RankEnum)rank);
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
        // The sibling index is the rank's value minus offset; for example, rank value 3 with the
        // extra row present goes to index 2.
        t.SetSiblingIndex((int)rank-offset);
        RankPlayerUIRemote r = a.GetComponent<RankPlayerUI>();
        r.SetPlayerRank(rank, RankView.RankViewType.BestRank, null, true);
        a.SetActive(true);
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        allowNextCreate();
    }
}
