/*
 * Drives one row of the sign-in list. SignInPop fills signBarIcon, isCurrentDay, isSigned, iDay,
 * iLocalDay and signStateStr before activating the row. OnEnable lays it out either expanded
 * (height 400, large preview, sign button) or collapsed (height 100) and destroys the parts that
 * layout does not use. CreateIconBar then picks the reward icon. Clicking sign on the day the row
 * was built records the sign-in, grants the reward through SavePrize, clears the red point and
 * greys the button.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using lanrivio;

public class SignBarPrefab : MonoBehaviour {

	public SignBarIcon signBarIcon;//奖励数据
	public bool isCurrentDay = false;//是否为今天
	public int iDay;
	public bool isSigned;
	public int iLocalDay;
	public string signStateStr;

	public GameObject currentBg;
	public GameObject otherBg;

	[Space(10)]
	public LayoutElement layoutElement;
	public Transform displayParent;

	[Space(10)]
	public GameObject signBtn;
	public GameObject grayBtn;

	[Space(10)]
	public Text dayText;
	public Text signState;
	public Text xiangxiText;
	public Transform iconParent;
	public Transform iconParentDisplay;
	public Text gaishuText;
	public Text displayCountText;
	public Text steadDescText;

	// Use this for initialization
	void Start () {
		// The click handler is hooked in Start so it is registered once, although OnEnable may run
		// again.
		EventTriggerListener.Get (signBtn.gameObject).onClick += SignEvent;
	}
	void OnEnable(){
		if (isCurrentDay) {
			GraySignBtn (isSigned);
			layoutElement.preferredHeight = 400;
			displayParent.gameObject.SetActive (true);
			xiangxiText.text = signBarIcon.xiangXiDesc;
			displayCountText.text = signBarIcon.prize.value + "个";
			currentBg.gameObject.SetActive (true);
			// The row keeps only the background of its chosen layout; the other is destroyed, not
			// hidden.
			Destroy (otherBg);
			steadDescText.text = signBarIcon.steadDesc;
		} else {
			layoutElement.preferredHeight = 100;
			Destroy (displayParent.gameObject);
			otherBg.gameObject.SetActive (true);
			Destroy (currentBg);
		}
		gaishuText.text = signBarIcon.gaiKuoDesc;
		signState.text = signStateStr;
		dayText.text = "第"+iDay +"天";

		CreateIconBar ();
	}
	/// <summary>
	/// 创建ICON
	/// </summary>
	void CreateIconBar(){
		RectTransform _rect = null;
		// Icons are looked up in order: the shop icon for the two currency ids, then the clothes
		// icon, then a matching pet icon.
		if (signBarIcon.prize.key == 3000002 || signBarIcon.prize.key == 3000001) {
			_rect = HeroLoader.RectItemShopIcon (signBarIcon.prize.key);
		}
		if (_rect == null) {
			// Here it only matters whether clothesIconList has any entry: the first pass calls
			// RectHeroIcon with the prize key and breaks without comparing ids.
			foreach (ClothesIcon item in HeroLoader.clothesIconList) {
				_rect = HeroLoader.RectHeroIcon (signBarIcon.prize.key);
				break;
			}
		}
		if (_rect == null) {
			foreach (PetIcon item2 in HeroLoader.petIconList) {
				if (item2.petId == signBarIcon.prize.key) {
					_rect = HeroLoader.GetPetIcon (signBarIcon.prize.key);
					break;
				}
			}
		}

		_rect.SetParent (iconParent);
		_rect.localPosition = Vector2.zero;
		_rect.localScale = Vector2.one;
		_rect.sizeDelta = new Vector2 (60, 60);
		_rect.gameObject.SetActive (true);

		//显示大图
		if (isCurrentDay) {
			// Today's row also gets a 150x150 copy of the icon in the display panel, next to the
			// 60x60 small icon.
			RectTransform _rect2 = Instantiate (_rect);
			_rect2.SetParent (iconParentDisplay);
			_rect2.localPosition = Vector2.zero;
			_rect2.localScale = Vector2.one;
			_rect2.sizeDelta = new Vector2 (150, 150);
			_rect2.gameObject.SetActive (true);
		}
	}
		
	/// <summary>
	/// 灰化签到按钮
	/// </summary>
	/// <param name="flag">If set to <c>true</c> flag.</param>
	void GraySignBtn(bool flag){
		// flag true means the reward is already claimed: the live button is hidden and the grey
		// one is shown.
		signBtn.gameObject.SetActive (!flag);
		grayBtn.gameObject.SetActive (flag);
	}

	void SignEvent(GameObject sender){
		if (!isSigned) {
			// Only the day of the month is compared. iLocalDay was captured when the popup was
			// built, so a popup opened on day 14 and clicked on day 15 shows the
			// come-back-tomorrow tip.
			int _day = System.DateTime.Now.Day;
			if (iLocalDay == _day) {
				// The sign-in record is saved before the reward is granted and before the local
				// state and red point are updated.
				GameSession.SaveSignInfoById (signBarIcon.signbarId, iLocalDay);
				SavePrize ();
				isSigned = true;
				GameSession.RedPointEvent (PointTypeEnum.sign, isSigned);
				GraySignBtn (isSigned);
				signStateStr = "已领取";
				signState.text = signStateStr;
			} else {
				if (_day < 0) {
					UIPopManager.ShowWindow (WindowID.WindowID_TipsPop, new MessageBoxInfo (){ content = "请联网签到" });
				} else {
					UIPopManager.ShowWindow (WindowID.WindowID_TipsPop, new MessageBoxInfo (){ content = "请明日再来领取" });
				}
			}
		}
	}
	/// <summary>
	/// 逻辑上保存奖励
	/// </summary>
	void SavePrize(){
		bool isOk = false;
		SaveItemCount cc = new SaveItemCount ();
		cc.itemId = signBarIcon.prize.key;
		cc.count = signBarIcon.prize.value;
		// && binds tighter than ||. The reward becomes steadCount of item 3000002 when it is one
		// of the three clothes ids and IsLockClothesById returns true, or when it is the pet id
		// and IsLockPetById returns true.
		if(((cc.itemId == 2000102) || 
			(cc.itemId == 2000301) || 
			(cc.itemId == 2000601)) && GameSession.IsLockClothesById (cc.itemId) ||
			(cc.itemId == 7000002 && GameSession.IsLockPetById (cc.itemId))){
			cc.itemId = 3000002;
			cc.count = signBarIcon.steadCount;
		}
		// ProductItemCount is tried first with the possibly substituted item. A true result shows
		// the gained-item tip and skips the clothes and pet fallbacks.
		if (!isOk) {
			isOk = GameSession.ProductItemCount (cc);
			if (isOk) {
				UIPopManager.ShowWindow (WindowID.WindowID_TipsPop, new MessageBoxInfo (){ content = "获得" + cc.count + "个" + HeroLoader.GetItemIconByItemId (cc.itemId).name });
			}
		}
		// 道具可能是英雄时装
		if (!isOk) {
			// The fallbacks check the original prize key, not cc.itemId. A matching clothes or pet
			// entry is unlocked if needed and counts as granted.
			foreach (ClothesIcon item in HeroLoader.clothesIconList) {
				if (item.clothesId == signBarIcon.prize.key) {
					if (!GameSession.IsLockClothesById (signBarIcon.prize.key)) {
						GameSession.SaveClothesLock (signBarIcon.prize.key);
					}
					isOk = true;
					break;
				}
			}
		}
		// 道具可能是宠物
		if (!isOk) {
			foreach (PetIcon item2 in HeroLoader.petIconList) {
				if (item2.petId == signBarIcon.prize.key) {
					if (!GameSession.IsLockPetById (signBarIcon.prize.key)) {
						GameSession.SavePetLock (signBarIcon.prize.key);
					}
					isOk = true;
					break;
				}
			}
		}
	}
}
