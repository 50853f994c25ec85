/*
 * Row for one basic item. Start wires the upgrade button, places the item's icon and fills the
 * texts. While enabled, the row listens to GameSession.RefreshUpgradeBasicItemLevel and redraws
 * only for its own item id. RefreshData shows the level and lifetime; below full level it also
 * shows the next gain and the cost from lifeArray at the current level index. UpgradeEvent pays
 * that same cost and, if the payment succeeds, saves the level increase.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of UpgradeSkillsPop: a basic item (power-up) of HeroLoader.basicItemIconList with its level, its lifetime in a run
/// and what the next level adds and costs; the upgrade button pays that cost and raises the saved level.
/// </summary>
public class BasicItemSkillsPrefab : MonoBehaviour
{
    public BasicItemIcon basicItemIcon;

    public Transform iconParent;
    public Text nameText;
    public Text levelText;
    public Text lifeText;
    public Text nextAddLifeText;
    public Text costText;
    public GameObject upgradeBtn;
    public GameObject fullLevel;

    void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so an inactive or destroyed row receives no
        // level updates.
        GameSession.RefreshUpgradeBasicItemLevel += RefreshLevel;
    }

    void OnDisable()
    {
        GameSession.RefreshUpgradeBasicItemLevel -= RefreshLevel;
    }

    void Start()
    {
        EventTriggerListener.Get(upgradeBtn).onClick += UpgradeEvent;
        nameText.text = basicItemIcon.name;

        // basicItemIcon must be assigned before Start runs; it is used without a null check.
        RectTransform icon = HeroLoader.RectBasicItemIconByBasicItemId(basicItemIcon.basicItemId);
        icon.SetParent(iconParent);
        icon.localPosition = Vector3.zero;
        icon.localScale = Vector3.one;
        icon.gameObject.SetActive(true);

        RefreshData();
    }

    void RefreshLevel(int _basicItemId)
    {
        if (basicItemIcon != null && basicItemIcon.basicItemId == _basicItemId)
        {
            RefreshData();
        }
    }

    void RefreshData()
    {
        int itemId = basicItemIcon.basicItemId;
        int level = GameSession.GetBasicItemLevelByBasicItemId(itemId);
        bool isFullLevel = level >= HeroLoader.GetBasicItemFullLevelByBasicItemId(itemId);

        levelText.text = "Lv." + level;
        lifeText.text = HeroLoader.GetBasicItemLifeByBasicItemId(itemId) + "秒";
        fullLevel.SetActive(isFullLevel);
        upgradeBtn.SetActive(!isFullLevel);
        nextAddLifeText.gameObject.SetActive(!isFullLevel);
        if (!isFullLevel)
        {
            nextAddLifeText.text = "+" + HeroLoader.GetBasicItemNextAddLifeByBasicItemId(itemId) + "秒";
            // The cost comes from lifeArray at the current level index: at level 2 the shown cost
            // is lifeArray[2].cost.
            costText.text = basicItemIcon.lifeArray[level].cost.count + "";
        }
    }

    void UpgradeEvent(GameObject sender)
    {
        int itemId = basicItemIcon.basicItemId;
        int level = GameSession.GetBasicItemLevelByBasicItemId(itemId);
        // The level is read again at click time, not taken from the button's shown state.
        if (level >= HeroLoader.GetBasicItemFullLevelByBasicItemId(itemId))
        {
            return;
        }
        if (GameSession.ConsumeItemCount(basicItemIcon.lifeArray[level].cost))
        {
            // The level is saved only after ConsumeItemCount reports the cost as taken; a failed
            // payment changes nothing.
            GameSession.SaveBasicItemLevelByBasicItemId(itemId, 1);
        }
    }
}
