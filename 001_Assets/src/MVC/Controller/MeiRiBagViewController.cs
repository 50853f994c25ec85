/*
 * Binds MeiRiBagView to its show and close global events.
 */
using UnityEngine;

public class MeiRiBagViewController : BaseController {
	public MeiRiBagViewController() : base(typeof(MeiRiBagView), GlobalEventName.ShowMeiRiBag,GlobalEventName.CloseMeiRiBag){}

}
