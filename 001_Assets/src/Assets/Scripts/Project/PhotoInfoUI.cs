/*
 * A selectable portrait tile that shows whether its head image is free, owned or for sale, and
 * either applies it or runs a purchase. Awake wires the tile's click and calls UpdateUI, which
 * reads Headeunum to set the price, currency and free flag. A click goes to doselectPhoto: an
 * unlocked image is applied at once, while a locked one opens a confirm dialog whose callback
 * spends the currency, stores the unlock and then applies the image. Ownership is kept per image
 * in EncryptedPlayerPrefs under the enum name.
 */
using UnityEngine;
using System;

public class PhotoInfoUI : MonoBehaviour {
    public enum HeadImageEnum
    {
        HeadImage_CZ         = 1,
        HeadImage_FYY        = 2,
        HeadImage_HTL        = 3,
        HeadImage_HUITAL     = 4,
        HeadImage_LYY        = 5,
        HeadImage_MYY        = 6,
        HeadImage_NYY        = 7,
        HeadImage_XHH        = 8,
        HeadImage_XXX        = 9,
        HeadImage_XYY        = 10,
    }
    public enum RankRoleImageEnum {
        CZ = 1,
        FYY = 2,
        FYY2 = 3,
        FYY3 = 4,
        LYY = 5,
        LYY2 = 6,
        LYY3 = 7,
        MYY = 8,
        MYY2 = 9,
        MYY3 = 10,
        NYY = 11,
        XHH = 12,
        XHH2 = 13,
        XXX = 14,
        XXX2 = 15,
        XYY = 16,
        XYY2 = 17,
        XYY3 = 18
    }
    /// <summary>
    /// Set in the inspector. It must be set before Awake, because UpdateUI runs there. It is also
    /// the prefs key, so HeadImage_CZ is stored as "HeadImage_CZ".
    /// </summary>
    public HeadImageEnum Headeunum;
    public GameObject SelectImageBtn;
    public GameObject BuyHeadImageBtn;
    public UnityEngine.UI.Text DiamondCost;
    public GameObject FreeHeadImg;
    /// <summary>
    /// Only the HeadImage_XYY case in UpdateUI sets this to true. Any other value leaves it false,
    /// so the image needs a stored unlock.
    /// </summary>
    bool isFreephoto = false;
    /// <summary>
    /// Holds the item id that is passed to GameSession.ConsumeItemCount. getDes and callbackSet
    /// both read it to choose the currency word for their messages.
    /// </summary>
    int priceType = 0;
    void Awake() {
        // The handler is added before UpdateUI runs, so the button responds even when UpdateUI
        // hides or shows other objects.
        EventTriggerListener.Get(SelectImageBtn).onClick += doselectPhoto;
        UpdateUI();
    }

    void OnDestory() {
    }
    
