/*
 * Shows one upgradeable skill set through SetModel: its current and next bonus in seconds, step
 * and one-key prices, a two-slider level bar whose next-level fill pulses, and one of four icons
 * chosen by skill id. UpdateUI runs on enable and after each upgrade, so a model set later appears
 * only on the next of those. The step button pays the getNextLevelCost price when the player can
 * afford it and otherwise shows a shortfall alert; the one-key path buys through the Android SDK.
 * Both paths finish in finalPayAndDolevelup, which reads the price and mode stored beforehand.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using lanrivio;
using DKPro;

public class SkillUI : MonoBehaviour,SkillUIRemote
{
	public GameObject OnekeyLevelupBtn;

	public GameObject StepbyStepLevelupBtn;

	public Image ItemIcon;
	public Text CurrentplusDesc;
	public Text NextplusDesc;
	public Text NextLevelCost;
	public Text OneKeyPrice;
	public GameObject oneKeyNotice;
	public Image NextLevelCostIcon;

	public GameObject CitieIcon;
	public GameObject HudunIcon;
	public GameObject MeishiIcon;
	public GameObject WudiIcon;
	public GameObject MaxLevel;
	public GameObject[] AraedyLevels;
	public GameObject[] NotyetLevels;
	public Slider curSliderProgress;
	public Slider nextSliderProgress;
	DKUpgradeGameSkill skillModel;
	private PriceModelRemote finalPriceToPay;
	OneKeyPriceModel levelupModel = OneKeyPriceModel.stepbystep;
	private Image progressImage;

	void Awake ()
	{
		OneKeyPrice.gameObject.SetActive (false);
		oneKeyNotice.SetActive (true);
	}

	void OnEnable ()
	{
		UpdateUI ();
	}
	
	// Use this for initialization
	void Start ()
	{
		EventTriggerListener.Get (OnekeyLevelupBtn).onClick = doOneKey;
		EventTriggerListener.Get (StepbyStepLevelupBtn).onClick = doLevelup;

	}

	public void UpdateUI ()
	{
		if (skillModel != null) {
			CurrentplusDesc.text = skillModel.Currentplus + "秒";
			// Shows the gain, not the new total: a current value of "3" and a next value of "5"
			// give "+2". A non-numeric value makes double.Parse throw.
			NextplusDesc.text = "+" + (double.Parse (ExpandDKUpgradeGameSkill.GetNextPlusValue (skillModel)) - double.Parse (skillModel.Currentplus)).ToString () + "秒";
			PriceModelRemote finalprice = getNextLevelCost ();
			NextLevelCost.text = finalprice.GetPrice () + "";
			// The one-key price asks GetProperUpGradePriceModel with 200, the step price with 100.
			PriceModelRemote onekeyprice = ExpandDKUpgradeGameSkill.GetProperUpGradePriceModel (skillModel, 200);
			OneKeyPrice.text = onekeyprice.GetPrice () + "";
			SetSoliderProgress (skillModel.Currentlevel, skillModel.MaxLevel);
			// These checks only switch the buttons on or off. The top-grade check runs second, so
			// it wins when both hold, and when neither holds the buttons keep their previous
			// state.
			if (ExpandDKUpgradeGameSkill.IsModelCanUpGrade (skillModel)) {
				OnekeyLevelupBtn.SetActive (true);
				StepbyStepLevelupBtn.SetActive (true);
			}
			if (ExpandDKUpgradeGameSkill.IsModelTopGrade (skillModel)) {
				OnekeyLevelupBtn.SetActive (false);
				StepbyStepLevelupBtn.SetActive (false);
				NextplusDesc.gameObject.SetActive (false);
				MaxLevel.gameObject.SetActive (true);
			}
			
			// Each known id gives a four-character mask with one "1" at a different position,
			// handed to StubUtil.OpenStubAndDestory with the icons in that order; other ids keep
			// "1000".
			string status = "1000";
			switch (skillModel.id) {
			case 12000001:
				status = "1000";		
				break;
			case 12000002:
				status = "0100";		
				break;
			case 12000003:
				status = "0010";		
				break;
			case 12000004:
				status = "0001";		
				break;
			}
			GameObject[] allIcons = new GameObject[] { CitieIcon, HudunIcon, MeishiIcon, WudiIcon };
			StubUtil.OpenStubAndDestory (allIcons, status);
		}
	}

	void setAreadyLevel (int index)
	{
		AraedyLevels [index].SetActive (true);
	}

	/// <summary>
	/// Level 2 of 5 sets the current slider to 0.4 and the next slider to 0.6. Level 0 hides the
	/// current fill, and the top level hides the next fill. The pulse is started and stopped by
	/// name because StopCoroutine(string) only finds coroutines started by string.
	/// </summary>
	void SetSoliderProgress (int curLevel, int maxLevel)
	{
		if (curLevel == 0) {
			curSliderProgress.fillRect.gameObject.SetActive (false);
		} else {
			curSliderProgress.fillRect.gameObject.SetActive (true);
		}
		if (curLevel == maxLevel) {
			nextSliderProgress.fillRect.gameObject.SetActive (false);
			StopCoroutine ("IEnumnNextProgressColor");
		} else {
			nextSliderProgress.fillRect.gameObject.SetActive (true);
			nextSliderProgress.value = (float)(curLevel + 1) / ((float)maxLevel);
			
			progressImage = nextSliderProgress.fillRect.gameObject.GetComponent<Image> ();
			StopCoroutine ("IEnumnNextProgressColor");
			StartCoroutine ("IEnumnNextProgressColor");
		}
		curSliderProgress.value = (float)curLevel / (float)maxLevel;
	}

	/// <summary>
	/// Moves alpha by deltaTime each fixed step, clamping and reversing at 1 and 0, so a full fade
	/// lasts about one second; it runs until stopped by name.
	/// </summary>
	IEnumerator IEnumnNextProgressColor ()
	{
		yield return null;
		float a = progressImage.color.a;
		int idrection = 1;
		while (true) {
			yield return new WaitForFixedUpdate ();
			a += idrection * Time.deltaTime;
			if (a >= 1f) {
				idrection = -1;
				a = 1f;
			}
			if (a <= 0f) {
				idrection = 1;
				a = 0f;
			}
			progressImage.color = new Color (progressImage.color.r, progressImage.color.g, progressImage.color.b, a);
		}       
	}



	public void SetModel (DKUpgradeGameSkill model)
	{
		skillModel = model;
	}

	void doOneKey (GameObject go)
	{
		PriceModelRemote onekeyprice = ExpandDKUpgradeGameSkill.GetProperUpGradePriceModel (skillModel, 200);
		
		onekeyprice = PriceModel.ANYBYRMB;
		if (onekeyprice != PriceModel.ANYBYRMB) {
			finalPriceToPay = onekeyprice;
			levelupModel = OneKeyPriceModel.onekey;
			if (onekeyprice.IsWealthUponPrice ()) {
				finalPayAndDolevelup ();
			} else {
				UIPopManager.ShowWindow (WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo {
						btns = "确定",
						content = "还差" + onekeyprice.GetMoreWealthNeedToPay () + onekeyprice.GetPriceDesc () + "快去充值吧！"
					} });
			}
		} else {
			AndroidSDKManagerRemote androidsdk=SDKManager.instance;

			double cost=8;

			// The price and mode are stored before the purchase because finalPayAndDolevelup reads
			// them when the SDK calls back.
			finalPriceToPay = PriceModel.ANYBYRMB;
			levelupModel = OneKeyPriceModel.onekey;

			androidsdk.BuyAndroidItem ("ONEKEYUP",cost, finalPayAndDolevelup, null);
		}
	}

	void doLevelup (GameObject go)
	{
		PriceModelRemote nextCost = getNextLevelCost ();
		// A price payable only in real money does nothing on the step button.
		if (nextCost != PriceModel.ANYBYRMB) {
			finalPriceToPay = nextCost;
			levelupModel = OneKeyPriceModel.stepbystep;
			if (nextCost.IsWealthUponPrice ()) {
				finalPayAndDolevelup ();
			} else {
				UIPopManager.ShowWindow (WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo {
						btns = "确定",
						content = "还差" + nextCost.GetMoreWealthNeedToPay () + nextCost.GetPriceDesc () + "快去充值吧！"
					} });
			}
		}
	}

	/// <summary>
	/// Both casts need finalPriceToPay to be a PriceModel, otherwise they throw
	/// InvalidCastException; levelupModel is passed as its int value.
	/// </summary>
	void finalPayAndDolevelup ()
	{
		((PriceModel)finalPriceToPay).source = PrizeSource.UpGradeSkills;
		AudioController.Instance.PlayEffect (new int[] { 13000090 });
		ExpandDKUpgradeGameSkill.PayAndUpGradeModel (skillModel, (PriceModel)finalPriceToPay, (int)levelupModel);
		UpdateUI ();
	}

	PriceModelRemote getNextLevelCost ()
	{
		PriceModelRemote finalprice = ExpandDKUpgradeGameSkill.GetProperUpGradePriceModel (skillModel, 100);
		return finalprice;
	}
}
