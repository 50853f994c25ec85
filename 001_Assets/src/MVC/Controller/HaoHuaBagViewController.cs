/*
 * Binds HaoHuaBagView to its show and close global events.
 */
using UnityEngine;

public class HaoHuaBagViewController : BaseController {
	public HaoHuaBagViewController() : base(typeof(HaoHuaBagView), GlobalEventName.ShowHaoHuaBag,GlobalEventName.CloseHaoHuaBag){}

}
