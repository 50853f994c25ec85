/*
 * Manages pet unlocking, selection and trial marks over the DKPet list held by PetModel.
 * CheckUnlockPet stores the chosen pet in nowPet and routes by cost type. A pet with no cost
 * unlocks at once. An item cost is paid through BuyManager, or, if the player is short, a gem
 * purchase can replace it after a confirm dialog. Other cost types show a recharge prompt. Every
 * successful path ends in UnlockSuccess, which reads nowPet, so nowPet must still hold the same
 * pet when the purchase callbacks fire. Unlock and trial flags are set on the DKPet objects and
 * mirrored into EncryptedPlayerPrefs keyed by pet id.
 */
using UnityEngine;
using System.Collections.Generic;
using DKPro;

public class PetController : BaseController
{
    private DKPet nowPet;
    private static AlertBoxCallback gy;
    private List<DKPet> list = new List<DKPet>();
    /// <summary>
    /// Multiplier from the missing item count to the gem price offered; at 1, each missing item
    /// costs one gem.
    /// </summary>
    int preDiammand = 1;
    public PetController()
    {
        SetModel<PetModel>();

        // Pet records are fetched once here, and every lookup below scans this list.
        list = baseModel.GetList<DKPet>();
    }

    public DKPet getModelById(int id)
    {
        // Linear search by id; if ids repeat, the first match wins.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
            {
                return list[i];
            }
        }

        // A miss logs an error and returns null, so isHaveModelById and the other id checks also
        // log for unknown ids.
        Debug.LogError("can not find DKPet where id = " + id);

