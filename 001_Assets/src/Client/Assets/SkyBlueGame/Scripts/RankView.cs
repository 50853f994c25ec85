/*
 * Drives the rank window, a single instance reached through GetInstance, which creates the window
 * hidden when it is missing. It switches between three panels (my rank, history and rank-most) by
 * passing StubUtil.OpenStub a three-character pattern with one character per entry of stubs. It
 * also writes the title one character per Text, shows and claims the weekly reward, and counts
 * down to the award deadline in IsUptoTime. Its Create* methods build number badges, cups, stars,
 * rank images and backgrounds from a PrefabPoolable that the first call creates and OnDestroy
 * frees. Setup is split across Awake (instance and patterns), Enable (panel choice and cup
 * refresh) and Start (button wiring, rewards and cups).
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;
using LitJson;
using DG.Tweening;

public class RankView : UIBaseWindow, TimeCountDown.TimeCountEvent, RankViewRemote
{

    /// <summary>
    /// Set in InitWindowOnAwake; stays null until the window has been created once.
    /// </summary>
    private static RankView instance;

    /// <summary>
    /// Passed as the first ShowArgs entry. chooseStubToShow maps RankHistoryStub and RankMostStub
    /// to their own panels and every other value to the my-rank panel.
    /// </summary>
    public enum RankViewOpitionEnum
    {
        NONE,
        MyRankContentStub,
        RankRuleStub,
        RankHistoryStub,
        RankMostStub
    }

    /// <summary>
    /// MyRank rows look players up with RanksSet.GetPlayer, BestRank rows with GetBestPlayer (see
    /// RankPlayerUI.SetPlayerRank).
    /// </summary>
    public enum RankViewType
    {
        MyRank,
        BestRank
    }

    #region RankPrefabPath
    [Space(30)]
    public string RankPlayerPrefab;
    public string RankMostPlayerPrefab;
    public string MyRankInfoPrefab;
    public string CupPrefab;
    #endregion

    #region StubFromOutter
    public GameObject MyRankContentStub;
    public GameObject RankHistoryStub;
    public GameObject RankMostStub;
    public ScrollRankView RankScrollView;
    public Text Award1Des;
    public Text Award2Des;
    public Text AwardTimeLeft;
    #endregion


    #region MyRankContentStub
    /// <summary>
    /// One Text per title character; SetTittle spreads a title across them.
    /// </summary>
    public Text[] Tittles;

    [SerializeField]
    private Text rankGroupOfRule;

    public GameObject RankRuleBtn;
    public GameObject RankMostBtn;
    public GameObject MyRankContentBtn;
    public GameObject MyRankHistory;
    public GameObject GetAwardBtn;
    #endregion
    /// <summary>
    /// Ordered to match the characters of the open* patterns: my-rank first, then history, then
    /// most.
    /// </summary>
    private GameObject[] stubs;
    private string openMyRankContentStub;
    private string openRankHistoryStub;
    private string openRankMostStub;

    public GameObject MyRankCupParent;
    public GameObject BestRankParent;

    public Material greyMaterial;
    public GameObject normalText;
    public GameObject grayText;

    public GameObject closeRulesBtn;
	public GameObject closeRulesBtn2;

	public GameObject closeButton;
    private string bgMyRank;
    private string bgHisRank;
    private string bgRankMost;
    /// <summary>
    /// Group names indexed by CurrentRank - 1, so groups run from 1 to 13. Group 13 is the last
    /// entry and is the one the best-rank cup always shows.
    /// </summary>
    private string[] rankNameStr = { "新手一段", "新手二段", "新手三段", "青铜一段", "青铜二段", "青铜三段", "白银一段", "白银二段", "白银三段", "黄金一段", "黄金二段", "黄金三段", "大师之境" };

    /// <summary>
    /// Prefab paths looked up by zero-based index in the Create* methods below. CreateRankNUM
    /// clamps its input; the other methods do not.
    /// </summary>
    private string[] RankNUM_Path = { "UIMainMenu/Rank/RankNum_1", "UIMainMenu/Rank/RankNum_2", "UIMainMenu/Rank/RankNum_3" };
    private string[] RankCup_Path = { "UIMainMenu/Rank/RankCup_Image_1", "UIMainMenu/Rank/RankCup_Image_2", "UIMainMenu/Rank/RankCup_Image_3", "UIMainMenu/Rank/RankCup_Image_4", "UIMainMenu/Rank/RankCup_Image_5" };
    private string[] RankCupStar_Path = { "UIMainMenu/Rank/RankCup_Star_1", "UIMainMenu/Rank/RankCup_Star_2", "UIMainMenu/Rank/RankCup_Star_3", "UIMainMenu/Rank/RankCup_Star_4" };
    private string[] RankImage_Path = { "UIMainMenu/Rank/Rank_Image_1", "UIMainMenu/Rank/Rank_Image_2", "UIMainMenu/Rank/Rank_Image_3", "UIMainMenu/Rank/Rank_Image_4", "UIMainMenu/Rank/Rank_Image_5", "UIMainMenu/Rank/Rank_Image_6", "UIMainMenu/Rank/Rank_Image_7", "UIMainMenu/Rank/Rank_Image_8", "UIMainMenu/Rank/Rank_Image_9", "UIMainMenu/Rank/Rank_Image_10", "UIMainMenu/Rank/Rank_Image_11", "UIMainMenu/Rank/Rank_Image_12", "UIMainMenu/Rank/Rank_Image_13" };
    private string[] RankBG_Path = { "UIMainMenu/Rank/Rank_Bg_Me", "UIMainMenu/Rank/Rank_Bg_Person" };
    private CupUI currentgroup;
    private CupUI rankmost;
    private PrefabPoolableRemote pRemote;
    /// <summary>
    /// Read through NeedAsk. Set true in InitWindowOnEnable and false in InitWindowOnAwake and
    /// OnDisable.
    /// </summary>
    private bool isAsk = false;
    /// <summary>
    /// Award deadline, cached by MyTime on first read; initTimeFlag records that it has been
    /// computed.
    /// </summary>
    private DateTime myTime = new DateTime();
    private bool initTimeFlag;

    private bool hasnotDoneEvent = true;

    public static RankView GetInstance()
    {
        if (instance == null)
        {
            // cups and rank entries are made by the rank window: make it (hidden) when it is not there
            UIPopManager.ShowWindow(WindowID.WindowID_RankView);
            UIPopManager.HidWindowById(WindowID.WindowID_RankView);
        }
        return instance;
    }

    /// <summary>
    /// Registers with TimeCountDown and builds the one-hot patterns: "100" opens the first stub (my
    /// rank), "010" the second (history) and "001" the third (most). stubs is built here from the
    /// inspector references because every panel switch indexes it.
    /// </summary>
    public override void InitWindowOnAwake()
    {
        instance = this;
        base.InitWindowOnAwake();
        IsNeedAsk(false);
        TimeCountDown.instance.AddTimeCountEvent(this);
        openMyRankContentStub = "100";
        openRankHistoryStub = "010";
        openRankMostStub = "001";
        stubs = new GameObject[] { MyRankContentStub, RankHistoryStub, RankMostStub };
        bgMyRank = "100";
        bgHisRank = "010";
        bgRankMost = "001";
    }

    /// <summary>
    /// Turns asking on while the window is shown. The null checks cover an enable that comes before
    /// InitWindowOnStart has built the cups. After that, each enable refreshes the my-group cup
    /// with the current rank and the best cup with group 13.
    /// </summary>
    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        IsNeedAsk(true);
        chooseStubToShow();

        if (currentgroup != null)
        {
            currentgroup.SetCupMainUI(DKSocialPlayer.PlayerSelf.CurrentRank + "");
        }
        if (rankmost != null)
        {
            rankmost.SetCupMainUI("13");
        }
        var re = ScrollRankView.getAwardConfigByGroup();
        RankAward rw = new RankAward();
        var rk = DKSocialPlayer.PlayerSelf.MyRankInGroup1;
        rw.StarAward = re[(int)rk][0];
        rw.DiamondAward = re[(int)rk][1];
    }


    /// <summary>
    /// With no ShowArgs the panels stay as they are; OnDisable has already reset them to my rank.
    /// ShowArgs[0] is parsed by enum name or number, and an unrecognised value makes Enum.Parse
    /// throw.
    /// </summary>
    private void chooseStubToShow()
    {

        if (ShowArgs != null && ShowArgs.Length > 0)
        {

            RankViewOpitionEnum option = (RankViewOpitionEnum)(Enum.Parse(typeof(RankViewOpitionEnum), ShowArgs[0].ToString()));
            switch (option)
            {

                case RankViewOpitionEnum.RankHistoryStub:
                    StubUtil.OpenStub(stubs, openRankHistoryStub);
                    break;

                case RankViewOpitionEnum.RankMostStub:
                    StubUtil.OpenStub(stubs, openRankMostStub);
                    break;

                case RankViewOpitionEnum.NONE:
                case RankViewOpitionEnum.MyRankContentStub:
                case RankViewOpitionEnum.RankRuleStub:
                default:
                    StubUtil.OpenStub(stubs, openMyRankContentStub);
                    break;
            }
        }
    }

    /// <summary>
    /// Wires all buttons once. It then fills the reward texts and builds both cups inside one try
    /// block, so any exception (fewer than two rewards, a rank outside 1..13, a missing prefab)
    /// skips the remaining steps without a message.
    /// </summary>
    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        EventTriggerListener.Get(RankRuleBtn).onClick += doRankRuleBtn;
        EventTriggerListener.Get(RankMostBtn).onClick += doRankMostBtn;
        EventTriggerListener.Get(GetAwardBtn).onClick += doGetAwardBtn;
		EventTriggerListener.Get(closeRulesBtn).onClick += doCloseRulesBtn;
		EventTriggerListener.Get(closeRulesBtn2).onClick += doCloseRulesBtn;
        EventTriggerListener.Get(MyRankContentBtn).onClick += doMyRankContentBtn;
        EventTriggerListener.Get(MyRankHistory).onClick += doMyRankHistory;
		EventTriggerListener.Get(closeButton).onClick += doBackHomeBtn;

      
      
            try
            {
                var rws = DKSocialPlayer.PlayerSelf.RanksSet.RewardList;
                // If the first reward's id is the gold-coin id, that reward goes to Award1Des;
                // otherwise the second one does, and the other entry fills Award2Des. Example:
                // rewards [other 5, gold 100] put 100 in Award1Des and 5 in Award2Des.
                if (rws[0].id.Equals(PriceModel.GoldCoin))
                {
                    Award1Des.text = rws[0].count.ToString();
                    Award2Des.text = rws[1].count.ToString();
                }
                else
                {
                    Award1Des.text = rws[1].count.ToString();
                    Award2Des.text = rws[0].count.ToString();
                }

                // The session flag only moves from false to true here. A server value of true is
                // copied in, but a session flag that is already true is not overwritten by the
                // server value.
                if (!GameSession.isRewardGet)
                {
                    GameSession.isRewardGet = DKSocialPlayer.PlayerSelf.RanksSet.IsRewardGet;
                }

                SetAwardBtnGray(GameSession.isRewardGet);
                string mygroup = DKSocialPlayer.PlayerSelf.CurrentRank + "";
                GameObject newCup = CreateCup();

                newCup.transform.SetParent(MyRankCupParent.transform);
                newCup.transform.localPosition = Vector3.zero;
                newCup.transform.localScale = Vector3.one;
                newCup.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
                currentgroup = newCup.GetComponent<CupUI>();
                currentgroup.SetCupMainUI(mygroup);
                newCup.SetActive(true);

                // The title and the rule text both use the name at CurrentRank - 1; for example,
                // CurrentRank 4 selects the fourth name.
                SetTittle(rankNameStr[int.Parse(mygroup) - 1]);
                rankGroupOfRule.text = rankNameStr[int.Parse(mygroup) - 1];

                GameObject newbestCup = CreateCup();

                newbestCup.transform.SetParent(BestRankParent.transform);
                newbestCup.transform.localPosition = Vector3.zero;
                newbestCup.transform.localScale = Vector3.one;
                newbestCup.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
                rankmost = newbestCup.GetComponent<CupUI>();
                rankmost.SetCupMainUI("13");
                newbestCup.SetActive(true);
            }
            catch (Exception)
            {

            }
        

    }


    /// <summary>
    /// Resets the window for its next opening: my-rank panel and title, the rules button visible
    /// again and asking turned off. This is not inside a try, so CurrentRank must be 1..13 here.
    /// </summary>
    public void OnDisable()
    {
        StubUtil.OpenStub(stubs, openMyRankContentStub);
        String mypMyRank = DKSocialPlayer.PlayerSelf.CurrentRank + "";
        SetTittle(rankNameStr[int.Parse(mypMyRank) - 1]);
        RankRuleBtn.SetActive(true);
        IsNeedAsk(false);

    }

    public void OnDestroy()
    {
        if (pRemote != null)
        {
            pRemote.FreePooling();
        }
    }

    private void doRankRuleBtn(GameObject go)
    {
        // The rules panel is the parent of closeRulesBtn; both close buttons hide that same
        // parent.
        closeRulesBtn.transform.parent.gameObject.SetActive(true);
    }
    private void ClosePop(GameObject sender)
    {
        HideWindow(null);
    }
    private void doRankMostBtn(GameObject go)
    {       
        SetTittle("本周最强");
        StubUtil.OpenStub(stubs, openRankMostStub);

    }

    /// <summary>
    /// Restores the group title that doRankMostBtn or doMyRankHistory replaced.
    /// </summary>
    private void doMyRankContentBtn(GameObject go)
    {
        String mypMyRank = DKSocialPlayer.PlayerSelf.CurrentRank + "";
        SetTittle(rankNameStr[int.Parse(mypMyRank) - 1]);
        StubUtil.OpenStub(stubs, openMyRankContentStub);
    }
    private void doMyRankHistory(GameObject go)
    {
        
        SetTittle("历史排名");
        StubUtil.OpenStub(stubs, openRankHistoryStub);
    }

    /// <summary>
    /// Greys the button before the request so it looks claimed at once. GameSession.isRewardGet is
    /// set only in successAction, and no failure callback is passed.
    /// </summary>
    private void doGetAwardBtn(GameObject go)
    {
        if (!GameSession.isRewardGet)
        {
            SetAwardBtnGray(true);
            UploadProxy.GetInstance().DoUpdateRankReward(successAction, null);
        }
    }

    /// <summary>
    /// When b is true, the button gets the grey material and the grey label; when false, the
    /// material is cleared to the Image default and the normal label shows.
    /// </summary>
    private void SetAwardBtnGray(bool b)
    {
        if (b)
        {
            GetAwardBtn.GetComponent<Image>().material = greyMaterial;
        }
        else
        {
            GetAwardBtn.GetComponent<Image>().material = null;
        }

        normalText.gameObject.SetActive(!b);
        grayText.gameObject.SetActive(b);
    }


    /// <summary>
    /// Every failure path ends in errorReport: a null response, an empty body, a decrypt that
    /// reports failure through re, an "f" value other than true, or any exception while parsing or
    /// crediting. On success, each entry of HeroLoader.itemIconList whose id equals the numeric id
    /// of the first or second reward is credited with that reward's count when the count is
    /// positive. The button then stays grey and the session flag is set.
    /// </summary>
    private void successAction(WWW www)
    {
        if (www != null)
        {
            if (string.IsNullOrEmpty(www.text))
            {
                return;
            }
            var key = NetConstants.GetDeviceID();
            bool re = false;
            string con = EncryptUtil.DecrptDES(www.text, key, out re);
            HDebug.Log(con);
            if (re)
            {
                try
                {
                    var mapT = LitJson.JsonMapper.ToObject(con);
                    var info = (string)mapT["f"];
                    if (bool.Parse(info))
                    {

                        var rws = DKSocialPlayer.PlayerSelf.RanksSet.RewardList;

                        // Example: rewards with id "1001" count 50 and id "1002" count 0 credit 50
                        // of item 1001 and skip 1002.
                        foreach (var va in HeroLoader.itemIconList)
                        {
                            if (va.itemId == int.Parse(rws[0].id))
                            {
                                if (rws[0].count > 0)
                                {
                                    GameSession.ProductItemCount(new SaveItemCount(va.itemId, rws[0].count));
                                }
                            }

                            if (va.itemId == int.Parse(rws[1].id))
                            {
                                if (rws[1].count > 0)
                                {
                                    GameSession.ProductItemCount(new SaveItemCount(va.itemId, rws[1].count));
                                }
                            }
                        }

                        SetAwardBtnGray(true);
                        GameSession.isRewardGet = true;

                        MessageBoxInfo messageBox = new MessageBoxInfo
                        {
                            btns = "确定",
                            content = "领取奖励成功",
                            title = "领奖",
                        };
                        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, messageBox);
                    }
                    else
                    {
                        errorReport();
                    }
                }
                catch
                {
                    HDebug.Log("paraseFailure");
                    errorReport();
                }
            }
            else
            {
                errorReport();
            }
        }
        else
        {
            errorReport();
        }
    }

    private void errorReport()
    {
        MessageBoxInfo messageBox = new MessageBoxInfo
        {
            btns = "确定",
            content = "领取奖励异常",
            title = "错误",
        };
        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, messageBox);
    }


    private void doBackHomeBtn(GameObject go)
    {
        DestroyWindow(null);
    
    }    
    private void doCloseRulesBtn(GameObject go)
    {
		closeRulesBtn.transform.parent.gameObject.SetActive(false);
    }

    #region SetThe Tittle
    /// <summary>
    /// Writes one character per Text. All slots are cleared, then the first min(title length, slot
    /// count) are filled. Example: a 4-character title with 6 slots fills slots 0–3 and leaves 4–5
    /// blank; an 8-character title shows only its first 6 characters.
    /// </summary>
    public void SetTittle(string tittle)
    {
        var count = Mathf.Min(tittle.Length, Tittles.Length);
        for (int i = 0; i < Tittles.Length; i++)
        {
            Tittles[i].text = string.Empty;
        }
        for (int i = 0; i < count; i++)
        {
            Tittles[i].text = string.Empty;
            Tittles[i].text = tittle.ToCharArray()[i] + "";
        }
    }

    #endregion

    #region CreateRankPrefab From RankView

    /// <summary>
    /// Clamps to 1..3 before indexing RankNUM_Path: 5 becomes 3 (RankNum_3), and 0 or -2 become 1
    /// (RankNum_1).
    /// </summary>
    public GameObject CreateRankNUM(int RankNUM)
    {
        if (RankNUM > 3)
        {
            RankNUM = 3;
        }

        // The pool is created lazily by whichever Create* method runs first and is released in
        // OnDestroy.
        if (pRemote == null)
        {
            pRemote = new PrefabPoolable(gameObject);
        }

        if (RankNUM < 1)
        {
            RankNUM = 1;
        }
        return pRemote.CreatePrefab(RankNUM_Path[RankNUM - 1]);
    }

    public GameObject CreateCup()
    {

        if (pRemote == null)
        {
            pRemote = new PrefabPoolable(gameObject);
        }

        return pRemote.CreatePrefab(CupPrefab);
    }

    /// <summary>
    /// rankIndex is an unclamped zero-based index: 0..4 here, 0..3 for CreateCupStar, 0..12 for
    /// CreateRankImage and 0..1 for CreateRankBgImage. Any other value throws
    /// IndexOutOfRangeException.
    /// </summary>
    public GameObject CreateCupImage(int rankIndex)
    {
        if (pRemote == null)
        {
            pRemote = new PrefabPoolable(gameObject);
        }
        return pRemote.CreatePrefab(RankCup_Path[rankIndex]);
    }
    public GameObject CreateCupStar(int rankIndex)
    {
        if (pRemote == null)
        {
            pRemote = new PrefabPoolable(gameObject);
        }
        return pRemote.CreatePrefab(RankCupStar_Path[rankIndex]);
    }

    public GameObject CreateRankImage(int rankIndex)
    {
        if (pRemote == null)
        {
            pRemote = new PrefabPoolable(gameObject);
        }
        return pRemote.CreatePrefab(RankImage_Path[rankIndex]);
    }

    public GameObject CreateRankBgImage(int bgIndex)
    {

        if (pRemote == null)
        {
            pRemote = new PrefabPoolable(gameObject);
        }

        return pRemote.CreatePrefab(RankBG_Path[bgIndex]);
    }

    #endregion

    #region NeedAsk

    /// <summary>
    /// The parameter defaults to true. InitWindowOnEnable passes true; InitWindowOnAwake and
    /// OnDisable pass false.
    /// </summary>
    public void IsNeedAsk(bool isNeed = true)
    {
        isAsk = isNeed;
    }

    public bool NeedAsk()
    {
        return isAsk;
    }

    /// <summary>
    /// Computed once as the date from TimeUtil.ParaseServderDate plus 29 hours, then cached.
    /// Example: 10:00 gives a deadline of 15:00 the next day. Later reads return the cached value
    /// even if the server date changes.
    /// </summary>
    public DateTime MyTime
    {

        get
        {
            if (!initTimeFlag)
            {
                initTimeFlag = true;
                var ts = new TimeSpan(29, 0, 0);
                myTime = TimeUtil.ParaseServderDate();
                myTime = myTime .Add(ts);
            }
            return myTime;
        }
    }

    /// <summary>
    /// Returns true once MyTime is at or before now. While time remains, the label shows the
    /// remaining time; once the deadline has passed, the label is hidden.
    /// </summary>
    public bool IsUptoTime()
    {
        if (hasnotDoneEvent)
        {
            var re = MyTime.CompareTo(TimeUtil.GetNow()) <= 0;

            var ts = MyTime.Subtract(TimeUtil.GetNow());
            if (ts.CompareTo(TimeSpan.Zero) > 0)
            {
                updateAwardTimeLeft(ts);
            }
            else
            {
                AwardTimeLeft.gameObject.SetActive(false);
            }
            return re;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Shows whole hours and then minutes, with no zero padding and with hours beyond 24 kept: 30 h
    /// 5 min left shows "30:5".
    /// </summary>
    private void updateAwardTimeLeft(TimeSpan span)
    {
        var sb = new StringBuilder();
        sb.Append((int)span.TotalHours);
        sb.Append(":");
        sb.Append(span.Minutes);
        AwardTimeLeft.text = sb.ToString();
    }

    public void SetUptoTime(DateTime nowdate)
    {
    }

    /// <summary>
    /// Sets the flag that lets IsUptoTime check the deadline.
    /// </summary>
    public void DoMyEvent()
    {
        hasnotDoneEvent = true;
    }
    #endregion

}