    void doselectPhoto(GameObject go) {
        if (isPhotoUnLocked()) {
            doChangePhoto();
        } else {
            noticeBuyPhoto();
        }
    }
    /// <summary>
    /// Writes the enum name into the player's HeadImage, then uploads the enum's integer value
    /// (HeadImage_MYY uploads "6"). It then refreshes the main menu portrait and, if the profile
    /// view exists, refreshes it and closes its picker.
    /// </summary>
    void doChangePhoto() {
        DKSocialPlayer.PlayerSelf.HeadImage = Headeunum.ToString();
        UploadProxy.GetInstance().DoUpdateUI(((int)Headeunum).ToString());
        MainMenuView.GetInstance().ChangePhoto();
        if (UserInfoView.instance != null) { UserInfoView.instance.ChangePhoto(); UserInfoView.instance.CloseChangePhotoStub(); }
    }
    void noticeBuyPhoto()
    {
        // The price text comes from DiamondCost, which UpdateUI fills only while the image is
        // locked. With cost 50 the dialog asks whether to spend "50" plus the currency word from
        // getDes.
        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo() { btns = "购买|返回", content = "确定花" + DiamondCost.text + getDes() + "购买此头像么？", title = "购买头像", callback = callbackSet } });
        
    }
    string getDes()
    {
        if (PriceModel.Diamond.Equals(priceType.ToString()))
        {
            return "宝石";
        }
        else 
        {
            return "星星";
        }
    }
    /// <summary>
    /// Dialog callback. A type of 0 tries the purchase. Any other value, including 1, closes the
    /// dialog without doing anything.
    /// </summary>
    void callbackSet(int type, params object[] s)
    {
        switch (type)
        {
            case 0:
                {
                    // Nothing is unlocked unless the consume call returns true. Only then is the
                    // unlock stored, the buy button hidden and the image applied, in that order.
                    if(GameSession.ConsumeItemCount(new SaveItemCount((int)priceType, cost)))
                    {
                        unLockPhoto();
                        BuyHeadImageBtn.SetActive(false);
                        doChangePhoto();
                        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo() { btns = "确定", content = "购买成功！" } });
                    }
                    else
                    {
                        // The label is chosen by comparing priceType with the literal 3000002, not
                        // through PriceModel as getDes does.
                        string s1 = priceType == 3000002?"宝石":"星星";
                        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { new MessageBoxInfo() { btns = "确定|取消", content = s1 + "不足请前往商店购买", callback = CallBackToShop } });
                    }
                    break;
                }
            case 1:
                {
                    break;
                }
        }
    }
    /// <summary>
    /// A choice of 0 opens the shop on its recharge page. Any other choice just closes the prompt.
    /// </summary>
    void CallBackToShop(int i, params object[] args)
    {
        if (i == 0)
        {
            UIPopManager.ShowWindow(WindowID.WindowID_ShopView, new object[] { ShopView.chongzhiPopId });
        }
        else
        {
            
        }
    }
    /// <summary>
    /// Free images are always treated as unlocked. Otherwise any non-zero stored value counts, and
    /// a missing key reads as 0, which means locked.
    /// </summary>
    bool isPhotoUnLocked()
    {
        if (isFreephoto)
        {
            return true;
        }
        else {
            return (EncryptedPlayerPrefs.GetInt(Headeunum.ToString())) != 0;
        }
        
    }
    void unLockPhoto()
    {
        int isunLoacked = 1;
        EncryptedPlayerPrefs.SetInt(Headeunum.ToString(),isunLoacked);
    }

    /// <summary>
    /// The price amount that UpdateUI sets. For HeadImage_CZ it is 8000 of item 3000001, and for
    /// HeadImage_XHH it is 20 of item 3000002.
    /// </summary>
    int cost = 0;
    /// <summary>
    /// Public, so it can be called again after Headeunum changes. For HeadImage_NYY it sets item
    /// 3000001 and cost 2000. If that image is still locked, it shows the buy button with "2000".
    /// </summary>
    public void UpdateUI() {
        switch (Headeunum) {
            case HeadImageEnum.HeadImage_CZ:
                priceType = 3000001;
                isFreephoto = false;
                cost = 8000;
                break;
		    case HeadImageEnum.HeadImage_HTL:
                priceType = 3000002;
                cost = 30;
                isFreephoto = false;
                break;
		    case HeadImageEnum.HeadImage_HUITAL:
                priceType = 3000002;
                cost = 30;
                isFreephoto = false;
                break;
		    case HeadImageEnum.HeadImage_MYY:
                priceType = 3000002;
                cost = 50;
                isFreephoto = false;
                break;
		    case HeadImageEnum.HeadImage_NYY:
                priceType = 3000001;
                cost = 2000;
                isFreephoto = false;
                break;
		    case HeadImageEnum.HeadImage_XHH:
                priceType = 3000002;
                cost = 20;
                isFreephoto = false;
                break;
		    case HeadImageEnum.HeadImage_XXX:
                priceType = 3000001;
                cost = 10000;
                isFreephoto = false;
                break;
		    case HeadImageEnum.HeadImage_LYY:
                priceType = 3000001;
                cost = 2000;
                isFreephoto = false;
                break;
		    case HeadImageEnum.HeadImage_FYY:
                priceType = 3000001;
                cost = 5000;
                isFreephoto = false;
                break;
            case HeadImageEnum.HeadImage_XYY:
                isFreephoto = true;
                break;
        }

        // Free images skip this block, so FreeHeadImg and the buy button keep whatever state the
        // prefab has. Paid images hide FreeHeadImg and show the price only while locked.
        if (!isFreephoto)
        {
            FreeHeadImg.SetActive(false);
            if (!isPhotoUnLocked())
            {
                BuyHeadImageBtn.SetActive(true);
                DiamondCost.text = cost.ToString();
            }
            
        }
        
    }
    public void ChangePhoto() {
    }

}
