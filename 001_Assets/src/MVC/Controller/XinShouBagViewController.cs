/*
 * Binds XinShouBagView to its show and close global events.
 */
using UnityEngine;

public class XinShouBagViewController : BaseController {
	public XinShouBagViewController() : base(typeof(XinShouBagView), GlobalEventName.ShowXinShouBag,GlobalEventName.CloseXinShouBag){}
}
