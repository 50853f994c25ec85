/*
 * Drives the settings window: it toggles music and sound effects, which are kept in PlayerPrefs,
 * switches between three graphics levels behind a restart prompt, and redeems gift codes with the
 * server. Each time the window is enabled, the first ShowArgs string picks which panel or input
 * mode appears, and OnDisable puts the window back to the settings panel in gift-code mode.
 * Redemption runs doGiftCode, UploadProxy, getResponse, then giftCodeSuccess or giftCodeFailure;
 * the success path sorts each reward id with getCodeType, builds the message through giftDesc and
 * grants items, pets and clothes separately. CloseAndShowNext stores an event that DiyYourShownext
 * dispatches later.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using SocialPlayer = DKSocialPlayer;
using System.Collections.Generic;
using DKPro;
using LitJson;
using System.Text;
/*
 * 
 * 音效控制
 * 音乐控制
 * 
 * */
public class GameSettingView : UIBaseWindow,GameSettingViewRemote {



	/// <summary>
	/// Created on first use, so the stored music value is read from PlayerPrefs once; after that
	/// the value lives in this instance, and a PlayerPrefs write from elsewhere is not seen here.
	/// </summary>
	private MusicState StateOfMusic{
		get{
			if(musicState == null){
				musicState = MusicState.InitSessionState();
			}
			return musicState;
		}
	}
	private EffectState StateOfEffect{
		get{
			if(effectState == null){
				effectState = EffectState.InitSessionState();
			}
			return effectState;
		}
	}
	public GameObject closeBtn;
	[Space(30f)]
	public GameObject MusicBtn;
	public GameObject MusicOffFlag;
	public GameObject EffectBtn;
	public GameObject EffectOffFlag;

	public GameObject lowPhoneBtn_di;
	public GameObject lowPhoneOffLag_di;
	public GameObject lowPhoneBtn_zhong;
	public GameObject lowPhoneOffLag_zhong;
	public GameObject lowPhoneBtn_gao;
	public GameObject lowPhoneOffLag_gao;

	public GameObject SettingBtn;
	public GameObject HelpBtn;
	
	public Text Tittles;
	public Text VisialbeID;

	public GameObject SettingStub;
	public GameObject HelpStub;
	/// <summary>
	/// Pairs with the two-character codes below: openSetting has its '1' first, matching
	/// SettingStub, and openHelp has it second, matching HelpStub.
	/// </summary>
	private GameObject[] stubs;

	public GameObject androidText;

	public GameObject RestorePurchasesButton;


	public const string SHOW_IOS_HELP = "help";
	public const string SHOW_IOS_GIFT_CODE = "giftcode";
	public const string SHOW_EGAME_ABOUT = "egameabout";
	public const string INPUT_USER_TELE = "usertele";
	private enum InputworkType{//目前就两种情况 一种是输入兑换码 一种输入手机号
		ForGiftCode,
		ForTele,
	}
	/// <summary>
	/// Decides what the confirm button does; OnDisable always resets it to ForGiftCode, so
	/// phone-number mode lasts for one showing only.
	/// </summary>
	private InputworkType isInputForTele;

	public GameObject iosTextNode;
	public Text versionText;
	[SerializeField]
	private InputField inputGiftCodeF;
	[SerializeField]
	private GameObject confirmGiftCodeBtn;
	public Text giftCodeBtnLable; 
	public GameObject codeText;
	public Text codelabel;

	public GameObject EgameAboutText;

	public GameObject normalHelpText;
	
	private MusicState musicState;
	private EffectState effectState;
	private string openSetting = "10";
	private string openHelp = "01";

