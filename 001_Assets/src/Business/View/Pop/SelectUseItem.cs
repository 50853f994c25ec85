/*
 * A selectable item slot in a power-up list. Each time it is enabled it rebuilds the item's icon,
 * subscribes to item-count refreshes and shows either the owned count or the price to buy one. A
 * tap toggles selection while the player owns the item. Otherwise, if the player has enough of the
 * price item, a confirm dialog opens, and its callback spends the price and grants one item.
 * itemIcon must be assigned before the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectUseItem : MonoBehaviour 
{	
	[HideInInspector]
	public ItemIcon itemIcon;
	[HideInInspector]
	public ItemPowerUpView parentScript;
	public GameObject selectBg;
	public GameObject selectBtn;
	public RectTransform rectParent;
	public GameObject countObject;
	public Text countText;
	public GameObject priceObject;
	public RectTransform priceParent;
	public Text priceText;
	private SaveItemCount costItem;
	[HideInInspector]
	public bool bSelected;

	void Start()
	{
		// Registered once in Start rather than in OnEnable, so re-enabling the slot does not add a
		// second click handler.
		EventTriggerListener.Get (selectBtn).onClick += SelectEvent;
	}

	void OnDisable()
	{
		// Paired with the subscription in OnEnable, so a hidden slot stops reacting to count
		// changes.
		GameSession.RefreshItemCount -= UpdateUI; 
	}

	void OnEnable()
	{
		GameSession.RefreshItemCount += UpdateUI;
		// OnEnable runs on every activation, so the icon from the previous activation is removed
		// before a new one is added.
		foreach (Transform child in rectParent) {
			Destroy (child.gameObject);
		}
		costItem = HeroLoader.GetItemPrizeByItemId (itemIcon.itemId);
		RectTransform icon = HeroLoader.RectItemShopIcon (itemIcon.itemId) as RectTransform;
		icon.SetParent (rectParent);
		icon.localPosition = Vector2.zero;
		icon.localScale = Vector2.one;
		icon.sizeDelta = new Vector2 (100.0f, 100.0f);
		icon.gameObject.SetActive (true);
		bSelected = false;
		UpdateUI();
	}

	void UpdateUI()
	{
		int count = GameSession.GetItemCount (itemIcon.itemId);
		if (count > 0) {
			countText.text = "剩余" + count + "个";
			countText.gameObject.SetActive (true);
			countObject.gameObject.SetActive (true);
			priceObject.SetActive (false);
		} else {
			priceObject.SetActive (true);
			// Clears the previous price icon, since UpdateUI runs again on each count refresh.
			foreach (Transform child in priceParent) {
				Destroy (child.gameObject);
			}
			RectTransform priceIcon = HeroLoader.RectItemShopIcon (costItem.itemId) as RectTransform;
			priceIcon.SetParent (priceParent);
			priceIcon.localPosition = Vector2.zero;
			priceIcon.localScale = Vector2.one;
			priceIcon.gameObject.SetActive (true);
			priceIcon.sizeDelta=new Vector2(28.0f,28.0f);
			priceText.text = costItem.count + string.Empty;
			countText.gameObject.SetActive (false);
			countObject.SetActive (false);
		}
	}

	void SelectEvent (GameObject sender)
	{
		if (GameSession.GetItemCount (itemIcon.itemId) > 0) {
			selectBg.gameObject.SetActive (bSelected=!bSelected);
		} else {
			if(GameSession.GetItemCount(costItem.itemId)>=costItem.count)
				{
					 UIPopManager.ShowWindow (WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo () { btns = "确定|取消", content = "是否花费" + costItem.count + "个" + HeroLoader.GetItemIconByItemId (costItem.itemId).name + "购买",callback=costCallback});
				}else{
					GameSession.ConsumeMoneyInGame(costItem);
				}
		}
	}
	void costCallback(int i, params object[] args){
			// Index 0 is the first entry in the dialog's btns list. The item is granted only when
			// the spend succeeds.
			if(i==0)
				{
					if(GameSession.ConsumeMoneyInGame(costItem))
					{
						GameSession.ProductItemCount(new SaveItemCount(itemIcon.itemId,1));
						UIPopManager.ShowWindow(WindowID.WindowID_TipsPop, new MessageBoxInfo(){content = "购买1个"+itemIcon.name+"成功"});
					}
				}
			}
}
