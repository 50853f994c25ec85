/*
 * Scene bootstrap: Awake publishes the instance and the configured channel id, and Start
 * initializes the game's static systems in a fixed order. Once the loaders, save data and session
 * are set up, saved hero and pet trial flags are reconciled with the config. UI callbacks are then
 * handed to PlayerSession, and the account manager is initialized when the save's flag is -1.
 * Other scripts read grayMaterial through GetInstance.
 */
using UnityEngine;
using DG.Tweening;

public class _setup : MonoBehaviour {
	
	private static _setup _instance;
	
	public bool ResetSaveData = false;
	public QuDaoIdEnum qudao;
	public Material grayMaterial;
	public Material frontEffectMaterial;
	
	public static _setup GetInstance()
	{
		return _instance;
	}
	
	void Awake () {
		
		_instance = this;		
		
		// NULL leaves GameSession.qudaoId at whatever it already holds.
		if(qudao != QuDaoIdEnum.NULL)
		{
			GameSession.qudaoId = (int)qudao;			
		}
	}
	
	void Start()
	{
		setup();
	}

	// Update is called once per frame
	void Update () {
				
	}

	/// <summary>
	/// Choice 0 saves the game data and quits the application; any other choice does nothing.
	/// </summary>
	void escapeCallback(int i, object[] args){
		if (i == 0){
			XmlSaveGameData.Save();
			UnityEngine.Application.Quit();
		}
	}

	
	private void setup()
	{		

		HeroLoader.setup();
		UILoader.setup();
		XmlSaveGameData.setup();
		GameSession.setup();	
		// UIPopManager.setup must run before any window is shown, and the trial checks below need
		// the save data and HeroLoader lists loaded above.
		LoginProxy.GetInstance ().NewPopRules ();
		UIPopManager.setup();
		
		//主页面进入游戏需要做的检查
		TryPlayHeroCheck();
		TryPlayPetCheck();

		lanrivio.PlayerSession.GetInstance().SetDoCountDownUI(new lanrivio.PlayerSession.CountDownUI(showResumeTime));
		lanrivio.PlayerSession.GetInstance ().SetUseItemGroupUI (new lanrivio.PlayerSession.UseItemGroupUI (showItemPowerup));
		lanrivio.PlayerSession.GetInstance ().SetPlayGameUI (new lanrivio.PlayerSession.PlayGameUI (showGameMenu));
		
		// 数据眼
		if(XmlSaveGameData.gameData.isFirstSetpupForDataEye == -1)
		{
			AccountManagerRemote accountManager = AccountManager.getInstance ();		
			accountManager.InitAccountManager ();
		}		
	}

	private static void TryPlayHeroCheck(){

		// Unlocked heroes lose the trial (-1). An undecided one (0) takes its flag from the
		// matching clothes config, 1 or -1, and stays 0 when no config matches. Other values are
		// left unchanged.
		foreach (SaveHeroInfo temp in XmlSaveGameData.gameData.saveHeroInfoList) {
			if( temp.unlock == 1 ){					
				temp.tryPlay = -1;
			}else if( temp.tryPlay == 0 ){				
				foreach(ClothesIcon clothesIcon in HeroLoader.clothesIconList)
				{
					if(clothesIcon.clothesId == temp.clothesId){
						if(clothesIcon.tryPlay == 1){							
							temp.tryPlay = 1;
						}else{							
							temp.tryPlay = -1;
						}
						break;
					}
				}
			}						
		}
	}
	
	
	private static void TryPlayPetCheck(){
		// Same reconciliation as for heroes, applied to saved pets and matched against
		// HeroLoader.petIconList by pet id.
		foreach (SavePetInfo temp in XmlSaveGameData.gameData.savePetInfoList) {
			if( temp.unlock == 1 ){				
				temp.tryPlay = -1;
			}else if( temp.tryPlay == 0 ){				
				foreach(PetIcon petIcon in HeroLoader.petIconList)
				{
					if(petIcon.petId == temp.petId){ 
						if(petIcon.tryPlay == 1){							
							temp.tryPlay = 1;
						}else{							
							temp.tryPlay = -1;
						}						
						break;
					}
				}
			}						
		}
	}
	
	/// <summary>
	/// 显示复活倒计时框
	/// </summary>
	private void showResumeTime()
	{
		GlobalEvent.Dispatch(ResumeTimeViewController.ResumeTimeViewEnum.ResumeTimeViewEnumShow);
	}
	
	/// <summary>
	/// 显示购买直升框
	/// </summary>
	private void showItemPowerup()
	{
		GlobalEvent.Dispatch(ItemPowerUpViewController.ItemPowerUpViewEnum.ItemPowerUpViewShow);
		
	}
	
	/// <summary>
	/// 显示主界面菜单
	/// </summary>
	private void showGameMenu()
	{
		UIPopManager.ShowWindow(WindowID.WindowID_GameMainMenu);
	}	
}
