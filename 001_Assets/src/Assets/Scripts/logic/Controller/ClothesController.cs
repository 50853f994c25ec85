/*
 * Owns the in-memory outfit list loaded by ClothesModel and handles unlocking. Lookups scan the
 * list by id, and per-hero outfit lists are built once and cached. CheckUnlockClothes chooses a
 * payment path from the cost key's id type: item purchase through BuyManager with a gem-substitute
 * offer when short, Android SDK purchase for two SMS outfits, or a top-up alert. Paid unlocks end
 * in UnlockClothesSuccess, which relies on nowClothes set beforehand. It writes the unlock and
 * trial flags to the model and EncryptedPlayerPrefs, refreshes the role view if shown, and
 * dispatches the unlock showcase.
 */
using System.Collections.Generic;
using DKPro;
using UnityEngine;

public class ClothesController : BaseController
{
	private DKClothes nowClothes;
	private bool isOverTryPlay;
	/// <summary>
	/// Taken from the model once in the constructor, so later lookups and flag writes use these
	/// same DKClothes objects.
	/// </summary>
	private List<DKClothes> list = new List<DKClothes>();
	/// <summary>
	/// Caches per-hero outfit lists. Once a hero is cached, later calls return that list whatever
	/// idlist is passed.
	/// </summary>
	private Dictionary<int, List<DKClothes>> heroPreClothesDic = new Dictionary<int, List<DKClothes>>();
	/// <summary>
	/// Multiplier from missing item count to gems in the substitute offer; with 1, 5 missing items
	/// cost 5 gems.
	/// </summary>
	private int preDiammand = 1;

	public ClothesController()
	{
		base.SetModel<ClothesModel>();
		this.list = this.baseModel.GetList<DKClothes>(new object[0]);
	}

	public bool isHaveModelById(int id)
	{
		return this.getModelById(id) != null;
	}

	/// <summary>
	/// Linear scan by id that logs an error and returns null on a miss; isHaveModelById therefore
	/// also logs for unknown ids.
	/// </summary>
	public DKClothes getModelById(int id)
	{
		for (int i = 0; i < this.list.Count; i++)
		{
			if (this.list[i].id == id)
			{
				return this.list[i];
			}
		}
		Debug.LogError("can not find DKClothes where id = " + id);
		return null;
	}

	public List<DKClothes> getModelListByIdList(int heroId, List<int> idlist)
	{
		if (idlist == null || idlist.Count <= 0)
		{
			return null;
		}
		List<DKClothes> result = null;
		// A null or empty idlist returns null before the cache is consulted. An id not in the list
		// adds a null entry to the cached result.
		this.heroPreClothesDic.TryGetValue(heroId, out result);
		if (result != null)
		{
			return result;
		}
		result = new List<DKClothes>();
		for (int i = 0; i < idlist.Count; i++)
		{
			result.Add(this.getModelById(idlist[i]));
		}
		this.heroPreClothesDic.Add(heroId, result);
		return result;
	}

