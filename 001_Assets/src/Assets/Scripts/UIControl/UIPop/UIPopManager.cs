/*
 * Opens, reuses and hides popup windows by WindowID. A window is instantiated from Resources on
 * its first request, cached in allWindows, and registered in showWindows when shown. A reference
 * count keeps the shared money view up while any caller still needs it. After a show or hide, if
 * only the main menu remains in showWindows, GameSession is told so. setup must run before any
 * other call, because both dictionaries start null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class UIPopManager
{
	/// <summary>
	/// Scratch list rebuilt on each HidAllWindow call with the ids that stay open.
	/// </summary>
	private static List<WindowID> excludeWindowIdList = new List<WindowID>();
				
	public static Dictionary<WindowID,UIBaseWindow> allWindows = null;
	public static Dictionary<WindowID,UIBaseWindow> showWindows = null; 

	private static Transform uiParent = null;
	
	/// <summary>
	/// 0 until the main menu is first shown, then 1 from then on; while it is 1, ShowWindow may pop
	/// the rule-3 bag.
	/// </summary>
	private static int isFirstShowMainMenu = 0;

	/// <summary>
	/// Number of callers holding the money view open. ShowWindow adds one for every money-view
	/// request, and HidWindowById hides it only once the count reaches 0, so two windows that each
	/// showed it need two hides. HidAllWindow resets it to 0.
	/// </summary>
	private static int moneyViewTimes = 0;
	
	public static void setup(){
		allWindows = new Dictionary<WindowID, UIBaseWindow>();
		showWindows = new Dictionary<WindowID, UIBaseWindow>();
	}

	/// <summary>
	/// 隐藏指定id弹窗
	/// args == NotDetectMainMenu不检查主界面状态，不传入时，自动检查当前场景是否是只剩主菜单界面。
	/// </summary>
	/// <param name="id">Identifier.</param>
	public static void HidWindowById(WindowID id, params object[] args)
	{

		if(allWindows.ContainsKey(id))
		{
			// Hides only when no other holder remains; returning early here also skips the
			// main-menu check below.
			if(id == WindowID.WindowID_MoneyView)
			{
				moneyViewTimes--;
				if(moneyViewTimes>0)
					return;
			}
			allWindows[id].HideWindow();
		}

		// A first argument equal to "NotDetectMainMenu" skips the main-menu check; the check still
		// runs when the id was never registered.
		if(args != null && args.Length > 0 && ((string)args[0]).Equals("NotDetectMainMenu"))
		{
		}
		else if(showWindows.Count == 1 && showWindows.ContainsKey(WindowID.WindowID_MainMenuView))
		{
			GameSession.SetOnlyShowMainMenuTrue();
		}
	}

	/// <summary>
	/// 隐藏指定id弹窗
	/// args == NotDetectMainMenu不检查主界面状态，不传入时，自动检查当前场景是否是只剩主菜单界面。
	/// 如果args.Lenght>0 ,并且args[0]==NotDetectMainMenu，表示隐藏所有的弹窗,不检查主界面状态
	/// 如果args.Length>0 ,并且args[0]!=NotDetectMainMenu,那么隐藏除了args.Length所指定的弹窗。
	/// </summary>
	/// <param name="args">Arguments.</param>
	public static void HidAllWindow(params object[] args)
	{
		moneyViewTimes = 0;

		excludeWindowIdList.Clear();
		if(args != null  && args.Length > 0)
		{
			// String arguments are flags, not ids; any other argument is unboxed as an int and
			// names a window to leave open.
			foreach(object id in args){
				if(id is string)
					continue;
				excludeWindowIdList.Add((WindowID)(int)id); 
			}
		}

		foreach(KeyValuePair<WindowID , UIBaseWindow> temp in allWindows)
		{	
			if(excludeWindowIdList.Count > 0 && excludeWindowIdList.Contains(temp.Key)){
				continue;
			}
			temp.Value.HideWindow();
		}

		if(args != null && args.Length > 0 && "NotDetectMainMenu".Equals(args[0]))
		{
		}
		else if(showWindows.Count == 1 && showWindows.ContainsKey(WindowID.WindowID_MainMenuView))
		{
			GameSession.SetOnlyShowMainMenuTrue();
		}
	}
	
	/// <summary>
	/// Shows the window.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="args">Arguments.</param>
	public static void ShowWindow(WindowID id, params object[] args)
	{
		// A locked window is not opened; the tips popup shows its unlock level instead.
		if(!UILoader.IsAllowShowPop(id)){
			ShowWindow(WindowID.WindowID_TipsPop, new MessageBoxInfo(){ 
					content = "玩家等级"+UILoader.GetUIPopLockLevelByWindowId(id)+"开启"
				});
			return;}

		UIBaseWindow _wb = ReadyToShowBaseWindow(id);
		
		// Null means the window was already showing and has only been brought to the front, so
		// ShowWindow is not repeated; the money-view count still rises below.
		if(_wb != null){
			_wb.ShowWindow (args);
		}
		if(id == WindowID.WindowID_MoneyView)
			moneyViewTimes++;


		// Checked before the flag is set below, so the main menu's first show never triggers the
		// rule-3 bag itself.
		if(isFirstShowMainMenu == 1 && UILoader.IsAllowOpenBag(id) && RulesAndroidSet.HasPopUIRule(3)){
			RulesAndroidSet.RuleSet.PopABagView(3);
		}

		//如果已经有首次显示的标识了，那么之后就不进行更新。
		if(id == WindowID.WindowID_MainMenuView && isFirstShowMainMenu == 0){
			isFirstShowMainMenu = 1;
		}

		if(showWindows.Count == 1 && showWindows.ContainsKey(WindowID.WindowID_MainMenuView)){
			GameSession.SetOnlyShowMainMenuTrue();
		}
	}
	
	/// <summary>
	/// Gets the game window.
	/// </summary>
	/// <returns>The game window.</returns>
	/// <param name="id">Identifier.</param>
	private static UIBaseWindow GetGameWindow(WindowID id)
	{
		if(allWindows.ContainsKey(id))
			return allWindows[id];
		else
			return null;
	}

	/// <summary>
	/// Reads the window.
	/// </summary>
	/// <returns>The window.</returns>
	/// <param name="id">Identifier.</param>
	private static UIBaseWindow ReadyToShowBaseWindow(WindowID id)
	{
		UIBaseWindow _wb = GetGameWindow(id);
		
		if(_wb == null)
		{
			// On first request, loads the prefab from UILoader's path and parents it under the
			// object named by UILoader.uiRoot, which is looked up once and cached. Zeroing the
			// offsets makes the window fill its parent.
			GameObject _g = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(UILoader.GetURL(id))) as GameObject;
			if(uiParent == null){
				uiParent = GameObject.Find(UILoader.uiRoot).transform;
			}
			_g.transform.SetParent(uiParent);
			_g.transform.localScale = Vector3.one;
			RectTransform rt = _g.GetComponent<RectTransform>();
			rt.offsetMax = new Vector2(0,0);
			rt.offsetMin = new Vector2(0,0);
			_wb = _g.GetComponent<UIBaseWindow>();
			_wb.windowID = id;
			allWindows[id] = _wb;
		}
		
		// Setting the sibling index to the child count moves the window to the last position, so
		// it draws on top.
		if(showWindows.ContainsKey(id)){
			_wb.transform.SetSiblingIndex(uiParent.childCount);
			return null;
		}
		else{
			showWindows.Add(id, _wb);
			_wb.transform.SetSiblingIndex(uiParent.childCount);
		}
		
		return _wb;
	}
}
