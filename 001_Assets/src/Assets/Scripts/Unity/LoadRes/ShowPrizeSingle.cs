/*
 * Shows one reward icon that pops in and then flies to a target. On enable it moves to the
 * controller's outPos, sorts itemId into one of four kinds, builds the matching icon, picks the
 * target transform for that kind, and scales 0 → 1.25 → 1. A later DoIt call flies it to the
 * target. On arrival it bounces the target, reports to ShowPrizeController.OnMoveEnd and destroys
 * itself. itemId, count and showPrizeParent must be set before activation, because OnEnable reads
 * them.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using lanrivio;

public class ShowPrizeSingle : MonoBehaviour {

	[HideInInspector]
	public int itemId;
	[HideInInspector]
	public int count;
	[HideInInspector]
	public ShowPrizeController showPrizeParent;
	public Transform iconParent;
	public Text countText;

	private int itemType;//1:星星 2:宝石 3:英雄碎片 4:道具 

	[Space(30)]
	public float totalTime;//飞行总时间
	public float delyTime;//分批延时

	public Transform target;//目标位置

	public Ease easyType;//移动速度类型
	Vector3 oldPosition;
	public LoopType loopType; //结束动画类型

	void OnEnable () {
		transform.position = showPrizeParent.outPos.position;

		// The order of checks matters: the two fixed ids are matched first, then the fragment
		// lookup runs, and anything else falls to kind 4.
		if(itemId == 3000001){
			itemType = 1;
		}else if(itemId == 3000002){
			itemType = 2;
		}else if(HeroLoader.IsFragmentContainById(itemId)){
			itemType = 3;
		}else{
			itemType = 4;
		}
		CreateIcon ();
	}
	/// <summary>
	/// 创建ICON
	/// </summary>
	void CreateIcon(){
		// Old icons are cleared first, so an object that is enabled again never stacks two icons.
		foreach (Transform item in iconParent) {
			Destroy (item.gameObject);
		}
		RectTransform rect = null;
		switch (itemType) {
		case 1://1:星星
			rect = HeroLoader.RectItemShopIcon (itemId);
			target = showPrizeParent.targetStar;
			break;
		case 2://2:宝石
			rect = HeroLoader.RectItemShopIcon (itemId);
			target = showPrizeParent.targetDiamand;
			break;
		case 3://3:英雄碎片
			rect = HeroLoader.RectFragmentPrefab (itemId);
			target = showPrizeParent.targetBag;
			break;
		case 4://4:道具
			rect = HeroLoader.RectItemShopIcon (itemId);
			target = showPrizeParent.targetBag;
			break;
		}
		rect.SetParent (iconParent);
		rect.localPosition = Vector2.zero;
		rect.localScale = Vector3.one;
		rect.gameObject.SetActive (true);

		countText.text = count + "";
	
		transform.localScale = Vector3.zero;

		// The tween overshoots to 1.25, and OnCC then settles the scale back to 1 in 0.2 s.
		transform.DOScale (1.25f, 0.5f).SetEase(easyType).OnComplete(OnCC);

	}

	void OnCC(){
		transform.DOScale(1, 0.2f).SetEase(easyType);
	}
	/// <summary>
	/// 开始飞翔
	/// </summary>
	 public void DoIt () {
		// Moves the object up one level in the hierarchy, out of its current parent, before it
		// starts flying.
		transform.SetParent (transform.parent.parent);
		transform.localScale = Vector3.one;
		transform.DOMove (target.position, totalTime).SetEase(easyType).OnComplete(OnCompelete);
		transform.DOScale(1, totalTime).SetEase(easyType);
	}

	 void OnCompelete(){
		// Killing the target's running tweens lets several arrivals in a row restart the bounce
		// instead of stacking scale tweens.
		target.DOKill ();
		target.DOScale (1.2f, 0.15f).SetEase(Ease.OutBounce).OnComplete (delegate {
			target.DOScale(1, 0.15f);
		});

		showPrizeParent.OnMoveEnd (this);
		Destroy (this.gameObject);
	}


}
