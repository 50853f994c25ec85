/*
 * Pre-game power-up popup. When enabled it slides up over 0.3 s, and it destroys itself after 4 s
 * unless the player opens the item list. Opening the list cancels that timer, pauses the game,
 * builds a SelectUseItem row for each qualifying item icon and slides the list in. The confirm and
 * close buttons both gather the ids of selected rows and send them to GameSession.UseItemInGame
 * when there are any. Both then open the countdown popup and destroy this window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DKPro;
using lanrivio;
public class ItemPowerUpView : UIBaseWindow
{
    public SelectUseItem model;
    public RectTransform ChooseItem;
    public GameObject Click2ShowItemList;
    public Text AllCountOfItemLeft;

    public GameObject UsingItemPowerToGame;
    public GameObject closeBtn;
    public GameObject RedPoint;
    public delegate void UseItemDelegate();

    private List<SelectUseItem> selectUseItemList = new List<SelectUseItem>();
    private SelfStateEnum myWorkState;

    RectTransform popRect;//整个面板
    float popStartY;
    float popEndY;

    //道具列表的起始和结束高度
    float itemStartY;
    float itemEndY;


    public Text diamandCountText;
    public Text starCountText;
    #region InitWindow
    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        popRect = gameObject.GetComponent<RectTransform>();
        // The laid-out positions are the end points; the panel starts 100 units lower and the list
        // 500 units lower.
        popEndY = popRect.anchoredPosition.y;
        popStartY = popEndY - 100;

        itemEndY = ChooseItem.anchoredPosition.y;
        itemStartY = ChooseItem.anchoredPosition.y - 500;
    }
    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        // Reset to the start positions on each enable so the slide-in replays.
        popRect.anchoredPosition = new Vector2(popRect.anchoredPosition.x, popStartY);
        ChooseItem.anchoredPosition = new Vector2(ChooseItem.anchoredPosition.x, itemStartY);
        // Auto-close after 4 s; showItemList cancels it.
        Invoke("HidPop", 4);
        StartCoroutine(PlayShowAnim());
        GameSession.RefreshItemCount += RefreshStarCount;
        GameSession.RefreshItemCount += RefreshDiamandCount;

    }
    private void CreateItemList()
    {
        RefreshStarCount();
        RefreshDiamandCount();
        //删除之前的道具列表
        selectUseItemList.Clear();

        foreach (ItemIcon itemIcon in HeroLoader.itemIconList)
        {
            // Only these four item ids get a row.
            if (itemIcon.itemId == 3000003 || itemIcon.itemId == 3000005 || itemIcon.itemId == 3000006 || itemIcon.itemId == 3000004)
            {
                // Cloning an inactive template gives an inactive clone, so parentScript and
                // itemIcon are set before its Awake and OnEnable run on activation.
                model.gameObject.SetActive(false);
                SelectUseItem selectUseItem = Instantiate(model);
                selectUseItem.parentScript = this;
                selectUseItem.itemIcon = itemIcon;
                selectUseItem.transform.SetParent(model.transform.parent);
                selectUseItem.transform.localPosition = Vector3.zero;
                selectUseItem.transform.localScale = Vector3.one;
                selectUseItem.gameObject.SetActive(true);
                selectUseItem.transform.SetSiblingIndex(model.transform.childCount);
                selectUseItemList.Add(selectUseItem);
            }
        }
    }

    void OnDestroy()
    {
        // Removes the count handlers added on enable.
        GameSession.RefreshItemCount -= RefreshStarCount;
        GameSession.RefreshItemCount -= RefreshDiamandCount;
    }

    /// <summary>
    /// 更新钻石数量
    /// </summary>
    private void RefreshDiamandCount()
    {
        diamandCountText.text = GameSession.GetItemCount(3000002) + "";
    }
    private void RefreshStarCount()
    {
        starCountText.text = GameSession.GetItemCount(3000001) + "";
    }

    private void HidPop()
    {
        DestroyWindow();
    }

    //移动整个面板
    private IEnumerator PlayShowAnim()
    {
        yield return null;

        float tempY = 0;
        float totalTime = 0.3f;
        float tempTime = 0;

        // Lerps over 0.3 s of frame time. The last step stops short of 1, so the final assignment
        // snaps the panel to popEndY.
        while (tempTime < totalTime)
        {
            tempY = Mathf.Lerp(popStartY, popEndY, tempTime / totalTime);
            popRect.anchoredPosition = new Vector2(popRect.anchoredPosition.x, tempY);
            tempTime += Time.deltaTime;
            yield return null;
        }
        popRect.anchoredPosition = new Vector2(popRect.anchoredPosition.x, popEndY);
    }

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        EventTriggerListener.Get(Click2ShowItemList).onClick = showItemList;
        EventTriggerListener.Get(UsingItemPowerToGame).onClick = usingItemPower;
        EventTriggerListener.Get(closeBtn).onClick = usingItemPower;
    }

    /// <summary>
    /// 显示道具列表
    /// </summary>
    public void showItemList(GameObject go)
    {
        // Stops the 4 s auto-close while the player chooses.
        CancelInvoke("HidPop");
        CreateItemList();

        myWorkState = SelfStateEnum.DisableManual;
        InGameScript.GetInstance().PauseGame();

        Click2ShowItemList.gameObject.SetActive(false);
        ChooseItem.gameObject.SetActive(true);
        // Stopping by name first restarts the slide if it is already running; only the string form
        // can be stopped this way.
        StopCoroutine("MoveChooseItem");
        StartCoroutine("MoveChooseItem");
    }

    private IEnumerator MoveChooseItem()
    {
        yield return null;

        float tempY = 0;
        float totalTime = 0.3f;
        float tempTime = 0;

        while (tempTime < totalTime)
        {
            tempY = Mathf.Lerp(itemStartY, itemEndY, tempTime / totalTime);
            // x is held at 0 during the slide; the final assignment keeps the current x.
            ChooseItem.anchoredPosition = new Vector2(0, tempY);
            tempTime += Time.deltaTime;
            yield return null;
        }
        ChooseItem.anchoredPosition = new Vector2(ChooseItem.anchoredPosition.x, itemEndY);
        StopCoroutine("MoveChooseItem");
    }



    private void usingItemPower(GameObject go)
    {
        // The selection is read from selectUseItemList after ClosPop.
        ClosPop();
        List<int> useItemList = new List<int>();
        foreach (SelectUseItem selectUseItem in selectUseItemList)
        {
            if (selectUseItem.bSelected)
            {
                useItemList.Add(selectUseItem.itemIcon.itemId);
            }
        }
        // Nothing is sent when no row is selected.
        if (useItemList.Count > 0)
        {
            GameSession.UseItemInGame(useItemList);
        }
    }


    #endregion
    public void OnShow()
    {
        myWorkState = SelfStateEnum.DisableAuto;
    }
    private bool isNotUseItemPowersfor2games()
    {
        // Goes through ChooseItemView's stored counter, which is decremented as a side effect.
        return ChooseItemView.IsNeedNoticeUseItems();
    }

    private void ClosPop()
    {
        UIPopManager.ShowWindow(WindowID.WindowID_CountDownPop, new object[0]);
        DestroyWindow();
    }
    UseItemDelegate doUseItem;
    public void AddUseItemDelegate(UseItemDelegate _doUseItem)
    {
        // Multicast, so each added delegate is kept alongside the earlier ones.
        doUseItem += _doUseItem;
    }
    private void DoUseItemDelegate()
    {
    }

    /// <summary>
    /// Records how the list was shown: DisableAuto from OnShow, DisableManual from showItemList.
    /// </summary>
    private enum SelfStateEnum
    {
        NONE,
        DisableAuto,
        DisableManual
    }
}
