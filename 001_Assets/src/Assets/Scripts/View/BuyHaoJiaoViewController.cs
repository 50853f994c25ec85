/*
 * Binds BuyHaoJiaoView to the global events that show and close it.
 */
using UnityEngine;

public class BuyHaoJiaoViewController : BaseController {

    public BuyHaoJiaoViewController() : base(typeof(BuyHaoJiaoView),
        GlobalEventName.ShowBuyHaoJiao_G, GlobalEventName.CloseBuyHaoJiao_G)
    {
    }

}
