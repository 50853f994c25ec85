/*
 * Passes GameSettingView and its show and close events to BaseController and sets a BaseModel.
 */
using UnityEngine;
using DKPro;

public class GameSettingViewController : BaseController {
	public GameSettingViewController ():base(typeof(GameSettingView),GlobalEventName.ShowGameSetting,GlobalEventName.CloseGameSetting) {
		SetModel <BaseModel>();
	} 	
}
