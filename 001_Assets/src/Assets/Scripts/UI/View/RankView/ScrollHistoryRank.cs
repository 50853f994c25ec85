/*
 * Fills the history list with the player's stored rank records. Records come from a JSON array
 * stored under MyRankRecord in EncryptedPlayerPrefs. The newest five are built first, one per
 * frame, and older ones are then released three at a time whenever a drag ends. Rows come from a
 * PrefabPoolable rooted at prefabRoot, which is freed on disable and refilled on enable.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class ScrollHistoryRank : MonoBehaviour, IEndDragHandler, ScrollHistoryRankRemote
{
    private const int cfirstInitCount = 5;
    [SerializeField] private GameObject prefabRoot;

    private string myRankInfoPrefab;

    private PrefabPoolableRemote poolRemote;

    /// <summary>
    /// Rows waitCreateCommond may still build before the next drag; OnEndDrag resets this to 3
    /// rather than adding to it.
    /// </summary>
    private int nextCreate = 0; //当有这个则可以创建下一个


    private void Awake()
    {
        // Without a serialized root, rows are parented to this object.
        if (this.prefabRoot == null)
        {
            this.prefabRoot = this.gameObject;
        }

        this.poolRemote = new PrefabPoolable(this.prefabRoot);
        this.myRankInfoPrefab = RankView.GetInstance().MyRankInfoPrefab;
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
        // Returning the pooled rows here is what lets OnEnable rebuild the list from scratch.
        poolRemote.FreePooling();
    }

    public void UpdateRank()
    {
        GenerateRank();
    }


    public void GenerateRank()
    {
        this.StartCoroutine(aBetterCreate());
    }

    private IEnumerator aBetterCreate()
    {
        yield return null;
        // The literal "null" is the default, so a missing key skips building entirely.
        string record = EncryptedPlayerPrefs.GetString("MyRankRecord", "null");
        if (!record.Equals("null"))
        {
            JsonData jd = JsonMapper.ToObject(record);
            // Start index for the first batch: 12 records give 7, so indices 11 down to 7 are
            // built; with 5 or fewer records it is 0 and every record is built.
            int firstInitCount = 0;
            if (jd.Count - cfirstInitCount > 0)
            {
                firstInitCount = jd.Count - cfirstInitCount;
            }
            else
            {
                firstInitCount = 0;
            }

            // Walking from the end puts the last stored record first, since each new row is
            // appended after the existing children.
            for (int i = jd.Count - 1; i >= firstInitCount; i--)
            {
                this.createHistory(jd, i);
                yield return new WaitForEndOfFrame();
            }
            this.StartCoroutine(waitCreateCommond(jd));
        }
    }

    private void allowNextCreate()
    {
        nextCreate = 3;
    }

    private IEnumerator waitCreateCommond(JsonData jd)
    {
        yield return null;
        // Continues just below the first batch, for example from index 6 down to 0 with 12
        // records; it polls every frame and builds only while a drag has granted quota.
        if (jd.Count > cfirstInitCount)
        {
            int startIndex = jd.Count - 1 - cfirstInitCount;
            while (startIndex >= 0)
            {
                yield return null;
                if (nextCreate > 0)
                {
                    --nextCreate;
                    createHistory(jd, startIndex);

                    --startIndex;
                }
            }
        }
    }



    private IEnumerator create()
    {
        yield return null;
        string record = EncryptedPlayerPrefs.GetString("MyRankRecord", "null");
        JsonData jd = JsonMapper.ToObject(record);

        // Builds every record, newest first, one per frame, with no batching.
        for (int i = jd.Count - 1; i >= 0; i--)
        {
            createHistory(jd, i);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// createHistorical
    /// </summary>
    private void createHistory(JsonData jd, int i)
    {
        MyRankRecord data = new MyRankRecord();
        // Each record needs rankName, rankNum and gainTime; gainTime is stored URL-escaped and is
        // unescaped here.
        string name = (string)jd[i]["rankName"];
        int num = (int)jd[i]["rankNum"];
        string time = (string)jd[i]["gainTime"];

        data.rankName = name;
        data.rankNum = num;
        data.gainTime = WWW.UnEscapeURL(time);

        GameObject a = poolRemote.CreatePrefab(myRankInfoPrefab);
        Transform t = a.transform;

        // Scale and position are reset after reparenting so every pooled row starts from the same
        // layout.
        t.SetParent(prefabRoot.transform);
        t.localScale = Vector3.one;
        t.localPosition = Vector3.zero;
        MyRankInfoUI d = t.GetComponent<MyRankInfoUI>();
        d.SetMyData(data);
        a.SetActive(true);
    }


    /// <summary>
    /// when you end dragging,unleash next data
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        allowNextCreate();
    }
}