        return null;
    }

    public bool isHaveModelById(int id)
    {
        DKPet m = getModelById(id);
        if (m == null)
        {
            return false;
        }
        return true;
    }

    public void CheckUnlockPet(params object[] arges)
    {
        // The first argument is parsed from its string form, so it may be an int or a numeric
        // string; anything else makes int.Parse throw.
        int id = int.Parse(arges[0].ToString());
        if (isHaveModelById(id))
        {
            nowPet = getModelById(id);
            // A pet with no cost unlocks straight away, with no payment.
            if (nowPet.cost == null)
            {
                UnlockSuccess();
                return;
            }

            // The cost key's millions part picks the payment type, because integer division drops
            // the lower six digits.
            MyParameter.IdType tempIdType = (MyParameter.IdType)(nowPet.cost.key / 1000000);
            switch (tempIdType)
            {
                case MyParameter.IdType.UseItem:
                    // IsEnoughCost returning 0 means the cost can be paid now; any other value is
                    // treated as the amount still missing and priced in gems below.
                    int leftDiammand = BuyManager.IsEnoughCost(nowPet.cost.key, (int)nowPet.cost.value);
                    if (leftDiammand == 0)
                    {
                        BuyManager.Buy(nowPet.cost.key, (int)nowPet.cost.value, UnlockSuccess, null, "Unlock_Pet_" + nowPet.showName);
                    }
                    else
                    {
                        // For these two keys no gem substitute is offered, and the player is sent
                        // to recharge instead.
                        if (nowPet.cost.key != 3000002 && nowPet.cost.key != 3000001)
                        {
                            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo()
                            {
                                btns = "确定|取消",
                                content = "碎片不足，是否花费" + leftDiammand * preDiammand + "宝石代替？",
                                args = new object[] { leftDiammand * preDiammand },
                                callback = UnlockReplaceDiamand
                            });
                        }
                        else
                        {
                            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo() { btns = "确定", content = "去充值吧！" });
                        }
                    }
                    break;
                case MyParameter.IdType.SMS:
                    UnlockSuccess();
                    break;
                default:
                    UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo() { btns = "确定", content = "去充值吧！" });
                    break;
            }
        }
    }

    /// <summary>
    /// Dialog callback where button index 0 confirms; the gem cost carried in args is then bought
    /// with key 3000002.
    /// </summary>
    private void UnlockReplaceDiamand(int type, object[] args)
    {
        switch (type)
        {
            case 0:
                int diamandCost = int.Parse(args[0].ToString());
                BuyManager.Buy(3000002, diamandCost, UnlockReplaceDiamandSuccess, UnlockReplaceDiamandFail, "Unlock_Pet_" + nowPet.showName);
                break;
            default:
                break;
        }
    }

    void UnlockReplaceDiamandSuccess()
    {
        // Before the pet unlocks, the held count of the original cost item is set to zero.
        Facade.getInstance().GetModule<UseItemController>().saveUseItemCountToZero(nowPet.cost.key);
        UnlockSuccess();
    }

    void UnlockReplaceDiamandFail()
    {
        // Offers a recharge of pack 4002004. On the SDK success callback, the pack's goods are
        // saved as recharge prizes. The pet is not unlocked by this path.
        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo()
        {
            content = "宝石不足！是否购买200宝石",
            btns = "确定|返回",
            callback = (type, args) =>
            {
                switch (type)
                {
                    case 0:
                        DKRecharge tempD = Facade.getInstance().GetModule<RechargeController>().getModelById(4002004);

                        AndroidSDKManagerRemote tempA = SDKManager.instance;
                        tempA.BuyAndroidItem("4002004", tempD.price, () =>
                        {
                            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo() { btns = "确定", content = "充值成功！" });
                            BuyManager.SavePrize(tempD.goods, PrizeSource.Recharge);
                        }, null);
                        break;
                    default:
                        return;
                }

            }
        });
    }

    void UnlockSuccess()
    {
        // Guards against a call made before CheckUnlockPet has chosen a pet.
        if (nowPet == null)
        {
            Debug.LogError("unlock error");
            return;
        }

        lanrivio.AudioController.Instance.PlayEffect(13000089);

        int id = nowPet.id;

        //保存解锁
        getModelById(id).isUnlock = 1;
        // Unlocking also marks the pet as trialled, so isHaveTryPlay no longer counts it.
        EncryptedPlayerPrefs.SetInt("xyy2_Pet_Headxyy2_Pet_IsUnlock" + id, 1);
        //保存试玩
        getModelById(id).isTrial = 1;
        EncryptedPlayerPrefs.SetInt("xyy2_Pet_Headxyy2_Pet_IsTrial" + id, 1);

        // The role view's pet panel is refreshed only when that view is open.
        if (BaseView.IsShow<RoleView>())
        {
            Facade.getInstance().GetModule<RoleController>().GetView<RoleView>().petView.ChangePetUnlockInfo();
        }
        GlobalEvent.Dispatch(GlobalEventName.ShowUnlockShowView, false, nowPet);
    }

    /// <summary>
    ///解锁宠物通过别的方式来 与key解锁时接近
    /// </summary> 

    public void UnlockPetById(int id)
    {
        // Same persistence and event as UnlockSuccess, but with no sound, no cost and no use of
        // nowPet, so it serves unlocks granted by other means.
        if (isHaveModelById(id))
        {
            DKPet nowP = getModelById(id);

            //保存解锁
            nowP.isUnlock = 1;
            EncryptedPlayerPrefs.SetInt("xyy2_Pet_Headxyy2_Pet_IsUnlock" + id, 1);
            //保存试玩
            nowP.isTrial = 1;
            EncryptedPlayerPrefs.SetInt("xyy2_Pet_Headxyy2_Pet_IsTrial" + id, 1);

            if (BaseView.IsShow<RoleView>())
            {
                Facade.getInstance().GetModule<RoleController>().GetView<RoleView>().petView.ChangePetUnlockInfo();
            }

            GlobalEvent.Dispatch(GlobalEventName.ShowUnlockShowView, false, nowP);
        }
        else
        {
            Debug.LogError("error pet id when unlock other way where id = " + id);
        }
    }

    /// <summary>
    /// 宠物面板设置及切换宠物
    /// </summary>
    public void SetNowSelectPet(params object[] arges)
    {
        // The argument must be a DKPet, since any other type throws on the cast.
        DKPet newPet = (DKPet)arges[0];

        (this.GetModel<PetModel>()).NowSelectPetId = newPet.id;
        EncryptedPlayerPrefs.SetInt("xyy2_Pet_Headxyy2_Pet_NowSelectPetId", newPet.id);
    }

    public bool IsUnlockById(int id)
    {
        if (isHaveModelById(id))
        {
            return getModelById(id).isUnlock == 1;
        }

        return false;
    }

    public void setTryPlayOK(int id)
    {
        if (isHaveModelById(id))
        {
            getModelById(id).isTrial = 1;
            //记录试玩
            EncryptedPlayerPrefs.SetInt("xyy2_Pet_Headxyy2_Pet_IsTrial" + id, 1);
        }
    }

    public bool isHaveTryPlay()
    {
        // Returns true as soon as any pet is not yet trialled; an empty list gives false.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].isTrial == 0)
            {
                return true;
            }
        }
        return false;
    }
}
