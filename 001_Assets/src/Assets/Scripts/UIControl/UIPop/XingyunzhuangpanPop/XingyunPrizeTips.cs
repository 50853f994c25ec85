/*
 * Prize panel for the lucky wheel. ShowPrize replaces the previous icon with the won prize's icon
 * and count; for a physical prize it shows the saved phone number, or opens the phone-entry window
 * when none is saved. While enabled it listens to GameSession.RefreshTelNumber, so the number line
 * updates after entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class XingyunPrizeTips : MonoBehaviour {

	public GameObject prizeBoard;
	public GameObject close;	
	public GameObject bg;
		
	public RectTransform iconParent;
	public Text countText;
	public Text tel;

	void Start () {
		prizeBoard.SetActive(false);
		EventTriggerListener.Get(close).onClick += CloseEvent;
		EventTriggerListener.Get(bg).onClick += CloseEvent;
	}
		
	void OnEnable(){
		GameSession.RefreshTelNumber += RefreshTel;
		tel.text = string.Empty;
	}
		
	void OnDisable(){
		GameSession.RefreshTelNumber -= RefreshTel;
	}
		
	private void RefreshTel(){
		tel.text = "您的兑奖手机号："+GameSession.TelNumber;
	}
		
	private void CloseEvent(GameObject sender)
	{
		prizeBoard.SetActive(false);
	}
		
	public void ShowPrize(XingYunPrizeIcon prize)
	{
		prizeBoard.SetActive (true);
		foreach(Transform tempChild in iconParent)
		{			
			GameObject.Destroy(tempChild.gameObject);
		}
		RectTransform newIcon = null;		
		// Physical prizes use their own icon prefab and are not queued here; other prizes are
		// queued for display through GameSession and use the shop icon for their item id.
		if(prize.isShiWuJiangLi == 1)
		{
			newIcon = Instantiate(Resources.Load<RectTransform>(prize.prizeIconUrl)) as RectTransform;	
			if(GameSession.TelNumber == null || GameSession.TelNumber == string.Empty){
				UIPopManager.ShowWindow (WindowID.WindowID_UpdateTel);
			}else{
				RefreshTel();
			}
		}
		else 
		{
			tel.text = string.Empty;
			GameSession.AddShowPrizeQueue (new SaveItemCount (prize.prize.itemId, prize.prize.count));			
			newIcon = HeroLoader.RectItemShopIcon(prize.prize.itemId);
		}
		newIcon.SetParent(iconParent);
		newIcon.localPosition = Vector3.zero;
		newIcon.localEulerAngles = Vector3.zero;
		newIcon.localScale = Vector3.one;
		// Matching sizeDelta sizes the icon to its slot.
		newIcon.sizeDelta = iconParent.sizeDelta;
		newIcon.gameObject.SetActive(true);
				
		countText.text = "x"+prize.prize.count;
	}
	
}
