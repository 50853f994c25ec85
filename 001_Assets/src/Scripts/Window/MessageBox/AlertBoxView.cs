/*
 * Message box driven by a MessageBoxInfo in the first show argument. It fills title and content
 * and shows one, two or three buttons from the btns string split on '|'. A click closes the box
 * and, if a callback is set, passes it the pressed button's index and the info's args. With no
 * callback the box closes itself after one second.
 */
using UnityEngine;
using UnityEngine.UI;


public class AlertBoxView : UIBaseWindow
{
	[Space(30)]
	public Button[] UI_Btns;
	public Text[] UI_Btns_Text;
	public Text UI_Title;
	public Text UI_Content;

	private bool isClose = false;

	public static string tip_diamandBuzu = "宝石不足请前往商店购买";
	public static string tip_starBuzu = "星星不足请前往商店购买";
	public static string tip_fragment = "碎片不足请前往宝箱界面抽取";
	
	MessageBoxInfo info;

	public override void InitWindowOnStart ()
	{
		base.InitWindowOnStart ();

		// Assigns rather than adds the handler, so repeated starts do not stack clicks.
		EventTriggerListener.Get(UI_Btns[0].gameObject).onClick = onClickBtn;
		EventTriggerListener.Get(UI_Btns[1].gameObject).onClick = onClickBtn;
		EventTriggerListener.Get(UI_Btns[2].gameObject).onClick = onClickBtn;
	}
	
	public override void InitWindowOnEnable()
	{
		base.InitWindowOnEnable();
		UpdateData();
	}


	public void OnClose()
	{
		DestroyWindow ();
		UI_Title.text = string.Empty;
		UI_Content.text = string.Empty;
	}

	private void onClickBtn(GameObject go)
	{
		// Stops a pending auto-close so the box is not closed a second time.
		CancelInvoke ("InvokeClose");
		OnClose ();

		if(info.callback != null) {
			// The index comes from the button's name with Btn removed; a button named Btn2 gives
			// 2. When button 0 is hidden, as with two labels, indices drop by one, so the two
			// buttons report 0 and 1.
			int idx = int.Parse(go.name.Replace("Btn", string.Empty));
			if(!UI_Btns[0].gameObject.activeSelf) idx--;
			info.callback(idx,info.args);
		}
	}

	public void UpdateData()
	{
		if(this.ShowArgs == null || this.ShowArgs.Length <= 0) return;
		info = (MessageBoxInfo)this.ShowArgs[0];
		UI_Title.text = info.title;
		UI_Content.text = info.content;
		string[] strArr = info.btns == null ? new string[0] : info.btns.Split ('|');

		// One label uses button 0, two use buttons 1 and 2, three use all; a null btns or any
		// other count hides all buttons.
		UI_Btns [0].gameObject.SetActive (strArr != null && (strArr.Length == 1 || strArr.Length == 3));
		UI_Btns [1].gameObject.SetActive (strArr != null && (strArr.Length == 2 || strArr.Length == 3));
		UI_Btns [2].gameObject.SetActive (strArr != null && (strArr.Length == 2 || strArr.Length == 3));

		if(strArr.Length == 1) {UI_Btns_Text[0].text = strArr[0];}
		else if(strArr.Length == 2) {UI_Btns_Text[1].text = strArr[0]; UI_Btns_Text[2].text = strArr[1];}
		else if(strArr.Length == 3) {UI_Btns_Text[0].text = strArr[0]; UI_Btns_Text[1].text = strArr[1];UI_Btns_Text[2].text = strArr[2];}

		CancelInvoke ("InvokeClose");
		// Boxes with a callback stay open until a button is clicked.
		if (info.callback == null) {
			Invoke ("InvokeClose", 1f);
		}

	}

	private void InvokeClose()
	{
		OnClose();
	}
}