	/// <summary>
	/// Event fired by DiyYourShownext; reset to ShowMainMenu after every dispatch.
	/// </summary>
	private System.Enum next2Show = GlobalEventName.ShowMainMenu;
	private object[] objP;
	/// <summary>
	/// Reads the same key that EffectState writes, where 0 means on; a missing key also counts as
	/// on because GetInt returns 0 by default. GetMusicState works the same way with HMusicState.
	/// </summary>
	public static bool GetEffectState(){
		return PlayerPrefs.GetInt("HEffectState") == 0;
	}
	public static bool GetMusicState(){
		return PlayerPrefs.GetInt ("HMusicState") == 0;
	}
	public override void InitWindowOnAwake(){
		base.InitWindowOnAwake ();
		// Built here so every OpenStub call in this class, including those in InitWindowOnEnable
		// and OnDisable, works on the same two panels.
		stubs = new GameObject[]{SettingStub,HelpStub};
	}
	public override void InitWindowOnEnable () {
		base.InitWindowOnEnable ();
		fromAndroidText.text = GameSession.setting_helpinfo;
		UpdateEffectUI ();
		UpdateMusicUI ();

		ShowLowPhoneFlag ();
		
		// ShowArgs is consumed and cleared, so the next enable without arguments falls back to the
		// settings panel. The first element must be a string or the cast throws. An unrecognised
		// value leaves the panels as OnDisable left them.
		if(ShowArgs != null)
		{
			string op = (string)ShowArgs[0];
			ShowArgs = null; 
			if(op.Equals(SHOW_IOS_HELP))
			{
				StubUtil.OpenStub(stubs,openHelp);
			}
			else if(op.Equals(SHOW_IOS_GIFT_CODE))
			{
				// Reveals the gift-code input; this branch leaves the title unchanged.
				inputGiftCodeF.gameObject.SetActive(true);
				confirmGiftCodeBtn.SetActive(true);
				codeText.SetActive(true);
			}
			else if(op.Equals(SHOW_EGAME_ABOUT))
			{
				StubUtil.SetTittle(Tittles,"关于");
				StubUtil.OpenStub(stubs,openHelp);
				normalHelpText.SetActive(false);
				EgameAboutText.SetActive(true);
			}
			else if(op.Equals(INPUT_USER_TELE))
			{
				// Switches the shared input field and button to phone-number mode; doGiftCode
				// reads isInputForTele to choose what the button does.
				isInputForTele = InputworkType.ForTele;
				codelabel.text = "手机号";
				inputGiftCodeF.placeholder.GetComponent<Text>().text = "输入手机号码";
				giftCodeBtnLable.text = "提交";
			}
		}
		else
		{
			StubUtil.SetTittle(Tittles,"设置");
			StubUtil.OpenStub(stubs,openSetting);
		}


	}
	public override void InitWindowOnStart () {
		base.InitWindowOnStart ();

	
		// Wires each button to its handler; the three graphics buttons end up passing 3, 2 and 1
		// to TurnLowPhone.
		EventTriggerListener.Get (MusicBtn).onClick += this.doMusic;
		EventTriggerListener.Get (EffectBtn).onClick += this.doEffect;
		EventTriggerListener.Get (SettingBtn).onClick += doSetting;
		EventTriggerListener.Get (HelpBtn).onClick += doHelp;
		EventTriggerListener.Get(confirmGiftCodeBtn).onClick += doGiftCode;

		EventTriggerListener.Get (lowPhoneBtn_di).onClick += doLowPhone_di;
		EventTriggerListener.Get (lowPhoneBtn_zhong).onClick += doLowPhone_zhong;
		EventTriggerListener.Get (lowPhoneBtn_gao).onClick += doLowPhone_gao;
		EventTriggerListener.Get (closeBtn).onClick += ClosePop;



		VisialbeID.text = SocialPlayer.PlayerSelf.GetUserVisiableID ();
			RestorePurchasesButton.SetActive(false);
	}
	private void ClosePop(GameObject sender){
		DestroyWindow (null);
	}
	/// <summary>
	/// Restores the default panel, clears the entered code and puts every label back to gift-code
	/// mode, so the next showing starts the same way whichever branch the last one took.
	/// </summary>
	private void OnDisable()
	{
		StubUtil.OpenStub (stubs, openSetting);
		inputGiftCodeF.text = string.Empty;
		EgameAboutText.SetActive (false);
		normalHelpText.SetActive (true);

		isInputForTele = InputworkType.ForGiftCode;
		inputGiftCodeF.placeholder.GetComponent<Text>().text = "输入兑换码";
		codelabel.text = "兑换码";
		giftCodeBtnLable.text = "兑换";
	
	}

	/// <summary>
	/// Fires the stored event, with the stored arguments if there are any, then resets both so a
	/// later call defaults to the main menu.
	/// </summary>
	public void DiyYourShownext()
	{
		if(objP == null)
			GlobalEvent.Dispatch (next2Show);
		else
		{
			GlobalEvent.Dispatch(next2Show,objP);
			objP = null;
		}
		this.next2Show = GlobalEventName.ShowMainMenu;
	}

