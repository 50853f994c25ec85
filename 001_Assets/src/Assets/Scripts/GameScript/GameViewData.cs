/*
 * Keeps a static handle to this component and, while it is enabled, tracks whether the player
 * session has entered the FuBen and plays random hero voice lines. OnEnable caches the session,
 * which the voice coroutine and updateMyJobState both read. updateMyJobState compares the session
 * against the cached state and records a change through the OnFubenstateChange setter.
 */
using lanrivio;
using UnityEngine;
using System.Collections;

public class GameViewData : MonoBehaviour
{
    /// <summary>
    /// Overwritten in each Awake, so with several instances the most recently awakened one is held.
    /// </summary>
    public static GameViewData resourceHolder = null;

    void Awake()
    {
        resourceHolder = this;
    }
    // Use this for initialization
    void Start()
    {
    }
    PlayerSession session;


    enum MyJobStateEnum
    {
        MyJobState_NONE,
        MyJobState_READY,
        MyJobState_FUBEN,
        MyJobState_REST
    }


    bool nowFubenstate = false;


    private MyJobStateEnum myJobState = MyJobStateEnum.MyJobState_READY;

    void updateMyJobState()
    {
        if (nowFubenstate != session.GetEnterFuBen())
        {
            OnFubenstateChange = (session.GetEnterFuBen());
        }
    }



    void OnEnable()
    {
        session = PlayerSession.GetInstance();

        // Caching the current state means only later changes reach OnFubenstateChange.
        nowFubenstate = session.GetEnterFuBen();
        StartCoroutine(doPlayHeroAudio());

    }

    public bool OnFubenstateChange
    {
        set
        {
            nowFubenstate = value;
            // A change in either direction sets the job state to FUBEN.
            myJobState = MyJobStateEnum.MyJobState_FUBEN;
        }
    }

    IEnumerator doPlayHeroAudio()
    {
        yield return new WaitForSeconds(3);

        if (session.GameHeroAudio != null && session.GameHeroAudio.Length > 0)
        {
            int[] playaudio = new int[1];
            int index = 0;
            PoolableAudio poolaudio = null;
            // Each pass waits one frame and then checks the player's HP. If it is not zero, it
            // picks an index with Random.Range(0, Length), whose upper bound is exclusive, so 3
            // clips give 0, 1 or 2, and plays that clip. Every pass then waits 15 s, even one that
            // played nothing, so lines come about every 15 s.
            while (session != null)
            {
                yield return null;
                //设置一个随机的台词
                if (!InGameScript.GetInstance().IsPlayerHPZero())
                {
                    index = Random.Range(0, session.GameHeroAudio.Length);
                    playaudio[0] = session.GameHeroAudio[index];
                    
                    poolaudio = AudioController.Instance.PlayEffectWithReturn(playaudio)[0];
                }
                yield return new WaitForSeconds(15);
            }
        }   
    }


    float startPos = 0f;

    public float startPosForArriveFuben
    {
        get { return startPos; }
    }

    HeroRebornView heroReborn;

    /// <summary>
    /// Returns true only when view is null.
    /// </summary>
    bool isFirstLoad(BaseView view)
    {
        if (view == null)
            return true;
        return false;
    }

    #region 引导BUG真机操作
    void OpenStubRemote(GameViewStubRemote remote)
    {
        remote.Open();
    }
    #endregion

    #region 每日任务
    public void ShowGameTask()
    {
    }
    #endregion


}
