/*
 * Price contract: checks wealth against the price, pays or reverts the payment, reports the extra
 * wealth needed, the priority, the sprite name, the price and its text, and refreshes two Text
 * fields.
 */
using UnityEngine.UI;

interface PriceModelRemote {
    bool IsWealthUponPrice();
    PriceModelPriority GetPriority();

    void Pay();
    void RevertPay();
    int GetMoreWealthNeedToPay();

    string GetPriceSpriteName();
    int GetPrice();
    string GetPriceDesc();
    void UpdateWealth(Text startext, Text diaText);
}
