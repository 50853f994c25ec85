/*
 * Binds MYYBagView to its show and close global events.
 */
using UnityEngine;

public class MYYBagViewController : BaseController {
	public MYYBagViewController() : base(typeof(MYYBagView), GlobalEventName.ShowMYYBag,GlobalEventName.CloseMYYBag){}
}