	/// <summary>
	/// Only records the next event; nothing is dispatched until DiyYourShownext runs. Called with
	/// no extra arguments, p is an empty array rather than null, so DiyYourShownext takes the
	/// branch that passes arguments and sends that empty array.
	/// </summary>
	public void CloseAndShowNext(System.Enum e,params object[] p)
	{
		this.next2Show = e;
		objP = p;
	}

	 void doHelp (GameObject go)
	{
		StubUtil.OpenStub (stubs,openHelp);
		StubUtil.SetTittle (Tittles,"帮助");
	}
	void doSetting(GameObject go)
	{
		StubUtil.OpenStub (stubs,openSetting);
		StubUtil.SetTittle (Tittles,"设置");
	}
	
	
	void doBack2Main(GameObject go){
		CloseAndShowNext (GlobalEventName.ShowMainMenu);
	}
	void doEffect (GameObject go)
	{
		StateOfEffect.ChangeState2Opposite ();

		UpdateEffectUI ();
	}

	/// <summary>
	/// Graphics level before the latest button press, kept so that cancelling the restart prompt
	/// can put it back.
	/// </summary>
	private int beforeLowPhoneValue;

	void doLowPhone_di (GameObject go)
	{
		// Level values map as 3 to the di button, 2 to zhong and 1 to gao, the same mapping
		// ShowLowPhoneFlag uses.
		beforeLowPhoneValue = lanrivio.PlayerSession.GetInstance().GetLowPhoneStatu();
		bool need_expire = true;//这次和上次都是低档 就不需要

		// Pressing the level that is already set applies it again but skips the restart prompt.
		if(lanrivio.PlayerSession.GetInstance().GetLowPhoneStatu() == 3){
			need_expire = false;
		}
		//turn 
		lanrivio.PlayerSession.GetInstance().TurnLowPhone(3);

		//update
		lowPhoneOffLag_di.SetActive(true);
		lowPhoneOffLag_zhong.SetActive(false);
		lowPhoneOffLag_gao.SetActive(false);

		//expire
		if(need_expire)
		{
			SwitchLevel();
		}

	}
	void doLowPhone_zhong (GameObject go)
	{
		beforeLowPhoneValue = lanrivio.PlayerSession.GetInstance().GetLowPhoneStatu();

		bool need_expire = true;//这次和上次都是中档 就不需要
		
		if(lanrivio.PlayerSession.GetInstance().GetLowPhoneStatu() == 2){
			need_expire = false;
		}
		//turn 
		lanrivio.PlayerSession.GetInstance().TurnLowPhone(2);
		
		//update
		lowPhoneOffLag_di.SetActive(false);
		lowPhoneOffLag_zhong.SetActive(true);
		lowPhoneOffLag_gao.SetActive(false);
		
		//expire
		if(need_expire)
		{
			SwitchLevel();
		}

	}
	void doLowPhone_gao (GameObject go)
	{
		beforeLowPhoneValue = lanrivio.PlayerSession.GetInstance().GetLowPhoneStatu();
		bool need_expire = true;//这次和上次都是高档 就不需要
		
		if(lanrivio.PlayerSession.GetInstance().GetLowPhoneStatu() == 1){
			need_expire = false;
		}
		//turn 
		lanrivio.PlayerSession.GetInstance().TurnLowPhone(1);
		
		//update
		lowPhoneOffLag_di.SetActive(false);
		lowPhoneOffLag_zhong.SetActive(false);
		lowPhoneOffLag_gao.SetActive(true);
		
		//expire
		if(need_expire)
		{
			SwitchLevel();
		}
	}

