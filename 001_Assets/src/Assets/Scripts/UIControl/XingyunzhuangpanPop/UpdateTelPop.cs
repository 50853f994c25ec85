/*
 * Phone-number entry for prize redemption. It prefills the saved number, checks the typed text
 * against a mobile-number pattern and against the saved number, then uploads it through
 * UploadProxy. Only a successful upload saves it to GameSession.TelNumber, and every outcome is
 * reported with an alert popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class UpdateTelPop : UIBaseWindow {
		


	public InputField inputField;
	public Text inputText;
	public GameObject closeButton;
	public GameObject sureButton;
		
	public override void InitWindowOnStart ()
	{
		base.InitWindowOnStart ();
				
		if(GameSession.TelNumber != string.Empty && GameSession.TelNumber != null){
			inputField.text = GameSession.TelNumber;
		}
		EventTriggerListener.Get(closeButton).onClick += CloseButtonHandler;
		EventTriggerListener.Get(sureButton).onClick += SureButtonHandler;
	}
		
	void CloseButtonHandler(GameObject go)
	{
		DestroyWindow ();
	}
		
	void SureButtonHandler(GameObject go)
	{
		// Reads the displayed text, trimmed at both ends, before any upload.
		if(null == inputText || null == inputText.text ||  !IsHandset(inputText.text.Trim()) ){
			UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo(){ btns = "确定", content = "格式错误，请重新输入"});
			return;
		}
		
		if(inputText.text.Trim().Equals(GameSession.TelNumber)){			
			UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo(){ btns = "确定", content = "该号已保存，请勿重复提交"});
			return;
		}
		
		UploadProxy.GetInstance().DoUpdateTelephone(inputText.text.Trim(), updateSuccessed, updateFail);	
	}
	
	void updateSuccessed(WWW www)
	{
		GameSession.TelNumber = inputText.text.Trim();
		UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo(){ btns = "确定", content = "上传成功"});
	}
		
	void updateFail()
	{
		UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo(){ btns = "确定", content = "上传失败，请检查网络"});
	}
	
	public bool IsHandset(string str_handset)
	{
        
		// Accepts exactly 11 digits where the first is 1 and the second is 3 to 8; inner spaces, a
		// plus sign or a country code fail.
		System.Text.RegularExpressions.Regex rex = 
			new System.Text.RegularExpressions.Regex("^[1][3-8]\\d{9}$");
		return rex.IsMatch(str_handset);
	}
}