	public void CheckUnlockClothes(params object[] arges)
	{
		int id = int.Parse(arges[0].ToString());
		if (this.isHaveModelById(id))
		{
			this.nowClothes = this.getModelById(id);
			// An outfit with no cost unlocks immediately.
			if (this.nowClothes.cost == null)
			{
				this.UnlockClothesSuccess();
				return;
			}
			// The id type is the cost key divided by one million, for example 3000002 / 1000000 =
			// 3.
			MyParameter.IdType idType = (MyParameter.IdType)(this.nowClothes.cost.key / 1000000);
			if (idType == MyParameter.IdType.UseItem)
			{
				int num = BuyManager.IsEnoughCost(this.nowClothes.cost.key, (int)this.nowClothes.cost.value);
				// A result of 0 means the cost can be paid, and BuyManager then calls back with
				// success or failure. A nonzero result is used as the missing amount in the offer
				// below.
				if (num == 0)
				{
					BuyManager.Buy(this.nowClothes.cost.key, (int)this.nowClothes.cost.value, new BuyManager.FinishDelegate(this.UnlockClothesSuccess), new BuyManager.FinishDelegate(this.UnlockClothesFail), "Unlock_Clothes_" + this.nowClothes.showName);
					return;
				}
				// Cost keys 3000002 and 3000001 get no substitute offer and fall through to the
				// top-up alert at the end.
				if (this.nowClothes.cost.key != 3000002 && this.nowClothes.cost.key != 3000001)
				{
					UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[]
					{
						new MessageBoxInfo
						{
							btns = "确定|取消",
							content = "碎片不足，是否花费" + num * this.preDiammand + "宝石代替？",
							args = new object[]
							{
								num * this.preDiammand
							},
							callback = new AlertBoxCallback(this.UnlockReplaceDiamand)
						}
					});
					return;
				}
			}
			else if (idType == MyParameter.IdType.SMS)
			{
				// Only outfits 2000701 and 2000401 have a product string. Any other SMS-priced
				// outfit returns without a purchase or message.
				AndroidSDKManagerRemote instance = SDKManager.instance;
				string text = string.Empty;
				double num2 = (double)this.nowClothes.cost.value;
				if (this.nowClothes.id == 2000701)
				{
					text = "2000701";
				}
				else if (this.nowClothes.id == 2000401)
				{
					text = "2000401";
				}
				if (!string.IsNullOrEmpty(text))
				{
					instance.BuyAndroidItem(text, num2, new System.Action(this.UnlockClothesSuccess), null);
				}
				return;
			}
			// Reached for any other id type, and for the two item keys excluded above when they
			// are short.
			UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[]
			{
				new MessageBoxInfo
				{
					btns = "确定",
					content = "去充值吧！"
				}
			});
		}
	}

	private void UnlockReplaceDiamand(int type, object[] args)
	{
		// Button 0 confirms the offer; any other button cancels it.
		if (type != 0)
		{
			return;
		}
		int num = int.Parse(args[0].ToString());
		BuyManager.Buy(3000002, num, new BuyManager.FinishDelegate(this.UnlockReplaceDiamandSuccess), new BuyManager.FinishDelegate(this.UnlockReplaceDiamandFail), "Unlock_Clothes_" + this.nowClothes.showName);
	}

	private void UnlockReplaceDiamandSuccess()
	{
		// After paying in gems, the item count for the outfit's cost key is set to zero before the
		// unlock completes.
		Facade.getInstance().GetModule<UseItemController>().saveUseItemCountToZero(this.nowClothes.cost.key);
		this.UnlockClothesSuccess();
	}

	private void UnlockReplaceDiamandFail()
	{
		UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[]
		{
			new MessageBoxInfo
			{
				btns = "确定|返回",
				callback = new AlertBoxCallback(this.buy200Diamond),
				content = "钻石不足！是否购买200宝石？"
			}
		});
	}

	private void buy200Diamond(int type, object[] args)
	{
		if (type != 0)
		{
			return;
		}
		DKRecharge modelById = Facade.getInstance().GetModule<RechargeController>().getModelById(4002004);
		AndroidSDKManagerRemote instance = SDKManager.instance;
		instance.BuyAndroidItem("4002004", modelById.price, delegate
		{
			UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[]
			{
				new MessageBoxInfo
				{
					btns = "确定",
					content = "充值成功！"
				}
			});
			BuyManager.SavePrize(modelById.goods, PrizeSource.Recharge);
		}, null);
	}

	private void UnlockClothesSuccess()
	{
		// nowClothes is cleared at the end of this method, so a repeated success callback only
		// logs an error.
		if (this.nowClothes == null)
		{
			Debug.LogError("unlock error");
			return;
		}
		lanrivio.AudioController.Instance.PlayEffect(new int[]
		{
			13000089
		});
		// Both flags go to the shared model and to the same EncryptedPlayerPrefs keys that
		// ClothesModel reads on load.
		this.getModelById(this.nowClothes.id).isUnlock = 1;
		EncryptedPlayerPrefs.SetInt("xyy2_Clothes_Headxyy2_Clothes_IsUnlock" + this.nowClothes.id, 1);
		this.getModelById(this.nowClothes.id).isTrial = 1;
		EncryptedPlayerPrefs.SetInt("xyy2_Clothes_Headxyy2_Clothes_IsTrial" + this.nowClothes.id, 1);
		if (this.nowClothes.id == 2000501)
		{
			ViewBaseData.getInstance().isShowBag_Myy = false;
			Facade.getInstance().GetModule<RechargeBagController>().SetModelIsShow(4001001, 0);
			MainMenuView.GetInstance().IsShowBag();
		}
		if (BaseView.IsShow<RoleView>(new object[0]))
		{
			Facade.getInstance().GetModule<RoleController>().GetView<RoleView>().heroView.ChangeClothesUnlockInfo();
		}
		GlobalEvent.Dispatch(GlobalEventName.ShowUnlockShowView, new object[]
		{
			true,
			this.nowClothes
		});
		// Clearing the pending outfit ends this purchase.
		this.nowClothes = null;
	}

	private void UnlockClothesFail()
	{
	}

	public void UnlockClothesById(int id)
	{
		// Unlocks directly without payment, with the same saves, refresh and showcase as a paid
		// unlock.
		if (this.isHaveModelById(id))
		{
			DKClothes modelById = this.getModelById(id);
			modelById.isUnlock = 1;
			EncryptedPlayerPrefs.SetInt("xyy2_Clothes_Headxyy2_Clothes_IsUnlock" + id, 1);
			modelById.isTrial = 1;
			EncryptedPlayerPrefs.SetInt("xyy2_Clothes_Headxyy2_Clothes_IsTrial" + id, 1);
			if (BaseView.IsShow<RoleView>(new object[0]))
			{
				Facade.getInstance().GetModule<RoleController>().GetView<RoleView>().heroView.ChangeClothesUnlockInfo();
			}
			GlobalEvent.Dispatch(GlobalEventName.ShowUnlockShowView, new object[]
			{
				true,
				modelById
			});
		}
	}

	public DKClothes getRandomOtherClothes(int nowId)
	{
		if (this.list == null || this.list.Count <= 0)
		{
			return null;
		}
		DKClothes dKClothes = this.list[Random.Range(0, this.list.Count)];
		// Draws again until the pick differs from nowId.
		while (dKClothes.id == nowId)
		{
			dKClothes = this.list[Random.Range(0, this.list.Count)];
		}
		return dKClothes;
	}

	public bool IsUnlockById(int id)
	{
		return this.isHaveModelById(id) && this.getModelById(id).isUnlock == 1;
	}

	public void setTryPlayOK(int id)
	{
		if (this.isHaveModelById(id))
		{
			this.getModelById(id).isTrial = 1;
			EncryptedPlayerPrefs.SetInt("xyy2_Clothes_Headxyy2_Clothes_IsTrial" + id, 1);
		}
	}

	public bool isHaveTryPlay()
	{
		// Once every outfit is found tried, false is cached and later calls skip the scan.
		if (this.isOverTryPlay)
		{
			return false;
		}
		for (int i = 0; i < this.list.Count; i++)
		{
			if (this.list[i].isTrial == 0)
			{
				return true;
			}
		}
		// Reached only when every outfit has isTrial != 0.
		this.isOverTryPlay = true;
		return false;
	}
}
