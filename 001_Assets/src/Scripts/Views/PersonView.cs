/*
 * Scroll view of persons. On awake it binds list 0 to the DKPerson list from the facade's
 * PersonModel. On each enable it refreshes that list and builds the title from the first show
 * argument, or uses a fixed NO title when there are none.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DKPro;

public class PersonView : BaseScrollView {

	[Space(30)]
	public Text titleText;

	public override void InitWindowOnAwake ()
	{
		base.InitWindowOnAwake ();
		List<DKPerson> _personList = 
			Facade.getInstance().GetModuleModel<PersonController,PersonModel>().GetList<DKPerson>();
		SetViewList (0, _personList);
	}

	public override void InitWindowOnEnable ()
	{
		base.InitWindowOnEnable ();
		UpdateList<DKPerson> (0);
		if (ShowArgs != null && ShowArgs.Length > 0) {
			titleText.text = "测试" + ShowArgs[0];
			for (int i = 0; i < ShowArgs.Length; i++) {
				Debug.Log ("person " + ShowArgs [i].ToString ());
			}
		} else {
			titleText.text = "测试 NO";
		}
	}

	public void OnClose(){
		// Closing asks for the main menu through a global event instead of opening it directly.
		GlobalEvent.Dispatch (GlobalEventName.ShowMainMenu);
	}
}
