/*
 * Shows one store item slot in the pre-game item panel. If the linked use item is not owned, the
 * slot offers a purchase; if it is owned, a click toggles selecting one unit. Start looks up the
 * store entry by storeId, then the use item named by its first goods key, and picks the mode from
 * the local count. A purchase goes through BuyManager, and its success callback switches the slot
 * to the owned and selected state.
 */
using UnityEngine;
using UnityEngine.UI;
using DKPro;
using lanrivio;

public class ChooseItemView : MonoBehaviour
{

    /// <summary>
    /// PlayerPrefs key for the counter read and decremented by IsNeedNoticeUseItems.
    /// </summary>
    private const string areadyuseItemInGameKey = "HareadyuseItemInGameKey";

    [SerializeField]
    private int storeId;

    public ItemPowerUpView parentView;
    public ChooseItemMoney money;

    public GameObject enoughObj;
    public GameObject notEnoughObj;
    public GameObject clickButton;

    public GameObject selectBg;

    public Text leftCountText;

    public IconText priceIconText;

    /// <summary>
    /// 0 means not owned, so the price shows and a click buys; 1 means owned, so a click toggles
    /// selection.
    /// </summary>
    private int clickType = 0;

    private DKStore _storeModel;
    private DKUseItem _useItemModel;

    PlayerSession playerSession;

    /// <summary>
    /// After InitItem this is true only while this slot's item is selected for use.
    /// </summary>
    private bool isCanUse = true;
    private void Start()
    {
        EventTriggerListener.Get(clickButton).onClick += ClickEvent;
        // Must run before UpdateUI, which reads both models and clickType.
        InitItem();
        UpdateUI();
        parentView.AddUseItemDelegate(DoAddEffect);
    }

    void InitItem()
    {
        playerSession = PlayerSession.GetInstance();
        _storeModel = Facade.getInstance().GetModule<BuyItemController>().getModelById(storeId);
        // The first goods entry's key is used as the use-item id, so goods must not be empty.
        _useItemModel = Facade.getInstance().GetModule<UseItemController>().getUseItemById(_storeModel.goods[0].key);
        clickType = _useItemModel.localCount <= 0 ? 0 : 1;
        isCanUse = false;
    }

    public static int GetUseItemLocalCount(int storeId)
    {
        DKStore _storeModel = Facade.getInstance().GetModule<BuyItemController>().getModelById(storeId);
        DKUseItem _useItemModel = Facade.getInstance().GetModule<UseItemController>().getUseItemById(_storeModel.goods[0].key);
        return _useItemModel.localCount;
    }

    private void UpdateUI()
    {
        selectBg.SetActive(false);
        enoughObj.SetActive(clickType == 1);
        notEnoughObj.SetActive(clickType == 0);
        if (clickType == 0)
        {
            priceIconText.SetValue(_storeModel.price.key, _storeModel.price.value.ToString());
        }
        else
        {
            leftCountText.text = "剩余 " + _useItemModel.localCount + "个";
        }
    }

    public void ClickEvent(GameObject go)
    {
        if (clickType == 0)
        {
            BuyManager.Buy(_storeModel.price.key, _storeModel.price.value, BuySuccess, BuyFali, "Store_" + _storeModel.goods[0].key);
        }
        else
        {
            // Selecting shows the count minus one, e.g. 3 owned shows 剩余 2个; deselecting shows 3
            // again.
            if (isCanUse)
            {
                leftCountText.text = "剩余 " + _useItemModel.localCount + "个";
                selectBg.SetActive(false);
            }
            else
            {
                leftCountText.text = "剩余 " + (_useItemModel.localCount - 1) + "个";
                selectBg.SetActive(true);
            }
            isCanUse = !isCanUse;
        }
    }

    void BuySuccess()
    {
        BuyManager.SavePrize(_useItemModel.id, 1, "Store_" + _storeModel.goods[0].key);
        // A bought item is selected at once, so its single unit already counts as taken and 0 is
        // shown.
        clickType = 1;
        enoughObj.SetActive(true);
        notEnoughObj.SetActive(false);
        leftCountText.text = "剩余 0 个";
        isCanUse = true;
        selectBg.SetActive(true);
        money.ShowMoney();
    }

    void BuyFali()
    {
        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo() { btns = "确定", content = "星星不足！" } });
    }

    public static bool IsNeedNoticeUseItems()
    {
        // Stored 2 saves 1 and returns false. Stored 0 gives -1, returns true and writes nothing,
        // so later calls keep returning true while the value stays 0.
        int isNotUseItemsGame = EncryptedPlayerPrefs.GetInt(areadyuseItemInGameKey);
        isNotUseItemsGame -= 1;
        if (isNotUseItemsGame < 0)
        {
            return true;
        }
        else
        {
            EncryptedPlayerPrefs.SetInt(areadyuseItemInGameKey, isNotUseItemsGame);
            return false;
        }

    }


    void DoAddEffect()
    {
    }
}
