/*
 * A price made of an item id, an amount, and the prize source that goes along with each payment.
 * Affordability checks read counts from UseItemController, and payments go through
 * BuyManager.SavePrize. Ids 3000001 and 3000002 get star and diamond icons, labels and priority.
 */
using DKPro;
using UnityEngine.UI;
using UnityEngine;

public class PriceModel : DKObject, PriceModelRemote {
    private int price;
    public PrizeSource source;
    private PriceModel() { }
    public PriceModel(int itemid, int price) { this.id = itemid; this.price = price; }
    /// <summary>
    /// Pay and RevertPay compare against this instance by reference, so only this exact object
    /// skips the item change.
    /// </summary>
    public static PriceModel ANYBYRMB = new PriceModel(-999999, 0);
    public static PriceModel FreePay = new PriceModel(3000001, 0);
    private static PriceModel FreeDiamondPay = new PriceModel(3000002, 0);
    private static PriceModel FreeStarPay = new PriceModel(3000001, 0);
    public static string GoldCoin = "3000001";
    public static string Diamond = "3000002";
    

    bool PriceModelRemote.IsWealthUponPrice()
    {
        int wealthCount = Facade.getInstance().GetModule<UseItemController>().getUseItemCountById(id);
        if (wealthCount >= price)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The shortfall to reach the price: a price of 500 with 320 held gives 180, and enough held
    /// gives 0.
    /// </summary>
    int PriceModelRemote.GetMoreWealthNeedToPay()
    {
        PriceModelRemote pay = this;
        if (!pay.IsWealthUponPrice())
        {
            int wealthCount = Facade.getInstance().GetModule<UseItemController>().getUseItemCountById(id);
            return price - wealthCount;
        }
        return 0;
    }

    void PriceModelRemote.Pay()
    {
        if (this == ANYBYRMB) { return; }
        // Paying stores the price as a negative amount; RevertPay stores the same amount as a
        // positive one.
        BuyManager.SavePrize(id, -price, source);
    }

    void PriceModelRemote.RevertPay()
    {
        if (this == ANYBYRMB) { return; }
        BuyManager.SavePrize(id, price, source);
    }

    PriceModelPriority PriceModelRemote.GetPriority()
    {
        if (id == 3000002) { return PriceModelPriority.diamond; }
        if (id == 3000001) { return PriceModelPriority.star; }
        return PriceModelPriority.other;
    }

    string PriceModelRemote.GetPriceSpriteName()
    {
        if (id == 3000002)
        {
            return "UseItem_Icon_BS";
        }
        else if (id == 3000001)
        {
            return "UseItem_Icon_XX";
        }
        else
        {
            return null;
        }
    }
    int PriceModelRemote.GetPrice()
    {
        return price;
    }
    string PriceModelRemote.GetPriceDesc()
    {
        switch (id)
        {
            case 3000002:
                return "宝石";
            case 3000001:
                return "星星";
        }
        return null;
    }

    /// <summary>
    /// Reuses one shared instance, so every earlier result of this method sees the new price and
    /// source.
    /// </summary>
    public static PriceModel GenerateDiamondPay(int price,PrizeSource source)
    {
        FreeDiamondPay.price = price;
        FreeDiamondPay.source = source;
        return FreeDiamondPay;
    }
    /// <summary>
    /// The star version works the same way, on an instance separate from FreePay even though both
    /// use id 3000001.
    /// </summary>
    public static PriceModel GenerateStarPay(int price, PrizeSource source)
    {
        FreeStarPay.price = price;
        FreeStarPay.source = source;
        return FreeStarPay;
    }

    /// <summary>
    /// Writes the current count into the star text for 3000001 or the diamond text for 3000002;
    /// null texts and other ids are skipped.
    /// </summary>
    public void UpdateWealth(Text startext, Text diaText)
    {
        switch (id)
        {
            case 3000001:
                if (startext != null)
                {
                    startext.text = Facade.getInstance().GetModule<UseItemController>().getUseItemCountById(id).ToString();
                }
                break;
            case 3000002:
                if (diaText != null)
                {
                    diaText.text = Facade.getInstance().GetModule<UseItemController>().getUseItemCountById(id).ToString();
                }
                break;
        }
    }
}
