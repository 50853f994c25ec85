/*
 * In-game HUD window showing score, HP slots, item count, the level multiplier, chest progress and
 * a pet summon countdown. In PK mode (when PKRobat exists) it shows an opponent panel instead of
 * the pause button, level and progress. Each fixed step pulls score and star from GameSession and
 * records them as task counts, while Update writes the score text. Enabling the window subscribes
 * to HP, skill and settlement events and starts coroutines for new-best detection, chasing the
 * next ranked player and double-click hints. It also opens the item power-up popup after 0.2 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
using lanrivio;
using UnityEngine.EventSystems;
public class GameMainMenu : UIBaseWindow
{
    public Slider boxTileProgress;
    public List<GameObject> hpList;
    [Space(30)]
    public GameObject PauseBtn;
    public Transform useItemIconModel;
    public Text TScore;
    public Material textUponUImaterial;
    public Material textBehindUImaterial;
    public Text Level;
    public Text SummonCount;
    public GameRankPlayerUI rankPlayerUI;
    public GameObject baoxiangIconAni;
    public PKPlayerUI pkPlayerUI;

    private Dictionary<int, GameObject> powerGo;
    private GameViewData mainUIResHolder;
    private PlayerSession session;
    private int score;
    private int star;

    #region 星星倍率
    public int xingXingRate = 1;
    #endregion

    #region 分数倍率
    public int scoreRate = 1;
    #endregion

    /// <summary>
    /// Set in InitWindowOnAwake; it stays null until the window has woken.
    /// </summary>
    public static GameMainMenu instance = null;

    /// <summary>
    /// Clones made by CreateUseItemIcon, destroyed and rebuilt on each refresh.
    /// </summary>
    private List<Transform> useItemIconList = new List<Transform>();

    public static GameMainMenu GetInstance()
    {
        return instance;
    }
    void FixedUpdate()
    {
        // Chest progress runs only outside PK mode, where the bar is visible.
        if (PKRobat.GetInstance() == null)
        {
            int boxPos = PlayerSession.GetInstance().RealBoxTilePos;
            int distance = (int)PlayerSession.GetInstance().GetPlayerDistance();
            int nextBoxPos = PlayerSession.GetInstance().NextBoxPos;
            int startBoxPos = PlayerSession.GetInstance().StartBoxTilePos;
            // The span normally runs from the start tile to the next chest. When the real chest
            // tile is still ahead of the player, that tile is used instead. E.g. start 100, next
            // 300, real 250, distance 200: total 150, result 100/150 ≈ 0.67.
            int total = nextBoxPos - startBoxPos;
            if (boxPos > distance)
            {
                total = boxPos - startBoxPos;
            }
            float result = (float)(distance - startBoxPos) / (float)total;
            // Lerping by deltaTime eases the bar toward the target instead of jumping there.
            boxTileProgress.value = Mathf.Lerp(boxTileProgress.value, result, Time.deltaTime);
        }

        // In PK mode the score shown is the distance; otherwise it is the game score.
        score = PKRobat.GetInstance() != null ? GameSession.GetDistance() : GameSession.GetScore();
        star = GameSession.GetStar();

        // Score and star are each written to two task ids on every fixed step.
        GameSession.SaveTaskCountLocal(9000201, score);
        GameSession.SaveTaskCountLocal(9000202, score);
        GameSession.SaveTaskCountLocal(9001801, star);
        GameSession.SaveTaskCountLocal(9001802, star);
    }

    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        instance = this;
        // Must exist before AddnotCDItempower is called, or that call throws.
        notcdpowers = new List<string>();
        EventTriggerListener.Get(PauseBtn).onClick = doPause;
        EventTriggerListener.Get(petIcon.gameObject).onClick = DoSummon;
    }

    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        InGameScript.GetInstance().RefreshHP += ShowHp;
        PlayerSession.GetInstance().RefreshReleaseSkill += PetCountDown;
        GameSession.RefreshEnterSettlementPop += EnterSettlementPop;
        // Passing PlayerHP as both values shows every slot up to the current HP as full and hides
        // the rest.
        ShowHp(InGameScript.GetInstance().PlayerHP, InGameScript.GetInstance().PlayerHP);
        ShowLevelandDoubleScore();
        ShowBellCount();

        session = PlayerSession.GetInstance();
        // session is assigned here, so score_baoxiang_biaoxian writes nothing before the first
        // enable.
        mainUIResHolder = GameViewData.resourceHolder;
        StartCoroutine(detectNewScore());

        // Rank chasing needs the weekly leaderboard, so it is skipped in PK mode.
        if (PKRobat.GetInstance() == null)
        {
            StartCoroutine(detectUponOtherPlayers());
        }
        StartCoroutine(detectPetOneClickandDoubleClick());

        petCountDown.gameObject.SetActive(false);
        // PK mode shows placeholder opponent info and hands the panel to PKRobat as opponentUI.
        if (PKRobat.GetInstance() != null)
        {
            pkPlayerUI.gameObject.SetActive(true);
            pkPlayerUI.name.text = "正在加载";
            pkPlayerUI.score.text = "0";
            pkPlayerUI.headIcon.sprite = null;
            pkPlayerUI.state.text = "正在加载";

            PauseBtn.gameObject.SetActive(false);
            boxTileProgress.gameObject.SetActive(false);
            Level.gameObject.SetActive(false);

            PKRobat.GetInstance().opponentUI = pkPlayerUI;
            pkPlayerUI.SetHeadIconById(PKRobat.GetInstance().otherHeadIconId);
        }
        else
        {
            pkPlayerUI.gameObject.SetActive(false);
        }
        // Waits 0.2 s before opening the power-up popup; Invoke takes the method name as a string.
        Invoke("ShowItemPowerUpView", 0.2f);
    }

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        GameSession.RefreshUseItemInGame += RefreshUseItemInGame;
        GameSession.RefreshItemCount += ShowBellCount;
    }

    void EnterSettlementPop()
    {
        // Unsubscribes itself first, so the event no longer refers to this window once it is
        // destroyed.
        GameSession.RefreshEnterSettlementPop -= EnterSettlementPop;
        DestroyWindow();
    }

    void OnDestroy()
    {
        // Removes the handlers added in InitWindowOnStart and InitWindowOnEnable.
        GameSession.RefreshUseItemInGame -= RefreshUseItemInGame;
        GameSession.RefreshItemCount -= ShowBellCount;
        InGameScript.GetInstance().RefreshHP -= ShowHp;
        PlayerSession.GetInstance().RefreshReleaseSkill -= PetCountDown;
    }

    void RefreshUseItemInGame()
    {
        ShowLevelandDoubleScore();
        CreateUseItemIcon();
    }

    private void CreateUseItemIcon()
    {
        // The template stays hidden, so only its clones appear.
        useItemIconModel.gameObject.SetActive(false);
        foreach (Transform tSF in useItemIconList)
        {
            GameObject.Destroy(tSF.gameObject);
        }
        useItemIconList.Clear();
        List<int> itemId = GameSession.useItemIdList;
        // Creates one icon per id in GameSession.useItemIdList. Each is a template clone under the
        // same parent, holding a 60x60 shop icon.
        for (int i = 0; i < itemId.Count; ++i)
        {
            Transform useItemIcon = Instantiate(useItemIconModel);
            useItemIconList.Add(useItemIcon);
            useItemIcon.SetParent(useItemIconModel.parent);
            useItemIcon.localPosition = Vector3.zero;
            useItemIcon.localScale = Vector3.one;
            useItemIcon.gameObject.SetActive(true);
            RectTransform itemIcon = HeroLoader.RectItemShopIcon(itemId[i]);
            itemIcon.SetParent(useItemIcon);
            itemIcon.localPosition = Vector2.zero;
            itemIcon.localScale = Vector2.one;
            itemIcon.sizeDelta = new Vector2(60, 60);
            itemIcon.gameObject.SetActive(true);
        }
    }

    public void ShowLevelandDoubleScore()
    {
        // Shows the product of the level bonus and the double-score factor, e.g. 3 and 2 give
        // "*6".
        Level.text = "*" + GameSession.Plus_playrLevel * GameSession.Plus_doubleScore;
    }

    public void ShowBellCount()
    {
        SummonCount.text = GameSession.GetItemCount(3000007) + "个";
    }

    private void ShowItemPowerUpView()
    {
        UIPopManager.ShowWindow(WindowID.WindowID_ItemPowerUpView, new object[0]);
    }

    public override void HideWindow(System.Action action = null)
    {
        base.HideWindow(action);
        rankPlayerUI.ClosePlayerUI();
    }

    /// <summary>
    /// Latch so the new-score reaction plays once; ResetAlreadyNewScore re-arms it.
    /// </summary>
    private bool alreadyNewScore = false;
    public bool AlreadyNewScore
    {
        get { return alreadyNewScore; }
    }

    public void ResetAlreadyNewScore()
    {
        alreadyNewScore = false;
    }

    private IEnumerator detectNewScore()
    {
        // Polls every frame for as long as the coroutine runs.
        yield return null;
        while (true)
        {
            if (!alreadyNewScore && IsNewHistoryScore())
            {
                alreadyNewScore = true;
                ExpressionView_lanrivio.GetInstance().PlayAnimation(ExpressionEnum.express_newscore);

                // A 50 percent chance of an extra happy expression.
                if (MyMathUtil.GetPossibility(50))
                {
                    ExpressionView_lanrivio.GetInstance().PlayAnimation(ExpressionEnum.express_happy);
                }
            }
            yield return null;
        }
    }

    private IEnumerator detectUponOtherPlayers()
    {
        yield return null;
        StartCoroutine(getplayerUponMe());
    }

    public DKSocialPlayer NextPlayer
    {
        get { return nextPlayer; }
    }

    private DKSocialPlayer nextPlayer = DKSocialPlayer.meaningless;

    private IEnumerator getplayerUponMe()
    {
        yield return null;
        // Waits 3 s, then does nothing unless network data is parsed and the rank set is valid.
        yield return new WaitForSeconds(3f);
        if (NetWorkProxy.instance.ParaseData
            && DKSocialPlayer.PlayerSelf.RanksSet.IsValid())
        {
            List<DKSocialPlayer> players = DKSocialPlayer.PlayerSelf.RanksSet.Rankplayers;
            // Candidates are the leading run of ranked players whose weekly top score is at least
            // 1000; the chase starts at the last of them.
            List<DKSocialPlayer> player2Show = caculateWeekTopScoreUpon1000(players);
            GameRankPlayerUIRemote remote = rankPlayerUI;
            if (player2Show.Count > 0)
            {
                nextPlayer = player2Show.Last();
                remote.OpenPlayerUI();
                remote.SetNextPlayer(nextPlayer);
            }
            // Runs once per frame until no remaining candidate is above the score.
            int playerindex = player2Show.Count - 1;
            int nowScore;

            while (player2Show.Count > 0 && playerindex >= 0)
            {
                yield return null;
                nowScore = score;
                //如果与现在排名最近的一个玩家的分数小于现在的分数
                if (nowScore > player2Show[playerindex].WeekTopScore)
                {
                    // Once the target is passed, searches earlier entries for one still above the
                    // score. E.g. with scores [5000, 3000, 1200] and target index 2, a score of
                    // 1500 moves to index 1. A score of 6000 at index 1 finds nobody, gives -1 and
                    // ends the loop.
                    playerindex = findNextPlayerIndex(score, playerindex, player2Show);
                    if (playerindex >= 0)
                    {
                        nextPlayer = player2Show[playerindex];
                        remote.SetNextPlayer(nextPlayer);
                    }
                }
                else
                {
                    // While behind the target, shows the remaining gap to it.
                    remote.UpdateScore2NextPlayer(player2Show[playerindex].WeekTopScore - nowScore);
                }
                yield return null;
            }
            // Null marks that no player is left to overtake.
            nextPlayer = null;
            remote.ClosePlayerUI();
        }
    }

    private static List<DKSocialPlayer> caculateUponMe(List<DKSocialPlayer> players)
    {
        List<DKSocialPlayer> rtn = new List<DKSocialPlayer>();
        // Collects entries before the one with the player's own UserId; if that entry is absent,
        // the whole list is returned.
        for (int i = 0; i < players.Count && players[i].UserId != DKSocialPlayer.PlayerSelf.UserId; i++)
        {
            rtn.Add(players[i]);
        }
        return rtn;
    }

    private static List<DKSocialPlayer> caculateWeekTopScoreUpon1000(List<DKSocialPlayer> players)
    {
        List<DKSocialPlayer> rtn = new List<DKSocialPlayer>();
        // Stops at the first entry below 1000, so later entries are skipped even if they qualify.
        for (int i = 0; i < players.Count && players[i].WeekTopScore >= 1000; i++)
        {
            rtn.Add(players[i]);
        }
        return rtn;
    }

    private int findNextPlayerIndex(int nowscore,
        int playerindex,
        List<DKSocialPlayer> playeruponme)
    {
        int nextplayerindex = -1;
        // Walks from just above playerindex down to 0 and returns the first entry with a strictly
        // higher weekly score, or -1.
        for (int i = playerindex - 1; i >= 0 && nextplayerindex == -1; i--)
        {
            if (playeruponme[i].WeekTopScore > nowscore)
            {
                nextplayerindex = i;
            }
        }
        return nextplayerindex;
    }

    private IEnumerator detectPetOneClickandDoubleClick()
    {
        yield return null;
        StartCoroutine(doubleClick());
    }

    private IEnumerator doubleClick()
    {
        yield return null;
        // Either check leads to three double-click hints 20 s apart; if neither holds, no hint
        // plays.
        if (SetTaskDelegateUtil.IsNeverUseShaozi())
        {
            yield return new WaitForSeconds(20f);
            ExpressionView_lanrivio.GetInstance().PlayAnimation(ExpressionEnum.express_doubleclick);
            yield return new WaitForSeconds(20f);
            ExpressionView_lanrivio.GetInstance().PlayAnimation(ExpressionEnum.express_doubleclick);
            yield return new WaitForSeconds(20f);
            ExpressionView_lanrivio.GetInstance().PlayAnimation(ExpressionEnum.express_doubleclick);
        }
        else if (SetTaskDelegateUtil.IsNeedNoticeDouble())
        {
            yield return new WaitForSeconds(20f);
            ExpressionView_lanrivio.GetInstance().PlayAnimation(ExpressionEnum.express_doubleclick);
            yield return new WaitForSeconds(20f);
            ExpressionView_lanrivio.GetInstance().PlayAnimation(ExpressionEnum.express_doubleclick);
            yield return new WaitForSeconds(20f);
            ExpressionView_lanrivio.GetInstance().PlayAnimation(ExpressionEnum.express_doubleclick);
        }
    }

    public void doPause(GameObject go)
    {
        // Ignored while paused, so a second pause popup cannot open.
        if (InGameScript.GetInstance().IsGamePaused())
        {
            return;
        }
        InGameScript.GetInstance().PauseGame();
        UIPopManager.ShowWindow(WindowID.WindowID_PausePop, new object[0]);
    }

    public void DoSummon(GameObject go)
    {
        if (InGameScript.GetInstance().IsGamePaused())
        {
            return;
        }
        // Summons only when PlayerSession reports the summon as releasable; taps while paused are
        // dropped.
        if (PlayerSession.GetInstance().GetSummonReleaseStatusForEasyTouch())
        {
            PlayerSession.GetInstance().DoSummonEvent();
        }
    }

    void Update()
    {
        // Refreshes the score text every frame.
        score_baoxiang_biaoxian();
    }

    /// <summary>
    /// Does the same refresh as Update, at the end of each frame, for as long as it runs.
    /// </summary>
    private IEnumerator updateScoreEachFrame()
    {
        yield return null;
        while (true)
        {
            yield return new WaitForEndOfFrame();
            score_baoxiang_biaoxian();
        }
    }

    private void score_baoxiang_biaoxian()
    {
        if (session != null)
        {
            // Appends 米 when the PK opponent panel is active, the mode in which score holds
            // distance.
            TScore.text = pkPlayerUI.gameObject.activeSelf ? score + "米" : score + "";
        }
    }

    public int SumAllMeiWeiFen()
    {
        return session.GetBiaoxian();
    }

    public int SumAllXingXing()
    {
        // The star total is the session's converted value times xingXingRate, e.g. 10 × 2 = 20.
        return session.Biaoxian2Star() * xingXingRate;
    }
    public void CloseScore()
    {
        SetTextMeshBehindUI();
    }
    public void OpenScore()
    {
        SetTextMeshUponUI();
    }

    public void SetTextMeshUponUI()
    {
    }
    public void SetTextMeshBehindUI()
    {
    }
    #region 不需要CD
    List<string> notcdpowers;
    public void AddnotCDItempower(string powerId)
    {
        notcdpowers.Add(powerId);
    }
    #endregion


    public void OverUponOtherRankPlayers()
    {
    }

    public bool IsNewHistoryScore()
    {
        if (NetWorkProxy.instance.ParaseData)
        {
            if (DKSocialPlayer.PlayerSelf.RanksSet.IsValid())
            {
                // MyRankInGroup1 is one-based, so rank 1 reads entry 0. Beating that entry's
                // weekly score counts as a new best.
                int index = (int)DKSocialPlayer.PlayerSelf.MyRankInGroup1 - 1;
                return score > DKSocialPlayer.PlayerSelf.RanksSet.Rankplayers[index].WeekTopScore;
            }
        }
        // Without parsed data or a valid rank set, compares against the player's own weekly top
        // score.
        return score > DKSocialPlayer.PlayerSelf.WeekTopScore;
    }

    /// <summary>
    /// Implemented by components on baoxiangIconAni and reached through ExecuteEvents.
    /// </summary>
    public interface IBaoxiangAnimator : IEventSystemHandler
    {
        void PlayGetBaoxiang();
        void ExitPlayBaoxiangAni();
    }
    /// <summary>
    /// 播放获取宝箱的动画
    /// </summary>
    public void SendPlayGetBaoxiangAni()
    {
        // Exits any running chest animation first and then starts it, so repeated calls restart
        // it.
        ExecuteEvents.Execute<IBaoxiangAnimator>(baoxiangIconAni, null, (ibaoxiangAnimator, useless) =>
        {
            ibaoxiangAnimator.ExitPlayBaoxiangAni();
        }
        );
        ExecuteEvents.Execute<IBaoxiangAnimator>(baoxiangIconAni, null, (ibaoxiangAnimator, useless) =>
        {
            ibaoxiangAnimator.PlayGetBaoxiang();
        }
        );
    }
    public interface IBiaoxianAnimator : IEventSystemHandler
    {
        void PlayBiaoxianAni();
        void ExitPlayBiaoxianAni();
    }

    void ShowHp(int _hp, int totalHp)
    {
        // Slots are one-based. Slots beyond totalHp are hidden. Slots up to _hp lose any DoShankHP
        // and have their material cleared. The rest get DoShankHP unless they already use the gray
        // material. E.g. 5 slots, total 3, hp 1: slot 1 full, slots 2–3 get DoShankHP, slots 4–5
        // hidden.
        for (int i = 1; i <= hpList.Count; i++)
        {
            hpList[i - 1].gameObject.SetActive(i <= totalHp);
            if (i <= totalHp)
            {
                if (i <= _hp)
                {
                    if (hpList[i - 1].gameObject.GetComponent<DoShankHP>() != null)
                    {
                        Destroy(hpList[i - 1].gameObject.GetComponent<DoShankHP>());
                    }
                    hpList[i - 1].GetComponent<Image>().material = null;
                }
                else if (hpList[i - 1].GetComponent<Image>().material != _setup.GetInstance().grayMaterial)
                {
                    DoShankHP tempSHANK = hpList[i - 1].gameObject.AddComponent<DoShankHP>();
                }
            }
        }
    }

    public Transform petIcon;

    private void PetCountDown(int id)
    {
        // Any other id is ignored.
        if (id == 12345678)
        {
            StartCoroutine("PlayShowIEnum");
        }
    }
    public Image petCountDown;
    IEnumerator PlayShowIEnum()
    {
        // The first reading after a fixed step is taken as the full duration for the fill ratio.
        yield return new WaitForFixedUpdate();
        float releaseTime = 0f;
        float remainTime = 0f;
        petCountDown.gameObject.SetActive(true);
        releaseTime = session.GetSummonRemainTime();
        while (true)
        {
            yield return new WaitForFixedUpdate();
            remainTime = session.GetSummonRemainTime();
            if (remainTime <= 0)
            {
                // Hides the countdown and stops once the time runs out.
                petCountDown.gameObject.SetActive(false);
                break;

            }
            else
            {
                // E.g. with 10 s full and 4 s left, the fill is 0.4. Below 5 s, the alpha pulses
                // between 0 and 1 via PingPong.
                float pro = remainTime / releaseTime;
                petCountDown.fillAmount = pro;
                if (remainTime < 5)
                {
                    petCountDown.color = new Color(petCountDown.color.r, petCountDown.color.g, petCountDown.color.b, Mathf.PingPong(Time.time * 5, 1));
                }
                else
                {
                    petCountDown.color = new Color(petCountDown.color.r, petCountDown.color.g, petCountDown.color.b, 1);
                }
            }
        }
    }
}
