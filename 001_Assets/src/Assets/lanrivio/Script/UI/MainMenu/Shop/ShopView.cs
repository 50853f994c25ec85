/*
 * Shop window with three tabbed panels for gift bags, items and recharges, each filled on demand
 * with instantiated entry prefabs. On enable it opens the money view and selects the tab id given
 * as the first show argument, or the item tab when no argument is given. The tab buttons switch
 * panels through ChangeView. Each panel is populated only the first time it is selected, guarded
 * by a flag. OnDisable destroys every child of the three parents and resets the flags, so the next
 * opening rebuilds the lists from HeroLoader.
 */
using UnityEngine;

public class ShopView : UIBaseWindow {
    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        EventTriggerListener.Get(liBaoBtn).onClick += LiBaoBtnEvent;
        EventTriggerListener.Get(daoJuBtn).onClick += DaoJuBtnEvent;
        EventTriggerListener.Get(chongZhiBtn).onClick += ChongZhiBtnEvent;
        EventTriggerListener.Get(closeBtn).onClick += ClosePopBtnEvent;
    }

    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        UIPopManager.ShowWindow(WindowID.WindowID_MoneyView);
        if (ShowArgs!=null)
        {
            // ShowArgs[0] must be a boxed int; ids other than 1 to 3 fall through to the gift-bag
            // tab.
            ChangeView((int)ShowArgs[0]);
        }
        else
        {
            ChangeView(daojuPopId);
        }
    }

    public GameObject liBaoBtn;
    public GameObject daoJuBtn;
    public GameObject chongZhiBtn;
    public Transform liBaoParent;
    public Transform daoJuParent;
    public Transform chongZhiParent;
    public GameObject closeBtn;
    
    /// <summary>
    /// Tab ids compared in ChangeView. Any unmatched id, such as defaultPop's 0, opens the gift-bag
    /// tab.
    /// </summary>
    [HideInInspector]
    public static int libaoPopId = 1;
    [HideInInspector]
    public static int daojuPopId = 2;
    [HideInInspector]
    public static int chongzhiPopId = 3;
    [HideInInspector]
    public static int defaultPop=0;
    /// <summary>
    /// Each flag records that its panel's entries already exist, so switching back to a tab does
    /// not instantiate duplicates. OnDisable resets all three.
    /// </summary>
    private bool bCreateLiBaoFlag = false;

    private bool bCreateDaoJuFlag = false;

    private bool bCreateChongZhiFlag = false;

    void LiBaoBtnEvent(GameObject sender)
    {
        ChangeView(libaoPopId);
    }

    void DaoJuBtnEvent(GameObject sender)
    {
        ChangeView(daojuPopId);
    }

    void ChongZhiBtnEvent(GameObject sender)
    {
        ChangeView(chongzhiPopId);
    }

    void ClosePopBtnEvent(GameObject sender)
    {
        // Also hides the money view that InitWindowOnEnable opened.
        DestroyWindow(null);
        UIPopManager.HidWindowById(WindowID.WindowID_MoneyView);
    }
    void OpenLiBaoPop()
    {
        if (bCreateLiBaoFlag)
            return;
        bCreateLiBaoFlag = true;
        foreach (var data in HeroLoader.bagIconList)
        {
            // Bags that GameSession does not allow are skipped, so the panel can hold fewer
            // entries than bagIconList.
            if (!GameSession.IsAllowShowBag(data.bagId))
                continue;
            // Each bag supplies its own prefab path in shopurl, while the item and recharge tabs
            // each share one fixed prefab.
            var pop = Instantiate(Resources.Load<Transform>(data.shopurl));
            // SetParent keeps the world position by default, so local position and scale are reset
            // afterwards for layout.
            pop.SetParent(liBaoParent);
            pop.transform.localPosition = Vector3.zero;
            pop.transform.localScale = Vector3.one;
            pop.gameObject.SetActive(true);
        }
    }

    void OpenDaoJuPop()
    {
        if (bCreateDaoJuFlag)
            return;
        bCreateDaoJuFlag = true;
        foreach (var data in HeroLoader.buyDaoJuIconList)
        {
            var pop = Instantiate(Resources.Load<Item_DaoJu_Prefab>("UIMainMenu/Shop/Item_BuyDaoJuPrefab"));
            // The entry's data is assigned before SetActive(true) enables it.
            pop.buyDaoJuIcon = data;
            pop.transform.SetParent(daoJuParent);
            pop.transform.localPosition = Vector3.zero;
            pop.transform.localScale = Vector3.one;
            pop.gameObject.SetActive(true);
        } 
    }

    void OpenChongZhiPop()
    {
        if (bCreateChongZhiFlag)
            return;
        bCreateChongZhiFlag = true;
        foreach (var data in HeroLoader.rechargeList)
        {
            var pop = Instantiate(Resources.Load<Item_Recharge_Prefab>("UIMainMenu/Shop/Item_RechargePrefab"));
            pop.rechargeModel = data;
            pop.transform.SetParent(chongZhiParent);
            pop.transform.localPosition = Vector3.zero;
            pop.transform.localScale = Vector3.one;
            pop.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Each branch shows the panel that holds its tab's entry container (the container's parent),
    /// hides the other two panels, then populates the shown tab.
    /// </summary>
    void ChangeView(int viewId)
    {
        if (viewId == libaoPopId)
        {
            liBaoParent.parent.gameObject.SetActive(true);
            daoJuParent.parent.gameObject.SetActive(false);
            chongZhiParent.parent.gameObject.SetActive(false);
            OpenLiBaoPop();
        }
        else if (viewId == daojuPopId)
        {
            liBaoParent.parent.gameObject.SetActive(false);
            daoJuParent.parent.gameObject.SetActive(true);
            chongZhiParent.parent.gameObject.SetActive(false);
            OpenDaoJuPop();
        }
        else if (viewId == chongzhiPopId)
        {
            liBaoParent.parent.gameObject.SetActive(false);
            daoJuParent.parent.gameObject.SetActive(false);
            chongZhiParent.parent.gameObject.SetActive(true);
            OpenChongZhiPop();
        }
        else
        {
            liBaoParent.parent.gameObject.SetActive(true);
            daoJuParent.parent.gameObject.SetActive(false);
            chongZhiParent.parent.gameObject.SetActive(false);
            OpenLiBaoPop();
        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the loop still visits every child while it
    /// destroys them.
    /// </summary>
    public void OnDisable()
    {
        foreach (var pop in liBaoParent)
        {
            Destroy(((Transform)pop).gameObject);
        }
        foreach (var pop in daoJuParent)
        {
            Destroy(((Transform)pop).gameObject);
        }
        foreach (var pop in chongZhiParent)
        {
            Destroy(((Transform)pop).gameObject);
        }
        bCreateChongZhiFlag = false;
        bCreateDaoJuFlag = false;
        bCreateLiBaoFlag = false;
    }
}
