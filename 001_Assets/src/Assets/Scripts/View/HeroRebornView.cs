/*
 * Revive screen that lists the run's stats and currency counts, slides a panel in along an
 * animation curve, and can run a 4 s shrinking time bar. The reborn button drives two handlers,
 * and isOverCountTime decides which one acts. Before the bar runs out the button buys a revive;
 * after it, the button reads as a return button and closes the view. OnEnable prepares the screen,
 * OnShow starts the animations, and OnDisable puts everything back so the next opening starts
 * clean.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using lanrivio;

public class HeroRebornView : BaseView, GameViewStubRemote, HeroRebornViewRemote
{
    public RectTransform TimeLeftSlider;
    public GameObject RebornBtn;
    [SerializeField]
    private Text rebornBtnLabel;
    public GameObject AdRebornBtn;
    public Text ScoreWithLevel;
    public Text Biaoxianfen;
    public Text StarCount;
    public Text YangpaiCout;
    public Text BaoxiangCount;
    public GameObject iosCost;
    public Text RebornCost;
    public GameObject RebornSMSCost;
    [SerializeField]
    private Text myDiamondCount;
    [SerializeField]
    private Text myStarCount;
    [SerializeField]
    private Text nextPlayerName;
    [SerializeField]
    private Text nextLeftScore;
    [SerializeField]
    private Transform htlBgTrans;
    public AnimationCurve curveForHtlMoving;
    [SerializeField]
    private Vector3 htlEndPos;
    /// <summary>
    /// Captured in Awake before any motion; doHtlIn moves away from it and OnDisable restores it.
    /// </summary>
    private Vector3 htlStartPos;

    PlayerSession session;

    public GameObject freeReborn;

    int myRunCount;

    PoolableAudio helpVoice;

    int rebornCount_index;

    /// <summary>
    /// Set when the countdown ends and cleared by OnClose.
    /// </summary>
    bool isOverCountTime;

    /// <summary>
    /// While true, doCountDown holds both the bar width and its elapsed time. It is set when a
    /// revive cannot be paid, and cleared when the alert returns type 0 or on the next OnEnable.
    /// </summary>
    bool isNeedPauseCountDown;

    public float speed = 1f;

    /// <summary>
    /// Full bar width; the countdown shrinks it toward 20.
    /// </summary>
    float initwidth = 457f;

    private static HeroRebornView resourceHolder = null;

    void GameViewStubRemote.Open()
    {
        GlobalEvent.Dispatch(HeroRebornViewController.HeroRebornViewEnum.HeroRebornViewShow);
    }

    void GameViewStubRemote.Close()
    {
        OnClose();
    }

    public static HeroRebornView Instance
    {
        get { return resourceHolder; }
    }

    protected override void Awake()
    {
        base.Awake();
        htlStartPos = htlBgTrans.localPosition;
        resourceHolder = this;
        session = PlayerSession.GetInstance();
    }

    protected override void OnEnable()
    {
        RebornBtn.transform.localPosition = new Vector3(RebornBtn.transform.localPosition.x, -232.1f, RebornBtn.transform.localPosition.z);
        TimeLeftSlider.parent.gameObject.SetActive(false);
        AdRebornBtn.SetActive(false);
        // The first entry only stores 1 under this key. From the second entry on, a bag view pops
        // up if the Android rule set has pop rule 0.
        if (EncryptedPlayerPrefs.GetInt("KEY_ENTER_REBORN") > 0 && RulesAndroidSet.HasPopUIRule(0))
        {
            RulesAndroidSet.RuleSet.PopABagView(0);
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("KEY_ENTER_REBORN", 1);
        }
        setTimLeft2max();
        base.OnEnable();
        isNeedPauseCountDown = false;
        // getrightCost also hides the iOS cost and shows the SMS cost display.
        RebornCost.text = getrightCost();
        // int.Parse throws a FormatException if the price id is not numeric.
        myDiamondCount.text = Facade.getInstance().GetModule<UseItemController>().getUseItemCountById(int.Parse(PriceModel.Diamond)) + "";
        myStarCount.text = Facade.getInstance().GetModule<UseItemController>().getUseItemCountById(int.Parse(PriceModel.GoldCoin)) + "";
        GlobalEvent.Dispatch(ItemPowerUpViewController.ItemPowerUpViewEnum.ItemPowerUpViewClose);
        // The handle is kept so doRelieve can stop this voice.
        helpVoice = AudioController.Instance.PlayEffectWithReturn(new int[] { 13000079 })[0];
        int score = 0;
        ScoreWithLevel.text = score + "<color=\"yellow\"> 分</color>";
        Biaoxianfen.text = session.GetBiaoxian() + "<color=\"yellow\"> 个</color>";
        YangpaiCout.text = "x" + session.GetCollect_All_MuTouPai_Count() + "";
        BaoxiangCount.text = "x" + session.GetCollect_FuBen_BaoXiang_ListCount().Count + "";
    }

    void sendMsg2RefPanel(int score)
    {
    }

    void sendMsg2ServerAndSortData(int score)
    {
    }

    string getrightCost()
    {
        iosCost.gameObject.SetActive(false);
        RebornSMSCost.SetActive(true);
        return "5";
    }

    protected override void Start()
    {
        base.Start();
        EventTriggerListener.Get(RebornBtn).onClick = doRelieve;
        EventTriggerListener.Get(AdRebornBtn).onClick = doAdReborn;
        // Both handlers run on every click of RebornBtn. isOverCountTime makes exactly one of them
        // act: doRelieve before the countdown ends, doBack2Main after it.
        EventTriggerListener.Get(RebornBtn).onClick += doBack2Main;
    }

    /// <summary>
    /// Called when the countdown finishes. It relabels the reborn button as a return button and
    /// hides both cost displays.
    /// </summary>
    void setOverCountTime()
    {
        isOverCountTime = true;
        rebornBtnLabel.text = "返回";
        iosCost.gameObject.SetActive(false);
        RebornSMSCost.SetActive(false);
    }

    void doBack2Main(GameObject go)
    {
        if (!isOverCountTime)
            return;
        OnClose();
        // Refills the bar so it starts full the next time the view opens.
        setTimLeft2max();
    }

    void doAdReborn(GameObject go)
    {
    }

    void doRelieve(GameObject go)
    {
        if (isOverCountTime)
            return;
        // Only the first press while the voice handle is still held stops the voice and refills
        // the bar.
        if (helpVoice != null)
        {
            helpVoice.Stop();
            helpVoice = null;
            setTimLeft2max();
        }
        AccountManager.getInstance().AccountBtn("复活");
        PriceModelRemote price = PriceModel.GenerateDiamondPay(int.Parse(RebornCost.text), PrizeSource.RebornCost);
        price = PriceModel.ANYBYRMB;
        if (price != PriceModel.ANYBYRMB)
        {
            if (price.IsWealthUponPrice())
            {
                price.Pay();
                PlayerSession.GetInstance().Revive();
                UIPopManager.ShowWindow(WindowID.WindowID_CountDownPop);
                // Calls base.OnClose directly, so this class's OnClose resets and the ViewBaseData
                // close duty do not run here.
                base.OnClose();
            }
            else
            {
                // Freezes the countdown while the alert is shown; failreborn resumes it.
                isNeedPauseCountDown = true;
                MessageBoxInfo info = new MessageBoxInfo();
                info.title = "复活失败";
                info.content = "宝石不足，请购买宝石";
                info.btns = "确定";
                info.callback = failreborn;
                UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, info);
            }
        }
        else
        {
            AndroidSDKManagerRemote sdk = SDKManager.instance;
            // A successful purchase revives the player, shows the countdown popup and closes
            // through base.OnClose. No failure callback is passed.
            sdk.BuyAndroidItem("REBORN", 2d, () =>
            {
                PlayerSession.GetInstance().Revive();
                UIPopManager.ShowWindow(WindowID.WindowID_CountDownPop);
                base.OnClose();
            }, null);
        }
    }

    void failreborn(int type, object[] s)
    {
        // Only alert result type 0 resumes the countdown.
        if (type == 0)
        {
            isNeedPauseCountDown = false;
        }
    }

    public override void OnShow()
    {
        base.OnShow();
        StartCoroutine(doHtlIn());
        // OnEnable deactivates the bar's parent, so the countdown starts only if the parent is
        // active again when OnShow runs.
        if (TimeLeftSlider.parent.gameObject.activeInHierarchy)
        {
            StartCoroutine(doCountDown());
        }
    }

    IEnumerator doHtlIn()
    {
        Vector3 nowPos = htlBgTrans.localPosition;
        yield return null;
        float t = 0f;
        while (true)
        {
            yield return null;
            // t advances by the fixed time step each frame. The curve's value is the blend between
            // the start and end heights, and the loop ends once t passes the curve's length.
            t += Time.fixedDeltaTime;
            float y = curveForHtlMoving.Evaluate(t);
            nowPos.y = Mathf.Lerp(htlStartPos.y, htlEndPos.y, y);
            htlBgTrans.localPosition = nowPos;
            if (t > curveForHtlMoving.length)
                break;
        }
    }

    bool htlNotReach()
    {
        // True while the panel is still below its end height.
        if (htlBgTrans.localPosition.y < htlEndPos.y)
            return true;
        return false;
    }

    IEnumerator doCountDown()
    {
        yield return new WaitForSeconds(0.85f);
        TimeLeftSlider.gameObject.SetActive(true);
        float t = 4f;
        float nt = 0f;
        float width = 0f;
        Vector2 v = new Vector2();
        v.y = TimeLeftSlider.sizeDelta.y;
        do
        {
            if (!isNeedPauseCountDown)
            {
                // Width goes linearly from 457 to 20 over 4 s of unpaused time. At 2 s it is 457 +
                // (20 − 457) × 0.5 = 238.5. Paused frames add nothing to nt, so any pause
                // lengthens the countdown.
                width = Mathf.Lerp(initwidth, 20f, nt / t);
                v.x = width;
                TimeLeftSlider.sizeDelta = v;
                nt += Time.deltaTime;
            }
            yield return null;
        } while (nt < t);
        TimeLeftSlider.gameObject.SetActive(false);
        setOverCountTime();
    }

    /// <summary>
    /// Clears the revive state before base.OnClose, then runs the ViewBaseData close duty.
    /// </summary>
    public override void OnClose()
    {
        rebornCount_index = 0;
        isOverCountTime = false;
        doSaveXingxing();
        base.OnClose();
        ViewBaseData.getInstance().DutyWhenHeroRebornViewClose();
    }

    void doSaveXingxing()
    {
    }

    /// <summary>
    /// Restores the button, its label, the iOS cost, the bar and the panel position for the next
    /// OnEnable.
    /// </summary>
    void OnDisable()
    {
        setTimLeft2max();
        RebornBtn.gameObject.SetActive(true);
        rebornBtnLabel.text = "复活";
        iosCost.gameObject.SetActive(true);
        htlBgTrans.localPosition = htlStartPos;
    }

    void setTimLeft2max()
    {
        TimeLeftSlider.sizeDelta = new Vector2(initwidth, TimeLeftSlider.sizeDelta.y);
        // Activates the bar itself, not its parent.
        TimeLeftSlider.gameObject.SetActive(true);
    }

    public override void AddMyController()
    {
        Facade.getInstance().AddModule<HeroRebornViewController>();
    }

    void enableMoneyAndBlackBoard()
    {
        if (ViewBaseData.getInstance())
        {
        }
    }

    void disableMoneyAndBlackBorad()
    {
        if (ViewBaseData.getInstance())
        {
        }
    }
}
