/*
 * Shows one shop entry that trades a cost item for a bundle of another item, both described by
 * buyDaoJuIcon, which must be assigned before Start runs. OnEnable subscribes RefreshData to
 * GameSession.RefreshItemCount and OnDisable removes it, so the owned-count label follows
 * inventory changes only while the entry is active. Start wires the buy button and fills the
 * labels and icons once. A purchase spends the cost and grants the bundle through GameSession.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item_DaoJu_Prefab : MonoBehaviour
{
    [HideInInspector]
    public BuyDaoJuIcon buyDaoJuIcon;
    public GameObject buyBtn;

    public Transform itemIconParent;
    public Transform costItemParent;

    public Text priceText;
    public Text nameText;
    public Text buyCountText;
    public Text descText;
    public Text saveCountText;

    void OnEnable()
    {
        GameSession.RefreshItemCount += RefreshData;
    }

    void Start()
    {
        EventTriggerListener.Get(this.buyBtn).onClick += BuyEvnet;
        InitData();
    }

    /// <summary>
    /// Rebuilds the owned-count label from the session's current count of the purchased item, and
    /// runs again on every RefreshItemCount event while the entry is enabled.
    /// </summary>
    void RefreshData()
    {
        saveCountText.text = "当前数量：" + GameSession.GetItemCount(buyDaoJuIcon.buyDaoJu.itemId);
    }

    void InitData()
    {
        nameText.text = buyDaoJuIcon.name;
        priceText.text = buyDaoJuIcon.consumeCoin.count + "";
        buyCountText.text = buyDaoJuIcon.buyDaoJu.count + "";
        descText.text = buyDaoJuIcon.desc;

        RefreshData();

        // Clears old cost icons first, so a repeated InitData does not stack them under
        // costItemParent.
        foreach (Transform t in costItemParent)
        {
            GameObject.Destroy(t.gameObject);
        }

        RectTransform costRect = HeroLoader.RectItemShopIcon(buyDaoJuIcon.consumeCoin.itemId);
        costRect.SetParent(costItemParent);
        costRect.sizeDelta = new Vector2(40f, 40f);
        costRect.localScale = Vector3.one;
        costRect.localPosition = Vector3.zero;
        costRect.gameObject.SetActive(true);

        RectTransform iconRect = HeroLoader.RectItemShopIcon(buyDaoJuIcon.buyDaoJu.itemId);
        iconRect.SetParent(itemIconParent);
        iconRect.sizeDelta = new Vector2(140f, 140f);
        iconRect.localScale = Vector3.one;
        iconRect.localPosition = Vector3.zero;
        iconRect.gameObject.SetActive(true);
    }

    void BuyEvnet(GameObject sender)
    {
        // The bundle is granted and the tip is shown only when ConsumeItemCount returns true; for
        // example, a cost count of 100 that cannot be paid leaves the inventory and the UI
        // unchanged.
        if (GameSession.ConsumeItemCount(new SaveItemCount(buyDaoJuIcon.consumeCoin.itemId, buyDaoJuIcon.consumeCoin.count)))
        {
            GameSession.ProductItemCount(new SaveItemCount(buyDaoJuIcon.buyDaoJu.itemId, buyDaoJuIcon.buyDaoJu.count));
            UIPopManager.ShowWindow(WindowID.WindowID_TipsPop, new object[] { new MessageBoxInfo() { content = "购买" + buyDaoJuIcon.buyDaoJu.count + "个" + HeroLoader.GetItemIconByItemId(buyDaoJuIcon.buyDaoJu.itemId).name + "成功" } });
        }
    }

    void OnDisable()
    {
        GameSession.RefreshItemCount -= RefreshData;
    }
}
