/*
 * Lab window with a box draw tab, a skill upgrade tab and a reward description panel. Awake binds
 * the three panels to position-matched pattern strings and gives each SkillUI its skill model.
 * Enable shows the money bar and may open a tab from ShowArgs, and Start wires the button clicks.
 * A draw sets boxType and builds a star or diamond price, then either pays and opens the box
 * window or shows a shortfall alert. Closing hides the money bar again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LabView : UIBaseWindow ,LabViewRemote {

    /// <summary>
    /// Accepted as ShowArgs[0] to open the upgrade tab or the box tab on enable.
    /// </summary>
    public const string SHOW_UPGRADE = "showupgrade";
    public const string SHOW_BaoXiang = "showbaoxiang";


    public GameObject closeBtn;
    
    public Text Tittles;
    [Space(15)]
    public GameObject DrawStarBtn;
    public GameObject ShowDrawStarDesBtn;
    public Text DrawStarprice;
    [Space(15)]
    public GameObject ShowDrawDiamonDesBtn;
    public GameObject DrawDiamondBtn;
    public Text DrawDiamondprice;
    [Space(15)]
    public GameObject Back2MenuBtn;
    public GameObject InventionBtn;
    public GameObject UpgradeBtn;
    public GameObject[] SelectedBgs;
    [Space(10)]    
    public PopOfLabView InnerPopRemote;
   
    [Space(10)]
    public GameObject UpgradeSkillDescBtn;


    [Space(15)]
    public GameObject InventionStubView;
    public GameObject UpgradeStubView;    
    public GameObject InventionDescStubView;

    public enum LabViewStubEnum {
        LabViewStub_NONE,
        LabViewStub_Upgrade,
        LabViewStub_Invention
        
    }
 
    [Space(15)]
    public PrizeTextAndCount rarePrize;
    public PrizeTextAndCount magicPrize;
    public PrizeTextAndCount normalPrize;

    

    #region View parameter
    [SerializeField] GameObject[] superAwardSet;
    #endregion View parameter
    

    /// <summary>
    /// Fixed at 500 in InitWindowOnAwake and shown on the star button.
    /// </summary>
    private int drawStarPriceValue;
    private DrawCDTimeController drawCDTimeController;

    public Text drawStarCountDown;
    public Text drawDiamondCountDown;
	public GameObject drawDiamondNormalTitle;
	public GameObject drawDiamondFreeTitle;

    /// <summary>
    /// Panels switched by the pattern strings below; the order of entries must match the pattern
    /// positions.
    /// </summary>
    private GameObject[] stubs;
    private string openInventionStubView;
    private string openUpgradeStubView;
    private string openInventionDesStubView;

    /// <summary>
    /// Set by a draw handler and paid in finalPayAndOpenDraw.
    /// </summary>
    private PriceModelRemote finalPriceToPay;
    public GameObject starLottoIcon;
    public GameObject starLottoTV;

    /// <summary>
    /// Written by the draw handler before paying, and read by finalPayAndOpenDraw to pick the box
    /// and the task events.
    /// </summary>
    private BoxTypeEnum boxType;



    public override void InitWindowOnAwake()
    {
        
        base.InitWindowOnAwake();

        // This order is what makes "100", "010" and "001" select the invention, upgrade and
        // description panels.
        this.stubs = new GameObject[] { InventionStubView, UpgradeStubView, InventionDescStubView };

        openInventionStubView = "100";
        openUpgradeStubView = "010";
        openInventionDesStubView = "001";
        this.drawStarPriceValue = 500;
        DrawStarprice.text = drawStarPriceValue.ToString();
        SkillUI[] skillUIs = UpgradeStubView.GetComponentsInChildren<SkillUI>(true);
        // Binds by index up to the shorter of the two lists; the true argument includes inactive
        // SkillUIs.
        for (int i = 0; i < skillUIs.Length && i < UpgradeGameSkillSet.ContentList.Count; i++)
        {
            skillUIs[i].SetModel(UpgradeGameSkillSet.ContentList[i]);
        }
    }

    public override void InitWindowOnEnable()
    {
      base.InitWindowOnEnable();
        // Runs on every enable, paired with ClosePop hiding the same window.
        UIPopManager.ShowWindow(WindowID.WindowID_MoneyView);
        // Without a recognised argument, no tab handler is called here.
        if (ShowArgs != null && ShowArgs.Length > 0) {
            if (ShowArgs[0] == SHOW_UPGRADE)
            {
                doUpgrade(null);

            }else if (ShowArgs[0] == SHOW_BaoXiang)
            {
                doInvention(null);
            }
        }        
    }

    public override void InitWindowOnStart() {
        base.InitWindowOnStart();

        EventTriggerListener.Get(this.DrawStarBtn).onClick = doDrawStar;
        EventTriggerListener.Get(this.DrawDiamondBtn).onClick = doDrawDiamond;
        EventTriggerListener.Get(this.Back2MenuBtn).onClick = backMenu;
        EventTriggerListener.Get(this.InventionBtn).onClick = doInvention;
        EventTriggerListener.Get(this.UpgradeBtn).onClick = doUpgrade;
        EventTriggerListener.Get(this.ShowDrawDiamonDesBtn).onClick = doShowDiaInventionDesc;
        EventTriggerListener.Get(this.ShowDrawStarDesBtn).onClick = doShowStarInventionDesc;
       
        EventTriggerListener.Get(this.UpgradeSkillDescBtn).onClick = doShowSkillDesc;
        EventTriggerListener.Get(this.closeBtn).onClick = this.ClosePop;

    }

    
    /**
     * 购买星星宝箱
     * 
     **/
    private void doDrawStar(GameObject go) {
        boxType = BoxTypeEnum.StarBox;
        PriceModelRemote p= PriceModel.GenerateStarPay(this.drawStarPriceValue,PrizeSource.BuyStarBox);
        // Nothing happens when the generated price equals PriceModel.ANYBYRMB.
        if (p!= PriceModel.ANYBYRMB) {
            finalPriceToPay = p;
            // With enough currency the draw is paid at once; otherwise an alert shows the
            // shortfall and the currency name, and nothing is paid.
            if (p.IsWealthUponPrice())
            {
                finalPayAndOpenDraw();
            }
            else
            {

                UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo { btns = "确定", content = "还差"+p.GetMoreWealthNeedToPay() +p.GetPriceDesc()+"快去充值吧！"});

            }
        }
    
    
    }

    /**
     * 钻石抽奖
     * 
     **/
    private void doDrawDiamond(GameObject go) {
        boxType = BoxTypeEnum.DiamondBox;
        // The diamond price is read from the button label, so the label must hold a plain integer
        // or int.Parse throws.
        PriceModelRemote p = PriceModel.GenerateDiamondPay(int.Parse(DrawDiamondprice.text), PrizeSource.BuyDiamondBox);
        if (p != PriceModel.ANYBYRMB)
        {
            finalPriceToPay = p;
            if (p.IsWealthUponPrice())
            {
                finalPayAndOpenDraw();
            }
            else
            {
                UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo { btns = "确定", content = "还差" + p.GetMoreWealthNeedToPay() + p.GetPriceDesc() + "快去充值吧！" });
            }

        }


    }

    private void finalPayAndOpenDraw()
    {
        // Pays before opening the box window; the queue carries the single box type for that
        // window.
        finalPriceToPay.Pay();
        Queue<BoxTypeEnum> queue = new Queue<BoxTypeEnum>();
        queue.Enqueue(boxType);
        UIPopManager.ShowWindow(WindowID.WindowID_OpenBoxPop,queue);
        if (boxType == BoxTypeEnum.StarBox)
        {
            Facade.getInstance().GetModule<TaskController>().AddTaskEvent(14, 0, 1);
        }
        else if (boxType == BoxTypeEnum.DiamondBox) {
        }
        // Task event 8 counts every paid box; event 14 counts only star boxes.
        Facade.getInstance().GetModule<TaskController>().AddTaskEvent(8, 0, 1);
        
    }

    private void backMenu(GameObject go) {
        ClosePop(go);

    }

    private void ClosePop(GameObject sender) {
        UIPopManager.HidWindowById(WindowID.WindowID_MoneyView);
        this.HideWindow(null);
    }


    /**
     * 进入实验界面
     * */
    private void doInvention(GameObject go) {
        SetTittle("实验宝箱");

        // The pattern strings line up with SelectedBgs: the first background marks the box tab and
        // the second marks the upgrade tab.
        string selectedBgStub = "10";
        StubUtil.OpenStub(SelectedBgs,selectedBgStub);
        StubUtil.OpenStub(stubs, openInventionStubView);
        


    }

    /**
     * 进入升级皱起
     * 
     **/
    private void doUpgrade(GameObject go) {

        SetTittle("道具升级");

        string selectedBgStub = "01";
        StubUtil.OpenStub(SelectedBgs, selectedBgStub);

        StubUtil.OpenStub(stubs, openUpgradeStubView);

    }

    /// <summary>
    /// 展示星星宝箱的奖励说明
    /// </summary>
    private void doShowStarInventionDesc(GameObject go)
    {
        string colorStub = "10";
        // superAwardSet uses "10" for star boxes and "01" for diamond boxes. The three prize rows
        // are refilled with the matching counts before the panel opens.
        StubUtil.OpenStub(this.superAwardSet, colorStub);
        rarePrize.SetStarBoxAwardCount();
        magicPrize.SetStarBoxAwardCount();
        normalPrize.SetStarBoxAwardCount();
        doShowInventionDesc();
    }
    
    private void doShowSkillDesc(GameObject go)
    {
        InnerPopRemote.PopSkillDesc();
    }

    /// <summary>
    /// Shared by both description buttons; GO defaults to null so the method can also be called
    /// directly.
    /// </summary>
    private void doShowInventionDesc(GameObject GO=null)
    {
        SetTittle("奖励说明");
        StubUtil.OpenStub(stubs, openInventionDesStubView);
        FantasyController.Instance.SetFantasy2RenderTexture();
    }
    /**
   * 展示钻石宝箱的奖励说明
   **/
    private void doShowDiaInventionDesc(GameObject go)
    {
        string colorStub = "01";
        StubUtil.OpenStub(this.superAwardSet, colorStub);
        rarePrize.SetDiamondBoxAwardCount();
        magicPrize.SetDiamondBoxAwardCount();
        normalPrize.SetDiamondBoxAwardCount();

        doShowInventionDesc();


    }



    public void SetTittle(string tittle) {
        this.Tittles.text = tittle;
    }
}
