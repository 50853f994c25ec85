/*
 * Binds DaoJuBagView to its show and close global events.
 */
using UnityEngine;

public class DaoJuBagViewController : BaseController {
	public DaoJuBagViewController() : base(typeof(DaoJuBagView), GlobalEventName.ShowDaoJuBag,GlobalEventName.CloseDaoJuBag){}
}
