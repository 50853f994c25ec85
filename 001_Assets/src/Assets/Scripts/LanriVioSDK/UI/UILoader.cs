/*
 * Static table mapping each WindowID to the path of its UI asset plus two per-window settings: a
 * minimum player level and an openBagPop flag. setup fills uiIconList by appending rows. The
 * lookup methods scan the list in order and take the first row whose id matches, falling back to 0
 * or an empty string for ids with no row. IsAllowShowPop combines the level lookup with the
 * player's current level from GameSession.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One table row; fields not set in setup keep their defaults of 0 and null, which is why most rows
/// have no level lock and no openBagPop flag.
/// </summary>
public class UIIcon
{
	public WindowID windowId;
	/// <summary>
	/// Path string handed back by GetURL for this window.
	/// </summary>
	public string url;
	/// <summary>
	/// Minimum player level checked by IsAllowShowPop; 0 lets every level of zero or above through.
	/// </summary>
	public int lockLevel;
	/// <summary>
	/// Returned by GetUIPopOpenBagByWindowId; setup sets it to 1 on seven rows and leaves it 0 on
	/// the rest.
	/// </summary>
	public int openBagPop;
}
public static class UILoader
{
	/// <summary>
	/// Filled only by setup; until setup runs, every lookup misses and returns its fallback.
	/// </summary>
	public static List<UIIcon> uiIconList = new List<UIIcon>();
	public static string uiRoot = "UI_Main";
	/// <summary>
	/// Appends without clearing, so a second call duplicates every row; lookups still return the
	/// first copy, so their results stay the same.
	/// </summary>
	public static void setup(){
		//1
		uiIconList.Add (new UIIcon ());
		// Each row is appended first and then filled through index Count-1, the row just added.
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_MainMenuView;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/MainMenu/MainMenuView";
		//2
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_QuanGuoZuiQiang;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/MainMenu/QuanGuoZuiQiang";
		//3
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_MoneyView;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Useitem/MoneyView";
		//4
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_RankView;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Rank/RankView";
		//5
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_ShopView;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Shop/ShopView";
		//6
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_SettingPop;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/GameSetting/GameSetting";
		// The settings, sign-in, hero info, item upgrade, luck draw, settlement and activity rows
		// are the only ones with openBagPop set to 1.
		uiIconList[uiIconList.Count-1].openBagPop = 1;
		//7_1
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_HeroSelect;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/HeroAndClothes/HeroSelectPop";
		//7_2
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_UnlockShowView;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/HeroAndClothes/UnlockShowView";
		//7_3
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_Bag_MYY;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Bag/new_MYYBagView";
		//7_4
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_Bag_XINSHOU;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Bag/new_XinShouBagView";
		//7_5
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_Bag_MEIRI;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Bag/new_MeiRiBagView";
		//7_6
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_Bag_DAOJU;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Bag/new_DaoJuBagView";
		//7_7
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_Bag_CHONGZHI;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Bag/new_ChongZhiBagView";
		//7
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_BeiBaoViewPop;
		// This bag row's asset sits under the Shop folder, while the other bag rows use the Bag
		// folder.
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Shop/BagView";

		//8
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_SignInPop;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/SignIn/SignInPop";
		uiIconList[uiIconList.Count-1].openBagPop = 1;
		//9
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_HeroInfoPop;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Task/PlayerInfoPop";
		uiIconList[uiIconList.Count-1].openBagPop = 1;
		//10
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_AlertBoxViewPop;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/AlertBox/AlertBoxViewPop";
		//11
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_ItemUpgradePop;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Lab/ItemUpgradePop";
		uiIconList[uiIconList.Count-1].openBagPop = 1;
		//12
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_LuckDrawBoxPop;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Lab/LuckDrawBoxPop";
		uiIconList [uiIconList.Count - 1].openBagPop = 1;
		// The only row with a level lock: IsAllowShowPop returns false for this window below
		// player level 3.
		uiIconList[uiIconList.Count-1].lockLevel = 3;
		//12_2
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_UpdateNickNameView;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/PlayerInfo/UpdateNickNameView";
		//13
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_ChangePhotoPop;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/PlayerInfo/ChangePhotoPop";
		//14
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_OpenBoxPop;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Lab/BaoxiangView_S";
		//15
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_GameMainMenu;
		// The rows from here through the settlement pop use paths under UIGame; all other rows use
		// UIMainMenu.
		uiIconList[uiIconList.Count-1].url = "UIGame/Menu/GameMain_S";
		//16
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_PausePop;
		uiIconList[uiIconList.Count-1].url = "UIGame/Pause/PausePop";
		//16_2
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_CountDownPop;
		uiIconList[uiIconList.Count-1].url = "UIGame/Pause/CountDownPop";
		//17
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_ItemPowerUpView;
		uiIconList[uiIconList.Count-1].url = "UIGame/ItemPowerUP/ItemPowerUp";
		//18
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_RelivePop;
		uiIconList[uiIconList.Count-1].url = "UIGame/Reborn/RelivePop";
		//19
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_SettlementPop;
		uiIconList[uiIconList.Count-1].url = "UIGame/Reborn/SettlementPop";
		uiIconList[uiIconList.Count-1].openBagPop = 1;
		//20
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_TipsPop;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/AlertBox/TipsViewPop";
		//21
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_UpgradeLevelPop;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Task/UpgradeLevelPop";
		//21
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_SkillTipsPop;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/AlertBox/SkillTipsPop";

		//22
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_StartGameTaskTipsPop;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Task/StartGameTaskTipsPop";

		//23
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_xingyunzhuanpan;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Bag/xingyunzhuanpan";

		//23
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_UpdateTel;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Bag/UpdateTel";
		//24
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_ActivityView;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/Activity/ActivityView";
		uiIconList [uiIconList.Count - 1].openBagPop = 1;
		//35
		uiIconList.Add(new UIIcon());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_NewPopModel;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/NewPop/NewPopModel";
		//36
		uiIconList.Add(new UIIcon());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_NewPopEventSingle;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/NewPop/NewPopEventSingle";
		//37
		uiIconList.Add(new UIIcon());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_FullLevelPop;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/NewPop/FullLevelPop";
		//38
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_PKSelectView;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/PK/PKSelectView";
		//39
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_PKWaitView;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/PK/PKWaitView";
		//40
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_PKRankView;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/PK/PKRankView";
		//41
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_PKResultView;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/PK/PKResultView";
		//42
		uiIconList.Add (new UIIcon ());
		uiIconList[uiIconList.Count-1].windowId = WindowID.WindowID_ChristmasBag;
		uiIconList[uiIconList.Count-1].url = "UIMainMenu/NewPop/ChristmasBag";
	}

	public static bool IsAllowShowPop(WindowID id){
		// The level is read from GameSession at call time, so the answer for a locked window
		// changes once the player levels up.
		int level = GameSession.GetPlayerInfo ().level;
		int loackLevel = GetUIPopLockLevelByWindowId (id);
		// For LuckDrawBoxPop, level 2 gives 2 >= 3, false, and level 3 gives true; ids without a
		// row get lock level 0 and pass at any level of zero or more.
		return level >= loackLevel;
	}

	public static int GetUIPopLockLevelByWindowId(WindowID id){
		// The first row with a matching id wins.
		foreach (UIIcon icon in uiIconList) {
			if (icon.windowId == id) {
				return icon.lockLevel;
			}
		}
		// Ids with no row count as unlocked.
		return 0;
	}

	public static bool IsAllowOpenBag(WindowID id){
		// Returns false for every id; the per-window flag is read through
		// GetUIPopOpenBagByWindowId instead.
		return false;
	}

	public static int GetUIPopOpenBagByWindowId(WindowID id){
		foreach (UIIcon icon in uiIconList) {
			if (icon.windowId == id) {
				// Yields 1 for the seven flagged rows, and 0 for other rows and for ids not in the
				// table.
				return icon.openBagPop;
			}
		}
		return 0;
	}

	public static string GetURL(WindowID id){
		// Stays empty when the id has no row or setup has not run, so callers get string.Empty
		// rather than null and must check for it before using the path.
		string url = string.Empty;
		for (int i = 0; i < uiIconList.Count; i++) {
			if (uiIconList [i].windowId == id) {
				url = uiIconList [i].url;
				// Stops at the first match, like the other lookups.
				break;
			}
		}
		return url;
	}
}