	private void SwitchLevel()
	{
		// Button index 0 confirms and reloads the scene; index 1 cancels and restores
		// beforeLowPhoneValue. The new level is already applied and its flag shown before this
		// prompt opens.
		MessageBoxInfo box = new MessageBoxInfo
		{
			title = "提示",
			content = "是否重启切换",
			btns = "确定|取消",
			callback = delegate(int type, object[] args) {
				if (type == 0) {
					lowPhoneCallBack();
				}else if (type == 1) {
					lowPhoneCallBackCancel();
				}
			}
		};

		UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, box);
	}
	/// <summary>
	/// A value other than 1, 2 or 3 leaves all three flags as they were.
	/// </summary>
	private void ShowLowPhoneFlag()
	{
		if(lanrivio.PlayerSession.GetInstance().GetLowPhoneStatu() == 1)
		{
			lowPhoneOffLag_di.SetActive(false);
			lowPhoneOffLag_zhong.SetActive(false);
			lowPhoneOffLag_gao.SetActive(true);
		}
		else if(lanrivio.PlayerSession.GetInstance().GetLowPhoneStatu() == 2)
		{
			lowPhoneOffLag_di.SetActive(false);
			lowPhoneOffLag_zhong.SetActive(true);
			lowPhoneOffLag_gao.SetActive(false);
		}
		else if(lanrivio.PlayerSession.GetInstance().GetLowPhoneStatu() == 3)
		{
			lowPhoneOffLag_di.SetActive(true);
			lowPhoneOffLag_zhong.SetActive(false);
			lowPhoneOffLag_gao.SetActive(false);
		}
	}
	private void lowPhoneCallBack()
	{
		// Confirming reloads PlayScene with the level TurnLowPhone has already set.
		Application.LoadLevel("PlayScene");
	}
	private void lowPhoneCallBackCancel()
	{
	// Puts the previous level back and redraws the flags to match it.
	lanrivio.PlayerSession.GetInstance().TurnLowPhone(beforeLowPhoneValue);
		ShowLowPhoneFlag();
	}
	void doMusic (GameObject go)
	{
		StateOfMusic.ChangeState2Opposite ();
		UpdateMusicUI ();
	}
	void doGiftCode(GameObject go)
	{
		if(isInputForTele == InputworkType.ForTele)
		{
		}
		else if(InputworkType.ForGiftCode == isInputForTele)
		{
			// An empty code sends no request. Otherwise UploadProxy receives getResponse for the
			// reply and giftCodeFailure for errors.
			string code = inputGiftCodeF.text;
			if(string.IsNullOrEmpty(code)){
				return;
			}
			UploadProxy.GetInstance().DoConfirmInputGiftCode(code,getResponse,giftCodeFailure);
		}
	}
	private void getResponse(WWW www)
	{
		try {
			// The reply is DES-decrypted with the device id as key, then parsed as JSON: "f" holds
			// a string for bool.Parse, and "b" holds either the reward string or a failure code.
			// Any exception along the way, in decryption, parsing, a missing key or bool.Parse,
			// ends in giftCodeFailure.
			string response = EncryptUtil.DecrptDES(www.text,NetConstants.GetDeviceID());
			UnityEngine.Debug.Log(response);
			string flag = (string)JsonMapper.ToObject(response)["f"];
			if(bool.Parse(flag))
			{
				string successCode = (string)JsonMapper.ToObject(response)["b"];
				giftCodeSuccess(successCode);
			}
			else
			{
				// failureCode is assigned only here; failureCodeDesc turns it into the popup text.
				failureCode = (string)JsonMapper.ToObject(response)["b"];
				giftCodeFailure();
			}
		} catch (Exception ) {

			giftCodeFailure();
		}
	}

	private void giftCodeSuccess(string successCode)
	{
		// Order matters: commas become semicolons first, then colons become commas, so
		// "1001:2,2000101:1" becomes "1001,2;2000101,1" before ModelStub is asked for key/value
		// pairs. Swapping the two calls would turn every separator into ';'.
		successCode = successCode.Replace(',',';');
		successCode = successCode.Replace(':',',');
		//修正鬼畜服务器 下发数据
		ModelStub giftCodes = new ModelStub(successCode);
		Dictionary<string,string> temp;
		StringBuilder sb = new StringBuilder();
		List<DKKeyValue<int,int>> itemlist = new List<DKKeyValue<int, int>>();
		List<int> clothlist = new List<int>();
		List<int> petlist = new List<int>();
		// An exception in this loop, such as a non-numeric key reaching int.Parse, stops it early;
		// entries collected before that point are still granted below.
		try {
			giftCodes.GetModelStubContent(out temp, ModelStub.ModelStubOptionEnum.OutOption_KVP);

			foreach(KeyValuePair<string,string> kvp in temp){
				// Every entry appends a comma, even when its description is empty, so the message
				// ends with a comma.
				sb.Append(giftDesc(kvp.Key,kvp.Value));
				sb.Append(",");

				switch (getCodeType(kvp.Key))
				{
					case giftCodeFromServer.item:
					DKKeyValue<int,int> temp_saveItemCount = new DKKeyValue<int, int>();
						// Items keep their count; pets and clothes below keep only the id, and
						// their value plays no part in granting.
						temp_saveItemCount.key = int.Parse(kvp.Key);
						temp_saveItemCount.value = int.Parse(kvp.Value);
						itemlist.Add(temp_saveItemCount);
						break;
				case giftCodeFromServer.pet:
					petlist.Add(int.Parse(kvp.Key));
						break;
				case giftCodeFromServer.cloth:
					clothlist.Add(int.Parse(kvp.Key));
						break;

				}
			}
		}
		catch {
			UnityEngine.Debug.LogError("兑换码描述异常");
		}

		try {
			// Each reward category has its own try block, so an error while granting items does
			// not stop pets or clothes from unlocking.
			if(itemlist.Count > 0){
				SaveItemCount[] sic = new SaveItemCount[itemlist.Count];
				int count = 0;
				foreach(DKKeyValue<int,int> kk in itemlist){
					sic[count ++] = new SaveItemCount(kk.key,kk.value);
					UnityEngine.Debug.Log(""+kk.key +"//"+ kk.value);
				}

				GameSession.ProductItemCount(sic);
			}
		}
		catch  {
			UnityEngine.Debug.LogError("物品兑换码保存奖励异常");
		}
		try {
			for(int i =0;i < petlist.Count;i ++){
				Facade.getInstance().GetModule<PetController>().UnlockPetById(petlist[i]);
			}
		}
		catch  {
			UnityEngine.Debug.LogError("宠物兑换异常");
		}
		try {
			for(int i =0;i < clothlist.Count;i ++){
				Facade.getInstance().GetModule<ClothesController>().UnlockClothesById(clothlist[i]);	
			}
		}
		catch  {
			UnityEngine.Debug.LogError("角色兑换异常");
		}

		// The success popup is shown even when a grant step logged an error.
		MessageBoxInfo box = new MessageBoxInfo
		{
			btns = "确定",
			content = "恭喜你获得了" + sb.ToString(),
			title = "兑换成功",
		};
		
		UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, box);

	}

	/// <summary>
	/// Returns cloth for the listed clothes ids, pet for the listed pet ids, item for any other
	/// integer, and errorcode when id does not parse as an integer.
	/// </summary>
	private giftCodeFromServer getCodeType(string id)
	{
		try {
			int princess_id = int.Parse(id);
			switch (princess_id)
			{
			   
			case 2000101:case 2000102:case 2000103:
			case 2000301:case 2000302:case 2000303:
			case 2000401:case 2000402:case 2000403:
			case 2000501:case 2000502:case 2000503:
			case 2000701:case 2000702:
			case 2000201:
			case 2000601:
			case 2000801:
			case 2000901:
				return giftCodeFromServer.cloth;
			case 700002:case 700003:case 700004:
			case 700005:case 7000001:
				return giftCodeFromServer.pet;
			default:
				return giftCodeFromServer.item;
			}
			
		} catch (Exception ) {
			return giftCodeFromServer.errorcode;
		}
	}

	private enum giftCodeFromServer//服务器上的兑换码有三种  1角色 2宠物 3 道具
	{
		errorcode,
		item,
		cloth,
		pet,


	}

	private string giftDesc(string itemid,string count)
	{
		string desc = string.Empty;
		// int.Parse runs before getCodeType, so a non-numeric id throws out of this method instead
		// of reaching the errorcode case; giftCodeSuccess catches it.
		int id = int.Parse(itemid);
		giftCodeFromServer type = getCodeType(itemid);

		switch (type)
		{
		case giftCodeFromServer.cloth:
			desc = clothesDesc(id,count);
			break;
		case giftCodeFromServer.pet:
			desc = petsDesc(id,count);
			break;
		case giftCodeFromServer.item:
			desc = useitemDesc(id,count);
			break;
		default:
			break;
		}
		return desc;
	}

	/// <summary>
	/// Returns the item name, a space, the count and "个", or an empty string when no item has that
	/// id; clothesDesc and petsDesc do the same using showName.
	/// </summary>
	private string useitemDesc(int itemid,string count)
	{
		DKUseItem item = Facade.getInstance().GetModule<UseItemController>().getUseItemById(itemid);
		if(null == item)
			return string.Empty;
		StringBuilder item_sb = new StringBuilder();
		item_sb.Append(item.name);
		item_sb.Append(" ");
		item_sb.Append(count);
		item_sb.Append("个");
		return item_sb.ToString();
	}

	private string clothesDesc(int clothid,string count)
	{
		DKClothes cloth = Facade.getInstance().GetModule<ClothesController>().getModelById(clothid);
		if(null == cloth)
			return string.Empty;
		StringBuilder cloth_sb = new StringBuilder();
		cloth_sb.Append(cloth.showName);
		cloth_sb.Append(" ");
		cloth_sb.Append(count);
		cloth_sb.Append("个");
		return cloth_sb.ToString();
	}
	private string petsDesc(int petid,string count)
	{
		DKPet pet = Facade.getInstance().GetModule<PetController>().getModelById(petid);
		if(null == pet)
			return string.Empty;
		StringBuilder pet_sb = new StringBuilder();
		pet_sb.Append(pet.showName);
		pet_sb.Append(" ");
		pet_sb.Append(count);
		pet_sb.Append("个");
		return pet_sb.ToString();
	}
	private void giftCodeFailure()
	{
		MessageBoxInfo box = new MessageBoxInfo
		{
			content = "兑换失败：" + failureCodeDesc(),
			title = "兑换失败",
		};
		
		UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, box);
	}
	private string failureCode = string.Empty;
	/// <summary>
	/// An empty code and any unlisted code both give the same generic message; each of the four
	/// known codes has its own text.
	/// </summary>
	private string failureCodeDesc()
	{
		if(string.IsNullOrEmpty(failureCode)){
			return "非法兑换码";
		}
		if(failureCode.Equals("2001")){
			return "手机平台不对";
		}
		if(failureCode.Equals("3001")){
			return "兑换码已经失效";
		}
		if(failureCode.Equals("4001")){
			return "兑换码已经使用";
		}
		if(failureCode.Equals("5001")){
			return "已经领取过了";
		}
		return "非法兑换码";
	}

	public void UpdateViewUI ()
	{
		UpdateMusicUI ();
		UpdateEffectUI ();
	}
	/// <summary>
	/// Only shows or hides the off flag; the audio itself is switched inside MusicState.
	/// </summary>
	public void UpdateMusicUI(){
		if(StateOfMusic.IsMusicOff ()){
			MusicOffFlag.SetActive (true);
		}else{
			MusicOffFlag.SetActive (false);
		}
	}
	public void UpdateEffectUI(){
		if(StateOfEffect.IsEffectOff ()){
			EffectOffFlag.SetActive (true);
		}else{
			EffectOffFlag.SetActive (false);
		}
	}

	public Text version;
	public Text fromAndroidText;
	/// <summary>
	/// Holds the music on/off value, 0 for on and 1 for off, stored under HMusicState. The
	/// constructor reads it with on as the default, and each toggle calls AudioController and
	/// writes the new value straight back.
	/// </summary>
	private class MusicState{
		private string key= "HMusicState";
		
		private int IS_ON = 0;
		private int IS_OFF = 1;
		
		private int musicOn;
		private int musicOff;
		private int nowState;
		
		public static MusicState InitSessionState ()
		{
			MusicState m = new MusicState ();
			return m;
		}

		private MusicState(){
			musicOff = IS_OFF;
			musicOn = IS_ON;
			nowState = PlayerPrefs.GetInt (key, musicOn);
		}
		public void ChangeState2Opposite ()
		{
			if(nowState == musicOn)
			{
				lanrivio.AudioController.Instance.DisableMusic();
				nowState = musicOff;
			}
			else
			{
				lanrivio.AudioController.Instance.EnableMusic();
				nowState = musicOn;
			}
			PlayerPrefs.SetInt (key, nowState);
		}
		public bool IsMusicOff ()
		{
			return nowState == musicOff;
		}
	}
	/// <summary>
	/// Same pattern as MusicState, for sound effects under HEffectState.
	/// </summary>
	private class EffectState{
		private string key = "HEffectState";
		
		private int IS_ON = 0;
		private int IS_OFF = 1;
		
		private int effectOn;
		private int effectOff;
		private int nowState;
		
		public static EffectState InitSessionState ()
		{
			EffectState m = new EffectState ();
			return m;
		}
		private EffectState(){
			effectOff = IS_OFF;
			effectOn = IS_ON;
			nowState = PlayerPrefs.GetInt (key, effectOn);
		}
		public void  ChangeState2Opposite ()
		{
			if(nowState == effectOn)
			{
				lanrivio.AudioController.Instance.DisableEffect();
				nowState = effectOff;
			}
			else
			{
				lanrivio.AudioController.Instance.EnableEffect();
				nowState = effectOn;
			}
			PlayerPrefs.SetInt (key, nowState);
		}
		
		public bool IsEffectOff ()
		{
			return nowState == effectOff;
		}
	}

}
