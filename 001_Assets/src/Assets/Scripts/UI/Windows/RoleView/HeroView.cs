/*
 * Builds the hero page of the role window. It lists every hero (list 0), the selected hero's
 * outfits (list 1) and that hero's skills (list 2), plus the unlock/select button for the outfit
 * being viewed. Selecting a HeroPrefab calls ChangeHero, which records the hero, card and current
 * outfit, then refreshes the skill, outfit, name/star and unlock panels over several frames.
 * Clicking an outfit cell calls ChangeClothesIcon for the same refresh. ChangeClothesUnlockInfo
 * stores the button's meaning in unlockType, which UnlockButtonHandler and UpdateHeroUnlockInfo
 * switch on.
 */
using DKPro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeroView : BaseScrollView
{
	public RoleView parentRoleView;
	public My_H_Layout heroLayout;
	public MyIndexView indexView;

	public Text clotehsNameText;
	public MyHpCountView stars;

	public ChangeImageUtil unlockPriceImage;
	public Text unlockPriceText;
	public Text buttonText;
	public Text unlockPrice2Text;
	public Button unlockButton;
	public Button toSkillButton;
	public Button tryPlayButton;

	private DKClothes nowClothes;
	[HideInInspector]
	public DKHero hero;
	private int unlockType;
	private HeroPrefab nowSelectHeroPrefab;
	private DKClothes moren;

	public override void InitWindowOnAwake()
	{
		base.InitWindowOnAwake();
		// List 0 holds every hero, and indexView gets one page marker per hero.
		List<DKHero> list = Facade.getInstance().GetModuleModel<RoleController, RoleModel>().GetList<DKHero>(new object[0]);
		this.SetViewList<DKHero>(0, list);
		this.indexView.Init(list.Count);
		this.UpdateList<DKHero>(0);
		this.heroLayout.Init();
	}

	public override void InitWindowOnStart()
	{
		base.InitWindowOnStart();
		EventTriggerListener.Get(this.unlockButton.gameObject).onClick += new EventTriggerListener.VoidDelegate(this.UnlockButtonHandler);
		EventTriggerListener.Get(this.toSkillButton.gameObject).onClick += new EventTriggerListener.VoidDelegate(this.OpenSkillHandler);
		EventTriggerListener.Get(this.tryPlayButton.gameObject).onClick += new EventTriggerListener.VoidDelegate(this.TryPlayHandler);
	}

	public override void InitWindowOnEnable()
	{
		base.InitWindowOnEnable();
		// A pending try-play hero id takes priority: the carousel scrolls to that hero once and
		// the id is cleared. Otherwise the carousel returns to the layout's current selection.
		if (ViewBaseData.getInstance().nowTryPlayHeroId != 0)
		{
			base.parent[0].GetComponent<UI_Control_ScrollFlow>().Refresh(this.heroLayout.GetHeroIndexByHeroId(ViewBaseData.getInstance().nowTryPlayHeroId));
			ViewBaseData.getInstance().nowTryPlayHeroId = 0;
		}
		else
		{
			base.parent[0].GetComponent<UI_Control_ScrollFlow>().Refresh(this.heroLayout.GetNowSelectIndex());
		}
	}

	private void OpenSkillHandler(GameObject go)
	{
		GlobalEvent.Dispatch(GlobalEventName.ShowSkillView, new object[]
		{
			true,
			this.hero,
			this.nowClothes
		});
		this.OCShowEffect(false);
	}

	private void ShowNextView()
	{
		GlobalEvent.Dispatch(GlobalEventName.ShowSkillView, new object[]
		{
			true,
			this.hero,
			this.nowClothes
		});
	}

	public void ChangeHero(params object[] arges)
	{
		this.hero = (DKHero)arges[0];
		// arges are the hero, its index and the calling HeroPrefab, in that order. The index is
		// parsed from its string form.
		this.indexView.setObjectIndex(int.Parse(arges[1].ToString()));
		this.nowSelectHeroPrefab = (HeroPrefab)arges[2];
		this.nowClothes = Facade.getInstance().GetModule<ClothesController>().getModelById(this.hero.nowClothesId);
		// Restarting by name stops a refresh still in progress from an earlier selection before
		// starting a new one.
		base.StopCoroutine("ChangeHeroIenumerator");
		base.StartCoroutine("ChangeHeroIenumerator");
	}

	private IEnumerator ChangeHeroIenumerator()
	{
		// The panel updates are split across frames by a one-frame yield and 0.01-second waits
		// instead of running in one call.
		yield return null;
		ChangeSkilListIcon();
        yield return new WaitForSeconds(0.01f);
		ChangeClohtesIconList(this.hero.id, this.hero.clothesList);
        yield return new WaitForSeconds(0.01f);
		ChangeColthesBaseInfo();
        yield return new WaitForSeconds(0.01f);
		ChangeClothesUnlockInfo();
	}

	public void ChangeSkilListIcon(params object[] arges)
	{
		List<int> list = this.hero.skillList;
		// The flag is true only when the viewed outfit is the hero's default one.
		List<DKSkill> skillListByIds = Facade.getInstance().GetModule<SkillViewController>().getSkillListByIds(list, this.nowClothes.id == this.hero.defaultClothesId);
		// A null or empty skill list hides list 2 entirely.
		if (skillListByIds != null && skillListByIds.Count > 0)
		{
			this.SetViewList<DKSkill>(2, skillListByIds);
			this.UpdateList<DKSkill>(2);
		}
		else
		{
			this.HideAll(2);
		}
	}

	public void ChangeClothesIcon(params object[] arges)
	{
		// Clears the selected backgrounds in list 1 first, because the clicked cell marks itself
		// after this returns. The card then swaps its 3D model to this outfit.
		this.HideAllBG(1);
		this.nowClothes = (DKClothes)arges[0];
		this.nowSelectHeroPrefab.ChangeMode(this.nowClothes.id);
		this.ChangeColthesBaseInfo();
		this.ChangeClothesUnlockInfo();
		this.ChangeSkilListIcon();
	}

	public void ChangeClohtesIconList(int heroid, List<int> clothesId)
	{
		List<DKClothes> modelListByIdList = Facade.getInstance().GetModule<ClothesController>().getModelListByIdList(heroid, clothesId);
		if (modelListByIdList != null)
		{
			this.SetViewList<DKClothes>(1, modelListByIdList);
			this.UpdateList<DKClothes>(1);
		}
	}

	public void ChangeColthesBaseInfo()
	{
		this.clotehsNameText.text = this.nowClothes.showName;
		this.stars.setObject(this.nowClothes.star);
	}

	/// <summary>
	/// Sets unlockType: 1 = unlocked and chosen, 2 = unlocked but not chosen, 4 = default outfit
	/// for sale, 5 = other outfit for sale with the default unlocked, 6 = other outfit with the
	/// default still locked, 7 = cost key -1.
	/// </summary>
	public void ChangeClothesUnlockInfo(params object[] arges)
	{
		// The three price widgets show only for locked outfits, and the branches below narrow this
		// further.
		bool flag = this.nowClothes.isUnlock == 1;
		this.unlockPriceImage.gameObject.SetActive(!flag);
		this.unlockPriceText.gameObject.SetActive(!flag);
		this.unlockPrice2Text.gameObject.SetActive(!flag);
		this.ChangeTryPlayUI();
		if (flag)
		{
			bool flag2 = Facade.getInstance().GetModuleModel<RoleController, RoleModel>().NowSelectedHeroClotheId == this.nowClothes.id;
			if (flag2)
			{
				this.buttonText.text = "已选用";
				this.unlockType = 1;
			}
			else
			{
				this.buttonText.text = "选用";
				this.unlockType = 2;
			}
		}
		else if (this.nowClothes.cost.key == -1)
		{
			// A cost key of -1 hides the currency image and second price, and centres the price
			// text alone.
			this.unlockPriceImage.gameObject.SetActive(false);
			this.unlockPrice2Text.gameObject.SetActive(false);
			this.unlockPriceText.text = "签到解锁";
			this.unlockPriceText.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.buttonText.text = "未解锁";
			this.unlockType = 7;
		}
		else
		{
			// For purchasable outfits the price text sits 18 units right of centre, beside the
			// currency image.
			this.unlockPriceText.transform.localPosition = new Vector3(18f, 0f, 0f);
			this.buttonText.text = "购买";
			bool flag3 = this.nowClothes.id == this.hero.defaultClothesId;
			this.unlockPrice2Text.gameObject.SetActive(!flag3);
			this.unlockPriceImage.gameObject.SetActive(true);
			if (flag3)
			{
				this.unlockType = 4;
				this.unlockPriceText.text = MyMathUtil.GetUnlockShowPriceStr(this.nowClothes.cost);
				this.unlockPriceImage.ChangeImageByObjectId(this.nowClothes.cost.key);
			}
			else
			{
				// A non-default outfit depends on the hero's default outfit. While the default is
				// locked, the main price shows the default's cost and the second text shows this
				// outfit's own price.
				this.moren = Facade.getInstance().GetModule<ClothesController>().getModelById(this.hero.defaultClothesId);
				bool flag4 = this.moren.isUnlock == 1;
				this.unlockPrice2Text.gameObject.SetActive(!flag4);
				if (flag4)
				{
					this.unlockType = 5;
					this.unlockPriceText.text = MyMathUtil.GetUnlockShowPriceStr(this.nowClothes.cost);
					this.unlockPriceImage.ChangeImageByObjectId(this.nowClothes.cost.key);
				}
				else
				{
					this.unlockType = 6;
					this.buttonText.text = "解锁" + this.hero.showName;
					this.unlockPrice2Text.text = "本服装：宝石 " + MyMathUtil.GetUnlockShowPriceStr(this.nowClothes.cost);
					this.unlockPriceText.text = MyMathUtil.GetUnlockShowPriceStr(this.moren.cost);
					this.unlockPriceImage.ChangeImageByObjectId(this.moren.cost.key);
				}
			}
		}
	}

	public void UpdateHeroUnlockInfo()
	{
		// Nothing is refreshed before the first hero has been selected.
		if (this.nowClothes == null)
		{
			return;
		}
		this.ChangeTryPlayUI();
		this.nowSelectHeroPrefab.UpdateUI();
		// Only the price text is redrawn. Type 6 shows the default outfit's price; the other
		// priced types show the viewed outfit's price.
		if (this.unlockPriceImage.enabled)
		{
			switch (this.unlockType)
			{
                case 3:
			    case 4:
			    case 5:
                {
				    this.unlockPriceText.text = MyMathUtil.GetUnlockShowPriceStr(this.nowClothes.cost);
                    break;
			    }
			    case 6:
			    {
				    this.unlockPriceText.text = MyMathUtil.GetUnlockShowPriceStr(this.moren.cost);
                    break;
			    }
		    }
		}
	}

	private void UnlockButtonHandler(GameObject go)
	{
		switch (this.unlockType)
		{
		case 1:
			this.parentRoleView.OnClose();
			return;
		case 2:
			// Choosing an outfit writes it into the hero model, tells the role window to make this
			// hero current, and closes the window.
			this.hero.nowClothesId = this.nowClothes.id;
			this.buttonText.text = "已选用";
			this.unlockType = 1;
			this.parentRoleView.DispatchEvent(RoleEventName.SetNowSelectHero, this.hero);
			this.parentRoleView.OnClose();
			break;
		case 3:
			break;
		case 4:
		case 5:
		{
			// Outfit 2000501 dispatches ShowMYYBag instead of requesting an unlock.
			int num = 2000501;
			if (this.nowClothes.id == num)
			{
				GlobalEvent.Dispatch(GlobalEventName.ShowMYYBag, new object[0]);
			}
			else
			{
				this.parentRoleView.DispatchEvent(RoleEventName.UnlockClothes, this.nowClothes.id);
			}
			return;
		}
		case 6:
			// Type 6 requests an unlock of the hero's default outfit, not of the viewed one.
			this.parentRoleView.DispatchEvent(RoleEventName.UnlockClothes, this.moren.id);
			break;
		case 7:
			UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[]
			{
				new MessageBoxInfo
				{
					btns = "确定",
					content = "<color='yellow'>暖羊羊</color>只能<color='yellow'>签到</color>解锁!"
				}
			});
			break;
		default:
			break;
		}
	}

	private void ChangeTryPlayUI()
	{
		if (this.tryPlayButton != null)
		{
			// The try-play button shows only for outfits that are neither tried (isTrial 0) nor
			// unlocked.
			this.tryPlayButton.gameObject.SetActive(this.nowClothes.isTrial == 0 && this.nowClothes.isUnlock == 0);
		}
		else
		{
			Debug.Log("try play button is null");
		}
	}

	private void TryPlayHandler(GameObject go)
	{
	}

	public void OCShowEffect(bool flag)
	{
		this.heroLayout.heroSpecialEffect(flag);
	}
}
