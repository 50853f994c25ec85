/*
 * Lists basic item skills as one clone of a hidden template per HeroLoader.basicItemIconList
 * entry, rebuilt on every enable. Showing the window also shows the money view, and HideWindow
 * hides it again, which keeps UIPopManager's money-view count paired. Start wires the close and
 * description buttons.
 */
using UnityEngine;

public class UpgradeSkillsPop : UIBaseWindow {

		
	public GameObject closeBtn;
	public GameObject descBtn;
	public GameObject descWindow;
		
	public BasicItemSkillsPrefab model;
		
	public override void InitWindowOnAwake ()
	{
		base.InitWindowOnAwake ();
	}
		
	public override void InitWindowOnEnable ()
	{
		base.InitWindowOnEnable ();
		UIPopManager.ShowWindow(WindowID.WindowID_MoneyView);
		generateSkillsUI ();
	}
		
	public override void InitWindowOnStart ()
	{
		base.InitWindowOnStart ();
		EventTriggerListener.Get(closeBtn).onClick += ClosePop;
		EventTriggerListener.Get(descBtn).onClick += ShowDesc;
	}
		
	public override void HideWindow (System.Action action = null)
	{
		base.HideWindow (action);
		UIPopManager.HidWindowById(WindowID.WindowID_MoneyView);
	}
		
	private void ClosePop(GameObject sender)
	{
		DestroyWindow ();
	}
		
	private void ShowDesc(GameObject sender)
	{
		descWindow.SetActive (true);
	}
		
	private void generateSkillsUI()
	{
		model.gameObject.SetActive (false);
		// Clones left from an earlier enable are removed first; the template and any siblings
		// without BasicItemSkillsPrefab are kept. Unity's Destroy takes effect at the end of the
		// frame, so looping over the children is not disturbed.
		foreach(Transform child in model.transform.parent)
		{
			if(child != model.transform && child.GetComponent<BasicItemSkillsPrefab>() != null)
				Destroy(child.gameObject);
		}
		foreach(BasicItemIcon temp in HeroLoader.basicItemIconList)
		{
			BasicItemSkillsPrefab tempModel = Instantiate(model) as BasicItemSkillsPrefab;
			tempModel.basicItemIcon = temp;
			tempModel.transform.SetParent(model.transform.parent);
			tempModel.transform.localPosition = Vector3.zero;
			tempModel.transform.localScale = Vector3.one;
			tempModel.gameObject.SetActive(true);
		}
		
	}
}
