/*
 * Controller for the person screen: it binds PersonView to the ShowPerson and ClosePerson global
 * events and attaches a PersonModel. On show it logs any arguments and then passes them to the
 * base show logic.
 */
using DKPro;
using UnityEngine;

public class PersonController : BaseController {


	public PersonController() : base(typeof(PersonView),GlobalEventName.ShowPerson,GlobalEventName.ClosePerson){
		SetModel<PersonModel> ();
	}

	protected override void OnShow (params object[] args)
	{
		Debug.Log ("打开 person 界面 你可以在这里做一些数据 操作");
		if (args != null && args.Length > 0) {
			for (int i = 0; i < args.Length; i++) {
				Debug.Log (args [i].ToString ());
			}
		}
		base.OnShow (args);
	}

	protected override void OnClose (params object[] args)
	{
		Debug.Log ("关闭person 界面 你可以在这里做一些数据 操作");
		base.OnClose (args);
	}
}
