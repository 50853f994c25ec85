/*
 * Holds the player's session state as static members, along with every change made to the saved
 * game data in XmlSaveGameData.gameData, which the methods read and edit in place. setup must run
 * first: it loads the saved clothes and pet selection and subscribes handlers to PlayerSession
 * events, so events from a run flow into this class. Those events cover task counts, boxes,
 * pearls, revives and expressions. Each run starts with InitUseItemData, which resets the per-run
 * multipliers and skills. The task, item, unlock, red point, gift pack and lottery methods then
 * update gameData and raise static delegates for listeners. Only some methods call
 * XmlSaveGameData.Save, so other changes reach disk only with a later save.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DKPro;
using lanrivio;
using System.Timers;
using UnityEngine;
public static class GameSession
{
	#region Initialization
	/// <summary>
	/// Reads the saved selection and registers the game callbacks. The saved selectedHeroId holds a
	/// clothes id: it is mapped to its hero through HeroLoader, then passed to the
	/// CurSelectClothesId setter. That setter sets the hero again, writes the same id back and
	/// raises RefreshCurSelectClothes. Handlers are added with +=, so every further call to setup
	/// adds another subscription, and each event then runs that handler once more.
	/// </summary>
	public static void setup()
	{
		CurSelectHeroId = HeroLoader.GetClothesIconByClothesId(XmlSaveGameData.gameData.selectedHeroId).heroId;
		CurSelectClothesId = XmlSaveGameData.gameData.selectedHeroId;
		CurSelectPetId = XmlSaveGameData.gameData.selectedPetId;
		// A saved guideTile of 1 means the tile guide is still pending; any other value, including
		// the 0 written by IsFinishGuideTile, turns it off. The value is then copied to
		// PlayerSession below.
		IsGuideTile = XmlSaveGameData.gameData.guideTile == 1 ? true : false;
		PlayerSession.GetInstance().RefreshTask += SaveTaskCountFromDll;
		PlayerSession.GetInstance().SetDoSummonEvent(UseBellInGame);
		PlayerSession.GetInstance().SetDoReviveAndJieLi(CallBackReliveSkill);
		PlayerSession.GetInstance().RefreshBaoXiang += AddBaoXiangFromGame;
		PlayerSession.GetInstance().RefreshCollect_Diamand_Count += CollectDiamandFromGame;
		PlayerSession.GetInstance().reloadUI += RebackMainmenu;
		PlayerSession.GetInstance().refreshExpression += PlayExpressionFormDll;
		PlayerSession.GetInstance().RefreshPassThroughFuBen += AddLuckDrawCondition_5;
		PlayerSession.GetInstance().IsGuideTile = IsGuideTile;
		PlayerSession.GetInstance().RefreshFinishGuideTile += IsFinishGuideTile;
	}

	#region Task Node Data
	/// <summary>
	/// Scratch queue shared by calls to SaveTaskCountFromDll; each call fills it and drains it
	/// fully before returning, so it is empty between calls.
	/// </summary>
	private static Queue<int> taskIdQueue = new Queue<int>();
	/// <summary>
	/// Save the number of tasks in the game
	/// </summary>
	public static void SaveTaskCountFromDll(lanrivio.TaskType _taskType, int _count)
	{
		// A WELCOME event starts a new run: every task's tempCount, the per-run baseline used by
		// SaveTaskCountLocal, drops to 0, while haveCount is kept.
		if (_taskType == lanrivio.TaskType.WELCOME)
		{
			foreach (SaveTaskProgressInfo taskTemp in XmlSaveGameData.gameData.saveTaskProgressInfoList)
			{
				taskTemp.tempCount = 0;
			}
		}
		else
		{
			List<int> taskIdList = new List<int>();
			// Maps the event type to the task ids it advances, all fed with the same count. The
			// four gameplay types (coins, distance, HP goods, super goods) also enqueue 9000301
			// and 9000302, so one such event advances those two shared tasks as well. Types not
			// listed enqueue nothing, and the event then has no effect.
			switch (_taskType)
			{
				case lanrivio.TaskType.COLLECT_COIN:
					taskIdQueue.Enqueue(9000303);
					taskIdQueue.Enqueue(9000304);
					taskIdQueue.Enqueue(9000301);
					taskIdQueue.Enqueue(9000302);
					break;
				case lanrivio.TaskType.LONGEST_DISTANCE:
					taskIdQueue.Enqueue(9000305);
					taskIdQueue.Enqueue(9000306);
					taskIdQueue.Enqueue(9000301);
					taskIdQueue.Enqueue(9000302);
					break;
				case lanrivio.TaskType.USE_HP_GOODS:
					taskIdQueue.Enqueue(9000309);
					taskIdQueue.Enqueue(9000310);
					taskIdQueue.Enqueue(9000301);
					taskIdQueue.Enqueue(9000302);
					break;
				case lanrivio.TaskType.USE_SUPER_GOODS:
					taskIdQueue.Enqueue(9000307);
					taskIdQueue.Enqueue(9000308);
					taskIdQueue.Enqueue(9000301);
					taskIdQueue.Enqueue(9000302);
					break;
				case lanrivio.TaskType.ADVANCED_BOX:
					taskIdQueue.Enqueue(9001701);
					taskIdQueue.Enqueue(9001702);
					break;
				case lanrivio.TaskType.JUNIOR_BOX:
					taskIdQueue.Enqueue(9001501);
					taskIdQueue.Enqueue(9001502);
					break;
				case lanrivio.TaskType.SENIOR_BOX:
					taskIdQueue.Enqueue(9001601);
					taskIdQueue.Enqueue(9001602);
					break;
				case lanrivio.TaskType.HERO_SKILL:
					taskIdQueue.Enqueue(9000401);
					taskIdQueue.Enqueue(9000402);
					break;
				case lanrivio.TaskType.FENGYANGYANG:
					taskIdQueue.Enqueue(9000501);
					taskIdQueue.Enqueue(9000502);
					break;
				case lanrivio.TaskType.XIYANGYANG:
					taskIdQueue.Enqueue(9000201);
					taskIdQueue.Enqueue(9000202);
					break;
				case lanrivio.TaskType.USE_BEAN:
					taskIdQueue.Enqueue(9001801);
					taskIdQueue.Enqueue(9001802);
					break;
				case lanrivio.TaskType.GOODJOB:
					taskIdQueue.Enqueue(9000901);
					taskIdQueue.Enqueue(9000902);
					break;
				case lanrivio.TaskType.NEWIMPROVED:
					taskIdQueue.Enqueue(9001201);
					taskIdQueue.Enqueue(9001202);
					break;
				default:
					break;
			}
			// Ids are applied in the order they were enqueued, and every one is processed even if
			// an earlier one was already complete.
			while (taskIdQueue.Count > 0)
			{
				SaveTaskCountLocal(taskIdQueue.Dequeue(), _count);
			}

		}
	}
	/// <summary>
	/// Save the number of individual tasks
	/// </summary>
	public static void SaveTaskCountLocal(int _taskId, int _count)
	{
		// Finds the first saved task with this id and applies the count in one of three ways. A
		// task already at or above needCount returns before RefreshTaskIcon fires. Inactive tasks,
		// whose needCount is -1 after InitTaskLevelDataByLevel, also return here because haveCount
		// 0 >= -1, so they never gather progress. If no entry matches, nothing changes, but
		// RefreshTaskIcon still fires.
		foreach (SaveTaskProgressInfo taskInfoTemp in XmlSaveGameData.gameData.saveTaskProgressInfoList)
		{
			if (taskInfoTemp.taskId == _taskId)
			{
				if (taskInfoTemp.haveCount >= taskInfoTemp.needCount)
				{
					return;
				}
				else
				{
					// Keeps the previous per-run value for the cumulative tasks 9000202 and
					// 9001802 before tempCount is overwritten just below; the delta needs it.
					int tempSaveData = 0;
					if (_taskId == 9000202 || _taskId == 9001802)
					{
						tempSaveData = taskInfoTemp.tempCount;
					}
					taskInfoTemp.tempCount = _count;
					// Tasks 9000201 and 9001801 keep a best value: with haveCount 300, a count of
					// 250 leaves it at 300, while a count of 400 raises it to 400.
					if (_taskId == 9000201 || _taskId == 9001801)
					{
						if (taskInfoTemp.tempCount > taskInfoTemp.haveCount)
						{
							taskInfoTemp.haveCount = taskInfoTemp.tempCount;
						}
					}
					else if (_taskId == 9000202 || _taskId == 9001802)
					{
						// Tasks 9000202 and 9001802 receive a running total within a run and add
						// only the growth: with tempCount 100, a count of 160 adds 60, and
						// tempCount is now 160 for the next report.
						taskInfoTemp.haveCount += _count - tempSaveData;
					}
					else
					{
						// All other tasks treat the count as an increment: a count of 5 adds 5 to
						// haveCount, and tempCount returns to 0. No step caps haveCount at
						// needCount, so a large count can go past it.
						taskInfoTemp.haveCount += taskInfoTemp.tempCount;
						taskInfoTemp.tempCount = 0;
					}
				}
				break;
			}
		}
		if (RefreshTaskIcon != null)
		{
			RefreshTaskIcon(_taskId);
		}
	}
	/// <summary>
	/// Delegate which task updates in the game
	/// </summary>
	public delegate void TaskIconHandler(int _taskId);
	/// <summary>
	/// Raised with a task id after its progress may have changed, from SaveTaskCountLocal and from
	/// JumpTask; null means no listener.
	/// </summary>
	public static TaskIconHandler RefreshTaskIcon;
	#endregion
	#endregion

	#region Open the scene menu
	/// <summary>
	/// Set when the main menu is shown; nothing in this class clears it.
	/// </summary>
	public static bool bEnterMainMenu = false;
	public static void LoadingFinished()
	{
	}
	/// <summary>
	/// Shows the main menu and picks one opening pop. When iFirstEnterGameOpenBox is 1, it is set
	/// to -1 and a senior box with item 3000101 x5 is queued in place of the entergame_everytime
	/// rule, so that rule is skipped on that entry. The isFirstSetpupForDataEye flag likewise
	/// starts AccountManager once. Neither flag is saved here; they stay changed on disk only if
	/// gameData is saved later.
	/// </summary>
	public static void EnterMainMenu()
	{
		UIPopManager.ShowWindow(WindowID.WindowID_MainMenuView);
		bEnterMainMenu = true;
		if (XmlSaveGameData.gameData.iFirstEnterGameOpenBox == 1)
		{
			XmlSaveGameData.gameData.iFirstEnterGameOpenBox = -1;
			AddopenBoxQueue(BoxTypeEnum.RandomSeniorBox, new SaveItemCount(3000101, 5), "第二天登录即可免费解锁<color=red>沸羊羊</color>", "newpop");
		}
		else
		{
			PopRulesManager.GetInstance().OpenNewPopById(PopRulesEnum.entergame_everytime);
		}
		if (XmlSaveGameData.gameData.isFirstSetpupForDataEye == 1)
		{
			XmlSaveGameData.gameData.isFirstSetpupForDataEye = -1;
			AccountManagerRemote accountManager = AccountManager.getInstance();
			accountManager.InitAccountManager();
		}
	}
	#endregion
	#region Game related data

	#region Props data used
	/// <summary>
	/// Resets all per-run state and must run before play starts. Both multipliers go back to 1, the
	/// score multiplier Plus_playrLevel is set to the player level, the first-death skill check is
	/// re-armed and pearls return to 0. Item lives, relive costs, clothes HP and skills, task
	/// baselines and the fragment box flag are then set up. Last, it shows the start tips pop and
	/// counts the run toward luck draw condition 2.
	/// </summary>
	public static void InitUseItemData()
	{
		plus_doubleScore = 1;
		plus_doubleStar = 1;
		plus_playrLevel = GetPlayerInfo().level;
		isFirsttoCallRelive = true;
		collectDiamandCount = 0;
		InitBasicItem();
		InitReliveCostQueue();
		InitClothesSkill();
		ResetTaskTempProgressAfterSettlement();
		InitXyyFragmentBox();
		UIPopManager.ShowWindow(WindowID.WindowID_StartGameTaskTipsPop);
		AddLuckDrawCondition_2();
	}
	/// <summary>
	/// Applies the selected clothes' HP and enables double jump when its skills include 14000001.
	/// It only ever passes true: when the skill is absent, no double jump call is made. If the
	/// selected id is not in clothesIconList, neither HP nor skill is set.
	/// </summary>
	private static void InitClothesSkill()
	{
		foreach (ClothesIcon clothesIconTemp in HeroLoader.clothesIconList)
		{
			if (clothesIconTemp.clothesId == curSelectClothesId)
			{
				PlayerSession.GetInstance().InitPlayerHP(clothesIconTemp.HP);
				foreach (int skillTemp in clothesIconTemp.skillIdArray)
				{
					if (skillTemp == 14000001)
					{
						PlayerSession.GetInstance().InitDoubleJump(true);
					}
				}
			}
		}
	}
	/// <summary>
	/// Passes each configured basic item's life to its PlayerSession setter; ids other than
	/// 12000001 to 12000004 are ignored.
	/// </summary>
	private static void InitBasicItem()
	{
		foreach (BasicItemIcon basicItemIconTemp in HeroLoader.basicItemIconList)
		{
			switch (basicItemIconTemp.basicItemId)
			{
				case 12000001:
					PlayerSession.GetInstance().InitCiTie(HeroLoader.GetBasicItemLifeByBasicItemId(12000001));
					break;
				case 12000002:
					PlayerSession.GetInstance().InitHuDun(HeroLoader.GetBasicItemLifeByBasicItemId(12000002));
					break;
				case 12000004:
					PlayerSession.GetInstance().InitWuDi(HeroLoader.GetBasicItemLifeByBasicItemId(12000004));
					break;
				case 12000003:
					PlayerSession.GetInstance().InitMeiWeiJiangLin(HeroLoader.GetBasicItemLifeByBasicItemId(12000003));
					break;
				default:
					break;
			}
		}
	}
	/// <summary>
	/// Only position 2 opens the backmain_firsttime pop rule; other positions do nothing.
	/// </summary>
	public static void AfterBackHome(int _posId)
	{
		if (_posId == 2)
		{
			PopRulesManager.GetInstance().OpenNewPopById(PopRulesEnum.backmain_firsttime);
		}
	}
	#endregion
	#region Game tutorial data
	/// <summary>
	/// Defaults to true until setup copies the saved guideTile flag.
	/// </summary>
	private static bool isGuideTile = true;
	public static bool IsGuideTile
	{
		get { return isGuideTile; }
		set { isGuideTile = value; }
	}
	/// <summary>
	/// Subscribed to RefreshFinishGuideTile in setup. Turns the guide off in memory and in
	/// gameData, then saves at once so it stays off after a restart.
	/// </summary>
	private static void IsFinishGuideTile()
	{
		IsGuideTile = false;
		XmlSaveGameData.gameData.guideTile = 0;
		XmlSaveGameData.Save();
	}
	#endregion
	#region finish the game

	/// <summary>
	/// Raise the settlement popup event
	/// </summary>
	public static void EnterSettlement()
	{
		if (RefreshEnterSettlementPop != null)
		{
			RefreshEnterSettlementPop();
		}
	}
	public delegate void EnterSettlementPopHandler();
	public static EnterSettlementPopHandler RefreshEnterSettlementPop;
	#endregion
	#region SSTest
	/// <summary>
	/// Spends one item 3000007 to summon. On a shortfall, the single-item ConsumeItemCount shows no
	/// purchase alert for this id, so the ShowBuyHaoJiao_G global event is the only response.
	/// </summary>
	public static void UseBellInGame()
	{
		if (ConsumeItemCount(new SaveItemCount(3000007, 1)))
		{
			PlayerSession.GetInstance().ReleaseSummonTrue();
		}
		else
		{
			GlobalEvent.Dispatch(GlobalEventName.ShowBuyHaoJiao_G);
		}
	}
	/// <summary>
	/// Records and applies the items chosen for a run. Item 3000005 sets the score multiplier to 2,
	/// 3000006 sets the star multiplier to 2, 3000003 adds 10 summon time and 3000004 adds 1 HP.
	/// One of each id is then charged through the list overload of ConsumeItemCount, which makes no
	/// stock check. A repeated id is applied and charged once per occurrence, though the
	/// multipliers stay at 2.
	/// </summary>
	public static void UseItemInGame(List<int> _itemIdList)
	{
		useItemIdList.Clear();
		List<SaveItemCount> saveItemCountList = new List<SaveItemCount>();
		foreach (int itemIdTemp in _itemIdList)
		{
			useItemIdList.Add(itemIdTemp);
			if (itemIdTemp == 3000005)
			{
				Plus_doubleScore = 2;
			}
			else if (itemIdTemp == 3000006)
			{
				Plus_doubleStar = 2;
			}
			else if (itemIdTemp == 3000003)
			{
				PlayerSession.GetInstance().AddSummonTime(10);
			}
			else if (itemIdTemp == 3000004)
			{
				PlayerSession.GetInstance().AddPlayerHP(1);
			}
			saveItemCountList.Add(new SaveItemCount(itemIdTemp, 1));
		}
		ConsumeItemCount(saveItemCountList);
		if (RefreshUseItemInGame != null)
		{
			RefreshUseItemInGame();
		}
	}
	#endregion
	#endregion
	#region Game small props to collect data star, pearl

	#region SSTest
	/// <summary>
	/// The float distance from PlayerSession is truncated, so 123.9 becomes 123.
	/// </summary>
	public static int GetDistance()
	{
		return (int)PlayerSession.GetInstance().GetPlayerDistance();
	}
	public static int GetBiaoXianScore()
	{
		return PlayerSession.GetInstance().GetBiaoxian();
	}
	/// <summary>
	/// A plain sum with no multipliers, unlike GetScore.
	/// </summary>
	public static int GetPKScore()
	{
		return GetDistance() + GetBiaoXianScore() + PlayerSession.GetInstance().GetScore();
	}
	/// <summary>
	/// Distance plus performance score is multiplied by level times the double-score factor, then
	/// the session score is added. Distance 1000, performance 200, level 3, double score 2 and
	/// session score 50 give 1200 * 6 + 50 = 7250. Before InitUseItemData runs, Plus_playrLevel is
	/// 0 and only the session score remains.
	/// </summary>
	public static int GetScore()
	{
		return (GetDistance() + GetBiaoXianScore()) * (Plus_playrLevel * Plus_doubleScore) + PlayerSession.GetInstance().GetScore();
	}
	/// <summary>
	/// Stars are 6% of the performance score, doubled by the star item and truncated: 200 * 0.06 *
	/// 2 = 24, while 10 * 0.06 = 0.6 gives 0.
	/// </summary>
	public static int GetStar()
	{
		return (int)(GetBiaoXianScore() * 0.06f * Plus_doubleStar);
	}
	/// <summary>
	///Pearl number per match
	/// </summary>
	/// <value>The collect diamand count.</value>
	public static int CollectDiamandCount
	{
		get
		{
			return collectDiamandCount;
		}
	}
	/// <summary>
	/// Pearls gathered in the current run; reset to 0 by InitUseItemData and only added to by
	/// CollectDiamandFromGame.
	/// </summary>
	private static int collectDiamandCount = 0;

	/// <summary>
	/// Subscribed in setup. Adds to the run total, but listeners receive only the amount just
	/// collected, not the new total.
	/// </summary>
	public static void CollectDiamandFromGame(int _collectCount)
	{
		collectDiamandCount += _collectCount;
		if (RefreshCollectDiamand != null)
		{
			RefreshCollectDiamand(_collectCount);
		}
	}
	public delegate void CollectDiamandHandler(int _collectCount);
	public static CollectDiamandHandler RefreshCollectDiamand;
	#endregion
	#endregion
	#region Props related

	#region Plus-related data used in the game props
	/// <summary>
	/// Score multiplier, set to the player level at each run start; 0 until InitUseItemData first
	/// runs.
	/// </summary>
	private static int plus_playrLevel = 0;
	/// <summary>
	/// Set to 2 by item 3000005 in UseItemInGame and back to 1 at each run start.
	/// </summary>
	private static int plus_doubleScore = 1;
	/// <summary>
	/// Set to 2 by item 3000006 in UseItemInGame and back to 1 at each run start.
	/// </summary>
	private static int plus_doubleStar = 1;
	/// <summary>
	/// Item ids used in the current run, cleared at the start of each UseItemInGame call.
	/// </summary>
	public static List<int> useItemIdList = new List<int>();

	public static int Plus_playrLevel
	{
		get { return plus_playrLevel; }
		set { plus_playrLevel = value; }
	}
	public static int Plus_doubleScore
	{
		get { return plus_doubleScore; }
		set { plus_doubleScore = value; }
	}
	public static int Plus_doubleStar
	{
		get { return plus_doubleStar; }
		set { plus_doubleStar = value; }
	}
	#endregion
	#region Game rebirth and fusion
	/// <summary>
	/// Called by PlayerSession when the player would die. While isFirsttoCallRelive is true, the
	/// selected clothes' skills are tried in array order, and the first that fires wins. 14000002
	/// always calls DoRelive and 14000003 always calls DoJieLi. 14000006 relives and 14000004 calls
	/// DoJieLi on a 51 in 100 roll; 14000005 calls DoJieLi on an 11 in 100 roll. A skill that fires
	/// clears the flag, so later deaths in the run go to the relive pop. A failed roll leaves the
	/// flag set, so the next death is tried again.
	/// </summary>
	private static void CallBackReliveSkill()
	{
		if (isFirsttoCallRelive)
		{
			foreach (int skillIdTemp in HeroLoader.GetClothesIconByClothesId(curSelectClothesId).skillIdArray)
			{

				switch (skillIdTemp)
				{
					case 14000002:
						DoRelive();
						if (RefreshReliveAndJieLi != null)
						{
							RefreshReliveAndJieLi(14000002);
						}
						return;
					case 14000006:
						if (isStartSkill(50))
						{
							DoRelive();
							if (RefreshReliveAndJieLi != null)
							{
								RefreshReliveAndJieLi(14000006);
							}
							return;
						}
						break;
					case 14000003:
						DoJieLi();
						if (RefreshReliveAndJieLi != null)
						{
							RefreshReliveAndJieLi(14000003);
						}
						return;
					case 14000005:
						if (isStartSkill(10))
						{
							DoJieLi();
							if (RefreshReliveAndJieLi != null)
							{
								RefreshReliveAndJieLi(14000005);
							}
							return;
						}
						break;
					case 14000004:
						if (isStartSkill(50))
						{
							DoJieLi();
							if (RefreshReliveAndJieLi != null)
							{
								RefreshReliveAndJieLi(14000004);
							}
							return;
						}
						break;
				}
			}
		}
		JumpHeroReborn();
		return;
	}
	/// <summary>
	/// Re-armed by InitUseItemData each run and cleared by DoRelive or DoJieLi, which limits
	/// skill-based recovery to one per run.
	/// </summary>
	private static bool isFirsttoCallRelive = true;
	/// <summary>
	/// Revives the same hero: tells PlayerSession with true, then shows the countdown pop.
	/// </summary>
	private static void DoRelive()
	{
		isFirsttoCallRelive = false;
		PlayerSession.GetInstance().ReviveAndJieLiEvent(true);
		UIPopManager.ShowWindow(WindowID.WindowID_CountDownPop);
	}
	/// <summary>
	/// Continues with a randomly chosen different clothes. Random.Range with int bounds excludes
	/// the upper bound, so every list index can be drawn. The draw repeats while it equals the
	/// current clothes, unless the list has only one entry, in which case that clothes is kept. The
	/// new model's show audio and first hurt clip are passed on, and double jump and HP are set
	/// from the new clothes. curSelectClothesId is not changed, so skill lookups still use the
	/// originally selected clothes.
	/// </summary>
	private static void DoJieLi()
	{
		isFirsttoCallRelive = false;
		int jieRelive = curSelectClothesId;
		do
		{
			jieRelive = HeroLoader.GetClothesIconByClothesId(HeroLoader.clothesIconList[UnityEngine.Random.Range(0, HeroLoader.clothesIconList.Count)].clothesId).clothesId;
		} while (jieRelive == curSelectClothesId && HeroLoader.clothesIconList.Count > 1);
		PlayerSession.GetInstance().ReviveAndJieLiEvent(false, HeroLoader.GetClothesIconByClothesId(jieRelive).model3DUrl);
		DKHero _hero = Facade.getInstance().GetModule<RoleController>().getModelById(HeroLoader.GetClothesIconByClothesId(jieRelive).heroId);
		PlayerSession.GetInstance().GameHeroAudio = _hero.showAudio.ToArray();
		PlayerSession.GetInstance().HurtAudio = _hero.hurtAudio[0];
		bool isDoubleJump = false;
		foreach (int tempSkillId in HeroLoader.GetClothesIconByClothesId(jieRelive).skillIdArray)
		{
			if (tempSkillId == 14000001)
			{
				isDoubleJump = true;
				break;
			}
		}
		PlayerSession.GetInstance().InitDoubleJump(isDoubleJump);

		PlayerSession.GetInstance().InitPlayerHP(HeroLoader.GetClothesIconByClothesId(jieRelive).HP);
		UIPopManager.ShowWindow(WindowID.WindowID_CountDownPop);
	}
	/// <summary>
	/// Relive prices in item 3000002, first 5, then 10, then 15; refilled by InitReliveCostQueue at
	/// each run start.
	/// </summary>
	public static Queue<SaveItemCount> reliveCostQueue = new Queue<SaveItemCount>();
	private static void InitReliveCostQueue()
	{
		reliveCostQueue.Clear();
		reliveCostQueue.Enqueue(new SaveItemCount(3000002, 5));
		reliveCostQueue.Enqueue(new SaveItemCount(3000002, 10));
		reliveCostQueue.Enqueue(new SaveItemCount(3000002, 15));
	}
	public delegate void UseItemInGameHandler();
	public static UseItemInGameHandler RefreshUseItemInGame;
	public delegate void ReliveAndJieLiHandler(int _skillId);
	public static ReliveAndJieLiHandler RefreshReliveAndJieLi;
	/// <summary>
	/// Fallback when no skill recovers the player: shows the relive pop.
	/// </summary>
	private static void JumpHeroReborn()
	{
		UIPopManager.ShowWindow(WindowID.WindowID_RelivePop);
	}

	/// <summary>
	/// Random.Range(0, 100) yields 0 to 99 and the test uses &lt;=, so pre 50 succeeds for 51 of
	/// the 100 values and pre 10 for 11.
	/// </summary>
	private static bool isStartSkill(int pre)
	{
		int preRandom = UnityEngine.Random.Range(0, 100);
		return preRandom <= pre;
	}
	#endregion
	#endregion

	#region player profile
	/// <summary>
	/// Returns true when the level is already 50 or above, or when a level-up happens. A level-up
	/// needs every task with a positive needCount to be done. Tasks with needCount 0 or -1 are
	/// skipped, so a level with no configured tasks levels up on the first call. On level-up, the
	/// task table is rebuilt for the new level, gameData is saved and listeners get the new level.
	/// The playerLevel red point is also set, the level is uploaded and the upgrade pop is shown.
	/// </summary>
	public static bool IsFinishTaskLevel()
	{
		if (GetPlayerInfo().level >= 50)
		{
			return true;
		}
		foreach (SaveTaskProgressInfo saveTaskProgress in XmlSaveGameData.gameData.saveTaskProgressInfoList)
		{
			if (saveTaskProgress.needCount > 0 && saveTaskProgress.needCount > saveTaskProgress.haveCount)
			{
				return false;
			}
		}
		// The level rises by exactly one per call; a later call can level up again once the new
		// level's tasks are done.
		GetPlayerInfo().level++;
		InitTaskLevelDataByLevel(GetPlayerInfo().level);
		SavePlayerInfoData(GetPlayerInfo());
		if (RefreshTaskLevelUpgrade != null)
		{
			RefreshTaskLevelUpgrade(GetPlayerInfo().level);
		}
        GameSession.RedPointEvent(PointTypeEnum.playerLevel, true);
		UploadProxy.GetInstance().DoUpdateLevel(GetPlayerInfo().level);
		UIPopManager.ShowWindow(WindowID.WindowID_UpgradeLevelPop);
		return true;
	}
	public delegate void TaskLevelUpgradeHandler(int _level);
	public static TaskLevelUpgradeHandler RefreshTaskLevelUpgrade;
	/// <summary>
	/// Returns the object held in gameData rather than a copy, so callers that change it change the
	/// save data.
	/// </summary>
	public static SavePlayerInfo GetPlayerInfo()
	{
		return XmlSaveGameData.gameData.savePlayerInfo;
	}
	/// <summary>
	/// Save the historical highest score and the highest score for one week
	/// </summary>
	public static void SavePlayerScore(int _score)
	{
		// Updates the weekly and all-time bests independently; a score equal to the current best
		// changes nothing. gameData is not saved here.
		if (_score > XmlSaveGameData.gameData.savePlayerInfo.weekHighScore)
		{
			XmlSaveGameData.gameData.savePlayerInfo.weekHighScore = _score;
		}
		if (_score > XmlSaveGameData.gameData.savePlayerInfo.historyHighScore)
		{
			XmlSaveGameData.gameData.savePlayerInfo.historyHighScore = _score;
		}
	}
	/// <summary>
	/// Save the change list of player achievements
	/// </summary>
	/// <param name="_saveItemList">Save item list.</param>
	public static void SaveItemDiamandAndStar(List<SaveItemCount> _saveItemList)
	{
		// Adds each listed amount to every saved entry with that id. gameData is saved once per
		// listed item, so three items cause three saves. Unlike ProductItemCount, it raises no
		// RefreshItemCount and runs no fragment unlock check.
		foreach (SaveItemCount saveItemCountTemp in _saveItemList)
		{
			foreach (SaveItemCount saveItemTemp in XmlSaveGameData.gameData.saveItemCountList)
			{
				if (saveItemTemp.itemId == saveItemCountTemp.itemId)
				{
					saveItemTemp.count += saveItemCountTemp.count;
				}
			}
			SaveItemCountData();
		}
	}
	/// <summary>
	/// Player information to save upload
	/// </summary>
	/// <param name="_savePlayerInfo">Save player info.</param>
	public static void SavePlayerInfoData(SavePlayerInfo _savePlayerInfo)
	{
		// Listeners run before the save, so they see the changed values while the file still holds
		// the old ones.
		if (RefreshPlayerInfo != null)
		{
			RefreshPlayerInfo();
		}
		XmlSaveGameData.Save();
	}
	public static PlayerInfoHandler RefreshPlayerInfo;
	public delegate void PlayerInfoHandler();
	/// <summary>
	/// Use SDK player information
	/// </summary>
	public static void ComparePlayerInfo(DKSocialPlayer _netPlayer)
	{
		// Converts the social player into a temporary SavePlayerInfo but uses only the name: when
		// the names differ, the local name is uploaded, so the local name wins. The other
		// converted fields are discarded.
		SavePlayerInfo localPlayerInfo = XmlSaveGameData.gameData.savePlayerInfo;
		SavePlayerInfo netPlayerInfo = new SavePlayerInfo();
		SwitchPlayerInfo(netPlayerInfo, _netPlayer);
		if (localPlayerInfo.playerName != netPlayerInfo.playerName)
		{
			UploadProxy.GetInstance().DoUploadName_lanrivio(localPlayerInfo.playerName);
		}
	}
	/// <summary>
	/// Sets unlock to 1 on every head icon entry with this id; gameData is not saved here.
	/// </summary>
	public static void LockHeadIconById(int _headId)
	{
		foreach (SaveHeadIconInfo _saveHeadIconInfo in XmlSaveGameData.gameData.saveHeadIconList)
		{
			if (_saveHeadIconInfo.headIconId == _headId)
			{
				_saveHeadIconInfo.unlock = 1;
			}
		}
	}
	/// <summary>
	/// Overwrites the given object's id, name, level, registration time, head icon and both high
	/// scores with the social player's values.
	/// </summary>
	public static void SwitchPlayerInfo(SavePlayerInfo _savePlayerInfo, DKSocialPlayer _dkSocialPlayer)
	{
		_savePlayerInfo.playerId = _dkSocialPlayer.UserId;
		_savePlayerInfo.playerName = _dkSocialPlayer.NickName;
		_savePlayerInfo.level = _dkSocialPlayer.Level;
		_savePlayerInfo.registTime = _dkSocialPlayer.RegistTime;
		_savePlayerInfo.headIconId = SwitchHeadIconId(_dkSocialPlayer);
		_savePlayerInfo.historyHighScore = _dkSocialPlayer.HistoryScore;
		_savePlayerInfo.weekHighScore = _dkSocialPlayer.WeekTopScore;
	}
	/// <summary>
	/// Maps the ten known head image names to ids 1 to 10. Any other name, including null, falls to
	/// the default and gives 10, the same as HeadImage_XYY.
	/// </summary>
	private static int SwitchHeadIconId(DKSocialPlayer _dkSocialPlayer)
	{
		string strheadName = _dkSocialPlayer.HeadImage;
		switch (strheadName)
		{
			case "HeadImage_CZ":
				return 1;
			case "HeadImage_FYY":
				return 2;
			case "HeadImage_HTL":
				return 3;
			case "HeadImage_HUITAL":
				return 4;
			case "HeadImage_LYY":
				return 5;
			case "HeadImage_MYY":
				return 6;
			case "HeadImage_NYY":
				return 7;
			case "HeadImage_XHH":
				return 8;
			case "HeadImage_XXX":
				return 9;
			case "HeadImage_XYY":
				return 10;
			default:
				return 10;
		}
	}
	/// <summary>
	/// Writes the whole of gameData, not only item counts; the basic item level methods use it too.
	/// </summary>
	private static void SaveItemCountData()
	{
		XmlSaveGameData.Save();
	}
	/// <summary>
	/// Reads and writes gameData directly, without saving or raising any event.
	/// </summary>
	public static int RankClothesId
	{
		get { return XmlSaveGameData.gameData.rankClothesId; }
		set { XmlSaveGameData.gameData.rankClothesId = value; }
	}
	/// <summary>
	/// Whether the sign-in entry has been signed
	/// </summary>
	public static bool IsSignedBySignId(int _signId)
	{
		// The first entry with this sign id decides, and isSign 1 means signed. An unknown id
		// counts as not signed.
		foreach (SaveSignInfo _saveSignInfo in XmlSaveGameData.gameData.saveSignInfoList)
		{
			if (_signId == _saveSignInfo.signID)
			{
				if (_saveSignInfo.isSign == 1)
				{
					return true;
				}
				return false;
			}
		}
		return false;
	}
	/// <summary>
	/// Mark the sign-in entry as signed and remember the day
	/// </summary>
	public static void SaveSignInfoById(int _signId, int _signday)
	{
		// Only a known sign id is marked and updates lastSaveSignDay; an unknown id changes
		// nothing. gameData is not saved here.
		foreach (SaveSignInfo _saveSignInfo in XmlSaveGameData.gameData.saveSignInfoList)
		{
			if (_signId == _saveSignInfo.signID)
			{
				_saveSignInfo.isSign = 1;
				XmlSaveGameData.gameData.lastSaveSignDay = _signday;
				break;
			}
		}
	}
	#endregion

	#region get item
	/// <summary>
	/// An id missing from the save gives 0, the same as an empty stock.
	/// </summary>
	public static int GetItemCount(int itemId)
	{
		foreach (SaveItemCount saveItemTemp in XmlSaveGameData.gameData.saveItemCountList)
		{
			if (itemId == saveItemTemp.itemId)
			{
				return saveItemTemp.count;
			}
		}
		return 0;
	}
	/// <summary>
	/// Adds each amount to the first saved entry with that id and runs the fragment unlock check
	/// for it; ids missing from the save are dropped. A fragment reaching its threshold unlocks
	/// clothes or a pet inside this loop, before the save. Saving and RefreshItemCount happen once
	/// for the whole batch, even when nothing matched.
	/// </summary>
	public static void ProductItemCount(params SaveItemCount[] _productItem)
	{
		foreach (SaveItemCount saveItemTemp in _productItem)
		{
			foreach (SaveItemCount saveItemTemp2 in XmlSaveGameData.gameData.saveItemCountList)
			{
				if (saveItemTemp.itemId == saveItemTemp2.itemId)
				{
					saveItemTemp2.count += saveItemTemp.count;
					IsTriggerFragmentLockRole(saveItemTemp2.itemId);
					break;
				}
			}
		}
		SaveItemCountData();
		if (RefreshItemCount != null)
		{
			RefreshItemCount();
		}
	}
	/// <summary>
	/// Single-item form that reports whether the id existed; when it does not, nothing is saved and
	/// no event is raised.
	/// </summary>
	public static bool ProductItemCount(SaveItemCount _productItem)
	{
		bool isProductSuccess = false;
		foreach (SaveItemCount saveItemTemp2 in XmlSaveGameData.gameData.saveItemCountList)
		{
			if (_productItem.itemId == saveItemTemp2.itemId)
			{
				saveItemTemp2.count += _productItem.count;
				IsTriggerFragmentLockRole(_productItem.itemId);
				isProductSuccess = true;
				break;
			}
		}
		if (isProductSuccess)
		{
			SaveItemCountData();
			if (RefreshItemCount != null)
			{
				RefreshItemCount();
			}
		}
		return isProductSuccess;
	}
	#endregion

	#region consumable items
	/// <summary>
	/// Subtracts each listed amount from every matching saved entry, with no stock comparison here.
	/// Returns true when at least one listed id was found. It always saves and raises
	/// RefreshItemCount, even when nothing matched.
	/// </summary>
	public static bool ConsumeItemCount(List<SaveItemCount> _consumeItemList)
	{
		bool isConsumeSuccess = false;
		foreach (SaveItemCount desSaveItemTemp in _consumeItemList)
		{
			foreach (SaveItemCount saveItemTemp in XmlSaveGameData.gameData.saveItemCountList)
			{
				if (saveItemTemp.itemId == desSaveItemTemp.itemId)
				{
					saveItemTemp.count -= desSaveItemTemp.count;
					isConsumeSuccess = true;
				}
			}
		}
		SaveItemCountData();
		if (RefreshItemCount != null)
		{
			RefreshItemCount();
		}
		return isConsumeSuccess;
	}
	/// <summary>
	/// Consumption of currency in the game
	/// </summary>
	/// <returns><c>true</c> if the money in the game was consumed, otherwise <c>false</c></returns>
	/// <param name="_consumeItem">Consume item.</param>
	public static bool ConsumeMoneyInGame(SaveItemCount _consumeItem)
	{
		// All-or-nothing for one item: with 20 in stock, a cost of 25 leaves 20 and returns false,
		// while a cost of 20 leaves 0 and returns true. A missing id also returns false. On
		// failure, 3000002 and 3000001 show a short tip pop; other ids show nothing.
		bool isConsumeSuccess = false;

		foreach (SaveItemCount saveItemTemp in XmlSaveGameData.gameData.saveItemCountList)
		{
			if (_consumeItem.itemId == saveItemTemp.itemId)
			{
				if (saveItemTemp.count < _consumeItem.count)
				{
					isConsumeSuccess = false;
				}
				else
				{
					saveItemTemp.count -= _consumeItem.count;
					isConsumeSuccess = true;
				}
				break;
			}
		}
		if (isConsumeSuccess)
		{
			SaveItemCountData();
			if (RefreshItemCount != null)
			{
				RefreshItemCount();
			}
		}
		else
		{
			switch (_consumeItem.itemId)
			{
				case 3000002:
					UIPopManager.ShowWindow(WindowID.WindowID_TipsPop, new MessageBoxInfo { content = "宝石数量不足！" });
					break;
				case 3000001:
					UIPopManager.ShowWindow(WindowID.WindowID_TipsPop, new MessageBoxInfo { content = "星星数量不足！" });
					break;
				default:
					break;
			}
		}
		return isConsumeSuccess;
	}
	/// <summary>
	/// Consumable items
	/// </summary>
	/// <returns><c>true</c> if the item is consumed, otherwise <c>false</c></returns>
	/// <param name="_consumeItem">Consume item.</param>
	public static bool ConsumeItemCount(SaveItemCount _consumeItem)
	{
		// Makes the same stock check as ConsumeMoneyInGame. A shortfall on 3000002 or 3000001
		// opens a two-button purchase alert whose callback starts a purchase; other ids fail
		// without a prompt. Used by UseBellInGame and JumpTask.
		bool isConsumeSuccess = false;
		foreach (SaveItemCount saveItemTemp in XmlSaveGameData.gameData.saveItemCountList)
		{
			if (_consumeItem.itemId == saveItemTemp.itemId)
			{
				if (saveItemTemp.count < _consumeItem.count)
				{
					isConsumeSuccess = false;
				}
				else
				{
					saveItemTemp.count -= _consumeItem.count;
					isConsumeSuccess = true;
				}
				break;
			}
		}
		if (isConsumeSuccess)
		{
			SaveItemCountData();
			if (RefreshItemCount != null)
			{
				RefreshItemCount();
			}
		}
		else
		{
			switch (_consumeItem.itemId)
			{
				case 3000002:
					UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo { btns = "确定|取消", content = "是否购买 宝石大 价格20元，购买后可获得宝石200个", callback = calldiamand });
					break;
				case 3000001:
					UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo { btns = "确定|取消", content = "是否购买 星星大 价格20元，购买后可获得星星20000个", callback = callstar });
					break;
				default:
					break;
			}
		}

		return isConsumeSuccess;
	}
	/// <summary>
	/// Alert callback for the 3000002 offer: button index 0 buys pack 4002004, and any other index
	/// does nothing.
	/// </summary>
	private static void calldiamand(int i, params object[] args)
	{
		if (i == 0)
		{
			RechargeAndBuy.BuyItemByDuanDai(4002004);
		}
	}
	/// <summary>
	/// Alert callback for the 3000001 offer: button index 0 buys pack 4002002, and any other index
	/// does nothing.
	/// </summary>
	private static void callstar(int i, params object[] args)
	{
		if (i == 0)
		{
			RechargeAndBuy.BuyItemByDuanDai(4002002);
		}
	}
	private static void alertCallBackOpenShopRecharge(int type, params object[] arges)
	{
		if (type == 0)
		{
			UIPopManager.ShowWindow(WindowID.WindowID_ShopView, ShopView.chongzhiPopId);
		}
	}
	#endregion

	#region Game character related data processing
	////////////////////////////////////////////////
	/// clothesID and petID
	///////////////////////////////////////////////
	/// <summary>
	/// The selected character ID locally
	/// </summary>
	/// <value>The cur select hero identifier.</value>
	private static int curSelectHeroId;
	/// <summary>
	/// The setter raises RefreshCurSelectHero on every assignment, even when the value is
	/// unchanged.
	/// </summary>
	public static int CurSelectHeroId
	{
		get { return curSelectHeroId; }
		set
		{
			curSelectHeroId = value;
			if (RefreshCurSelectHero != null)
			{
				RefreshCurSelectHero(curSelectHeroId);
			}
		}
	}
	public delegate void CurSelectHeroHandler(int _heroId);
	public static CurSelectHeroHandler RefreshCurSelectHero;

	/// <summary>
	/// Local selected clothing ID
	/// </summary>
	/// <value>The cur select clothes identifier.</value>
	private static int curSelectClothesId;
	/// <summary>
	/// Setting the clothes also sets CurSelectHeroId from the clothes' hero, so hero listeners run
	/// before clothes listeners. The clothes id is stored in gameData.selectedHeroId, which setup
	/// reads back as a clothes id. gameData is not saved here.
	/// </summary>
	public static int CurSelectClothesId
	{
		get { return curSelectClothesId; }
		set
		{
			curSelectClothesId = value;
			CurSelectHeroId = HeroLoader.GetClothesIconByClothesId(curSelectClothesId).heroId;
			XmlSaveGameData.gameData.selectedHeroId = curSelectClothesId;
			if (RefreshCurSelectClothes != null)
			{
				RefreshCurSelectClothes(curSelectClothesId);
			}
		}
	}
	public delegate void CurSelectClothesHandler(int _heroId);
	public static CurSelectClothesHandler RefreshCurSelectClothes;

	/// <summary>
	/// Record temporary selection of clothing ectid
	/// </summary>
	/// <value>The temp select clothes identifier.</value>
	private static int tempSelectClothesId;
	/// <summary>
	/// Preview selection: the same chain as CurSelectClothesId, through TempSelectHeroId, but
	/// nothing is written to gameData.
	/// </summary>
	public static int TempSelectClothesId
	{
		get { return tempSelectClothesId; }
		set
		{
			tempSelectClothesId = value;
			TempSelectHeroId = HeroLoader.GetClothesIconByClothesId(tempSelectClothesId).heroId;
			if (RefreshTempSelectClotehs != null)
			{
				RefreshTempSelectClotehs(tempSelectClothesId);
			}
		}
	}
	public delegate void TempSelectClothesHandler(int clothesId);
	public static TempSelectClothesHandler RefreshTempSelectClotehs;

	/// <summary>
	///Record temporary selection of character ectid
	/// </summary>
	/// <value>The temp select clothes identifier.</value>
	private static int tempSelectHeroId;
	/// <summary>
	/// Raises RefreshTempSelectHero on each set; the TempSelectClothesId setter sets it as well.
	/// </summary>
	public static int TempSelectHeroId
	{
		get { return tempSelectHeroId; }
		set
		{
			tempSelectHeroId = value;
			if (RefreshTempSelectHero != null)
			{
				RefreshTempSelectHero(tempSelectHeroId);
			}
		}
	}
	public delegate void TempSelectHeroHandler(int heroId);
	public static TempSelectHeroHandler RefreshTempSelectHero;

	/// <summary>
	/// Whether the clothes are unlocked
	/// </summary>
	public static bool IsLockClothesById(int _clothesId)
	{
		// Returns true when an entry for this clothes has unlock 1, meaning the clothes is
		// available; a missing entry gives false.
		foreach (SaveHeroInfo _saveHeroInfo in XmlSaveGameData.gameData.saveHeroInfoList)
		{
			if (_saveHeroInfo.clothesId == _clothesId && _saveHeroInfo.unlock == 1)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// The first entry for this clothes decides; only tryPlay 1 returns true.
	/// </summary>
	public static bool IsTryPlayByClothesId(int _clothesId)
	{
		foreach (SaveHeroInfo _saveHeroInfo in XmlSaveGameData.gameData.saveHeroInfoList)
		{
			if (_saveHeroInfo.clothesId == _clothesId)
			{
				if (_saveHeroInfo.tryPlay == 1)
				{
					return true;
				}
				break;
			}
		}
		return false;
	}
	/// <summary>
	/// Sets tryPlay to -1 on the first matching entry; gameData is not saved here.
	/// </summary>
	public static void SetTryPlayFalseByClothesId(int _clothesId)
	{
		foreach (SaveHeroInfo _saveHeroInfo in XmlSaveGameData.gameData.saveHeroInfoList)
		{
			if (_saveHeroInfo.clothesId == _clothesId)
			{
				_saveHeroInfo.tryPlay = -1;
				break;
			}
		}
	}

	/// <summary>
	/// Pet ID selected locally
	/// </summary>
	/// <value>The cur select pet identifier.</value>
	private static int curSelectPetId;
	/// <summary>
	/// Stores the pet in gameData.selectedPetId and raises RefreshCurSelectPet; nothing is saved to
	/// disk here.
	/// </summary>
	public static int CurSelectPetId
	{
		get { return curSelectPetId; }
		set
		{
			curSelectPetId = value;
			XmlSaveGameData.gameData.selectedPetId = curSelectPetId;
			if (RefreshCurSelectPet != null)
			{
				RefreshCurSelectPet(curSelectPetId);
			}
		}
	}
	public delegate void CurSelectPetHandler(int _petId);
	public static CurSelectPetHandler RefreshCurSelectPet;
	/// <summary>
	/// Record temporary selection of pet ectid
	/// </summary>
	/// <value>The temp select pet identifier.</value>
	private static int tempSelectPetId;
	/// <summary>
	/// Preview pet selection: it only raises RefreshTempSelectPet and touches no save data.
	/// </summary>
	public static int TempSelectPetId
	{
		get { return tempSelectPetId; }
		set
		{
			tempSelectPetId = value;
			if (RefreshTempSelectPet != null)
			{
				RefreshTempSelectPet(tempSelectPetId);
			}
		}
	}
	public delegate void TempSelectPetHandler(int _petId);
	public static TempSelectPetHandler RefreshTempSelectPet;

	/// <summary>
	/// Whether the pet is unlocked
	/// </summary>
	public static bool IsLockPetById(int _petId)
	{
		// True when this pet's entry has unlock 1; a missing entry gives false.
		foreach (SavePetInfo _savePetInfo in XmlSaveGameData.gameData.savePetInfoList)
		{
			if (_savePetInfo.petId == _petId && _savePetInfo.unlock == 1)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// The first entry for this pet decides; only tryPlay 1 returns true.
	/// </summary>
	public static bool IsTryPlayPetByPetId(int _petId)
	{
		foreach (SavePetInfo _savePetInfo in XmlSaveGameData.gameData.savePetInfoList)
		{
			if (_savePetInfo.petId == _petId)
			{
				if (_savePetInfo.tryPlay == 1)
				{
					return true;
				}
				break;
			}
		}
		return false;
	}
	/// <summary>
	/// The parameter is compared with petId; the first matching pet gets tryPlay -1, which is not
	/// saved here.
	/// </summary>
	public static void SetTryPlayPetFalseByPetId(int _clothesId)
	{
		foreach (SavePetInfo _savePetInfo in XmlSaveGameData.gameData.savePetInfoList)
		{
			if (_savePetInfo.petId == _clothesId)
			{
				_savePetInfo.tryPlay = -1;
				break;
			}
		}
	}
	#endregion

	#region Data recorded after reading json Should be replaced
	public static string setting_helpinfo = string.Empty;
	/// <summary>
	/// These settings keep their initial values unless code elsewhere assigns them; nothing in this
	/// class changes them.
	/// </summary>
	public static string isEgame = "false";
	public static string shiedBag = "false";
	public static string diamandRelive = "true";
	public static string version = "51";
	public static int qudaoId = 0;


	[System.Obsolete("you can't use this dic")]
	private static Dictionary<string, int> hd;

	public delegate void ItemCountHandler();
	/// <summary>
	/// Raised after item counts change in ProductItemCount, ConsumeItemCount and
	/// ConsumeMoneyInGame, but not in SaveItemDiamandAndStar.
	/// </summary>
	public static ItemCountHandler RefreshItemCount;
	#endregion
	#region Lock Role Lock Pet
	/// <summary>
	/// Raised with each clothes id that SaveClothesLock unlocks, a companion clothes before the
	/// main one.
	/// </summary>
	public static LockClothesHandler RefreshLockClothes;
	/// <summary>
	/// Raised by SavePetLock with the unlocked pet id.
	/// </summary>
	public static LockPetHandler RefreshLockPet;
	public delegate void LockClothesHandler(int _clothesId);
	public delegate void LockPetHandler(int _petId);
	/// <summary>
	/// Lock up clothes (PET)
	///True lock success
	/// false The lock is invalid
	/// </summary>
	public static bool SaveClothesLock(int _clothesId)
	{
		// Unlocks the first entry with this clothes id, marks it with a red point and ends any
		// trial. Clothes 2000401 also unlocks 2000403, and 2000501 also unlocks 2000503; the
		// companion gets its own event, and one UnlockShowView pop shows both ids. Callers check
		// whether the clothes is already unlocked, so calling again shows the pop again. Returns
		// false and changes nothing when the id is not saved.
		foreach (SaveHeroInfo _saveHeroInfo in XmlSaveGameData.gameData.saveHeroInfoList)
		{
			if (_saveHeroInfo.clothesId == _clothesId)
			{
				_saveHeroInfo.unlock = 1;
				_saveHeroInfo.redPoint = 1;
				_saveHeroInfo.tryPlay = -1;
				if (_saveHeroInfo.clothesId == 2000401)
				{
					foreach (SaveHeroInfo _saveHeroInfoTemp in XmlSaveGameData.gameData.saveHeroInfoList)
					{
						if (_saveHeroInfoTemp.clothesId == 2000403)
						{
							_saveHeroInfoTemp.unlock = 1;
							_saveHeroInfoTemp.redPoint = 1;
							_saveHeroInfoTemp.tryPlay = -1;
							if (RefreshLockClothes != null)
							{
								RefreshLockClothes(_saveHeroInfoTemp.clothesId);
							}
							UIPopManager.ShowWindow(WindowID.WindowID_UnlockShowView, _clothesId, 2000403);
						}
					}
				}
				else if (_saveHeroInfo.clothesId == 2000501)
				{
					foreach (SaveHeroInfo _saveHeroInfoTemp in XmlSaveGameData.gameData.saveHeroInfoList)
					{
						if (_saveHeroInfoTemp.clothesId == 2000503)
						{
							_saveHeroInfoTemp.unlock = 1;
							_saveHeroInfoTemp.redPoint = 1;
							_saveHeroInfoTemp.tryPlay = -1;
							if (RefreshLockClothes != null)
							{
								RefreshLockClothes(_saveHeroInfoTemp.clothesId);
							}
							UIPopManager.ShowWindow(WindowID.WindowID_UnlockShowView, _clothesId, 2000503);
						}
					}
				}
				else
				{
					UIPopManager.ShowWindow(WindowID.WindowID_UnlockShowView, _clothesId);
				}
				// One save covers both the main clothes and any companion.
				XmlSaveGameData.Save();
				if (RefreshLockClothes != null)
				{
					RefreshLockClothes(_clothesId);
				}
				// Recomputes the menu red point from all clothes; since this entry's redPoint was
				// just set to 1, the result here is true.
				RedPointEvent(PointTypeEnum.lockHeroMain, GetHeroMainMenuRedPoint());
				return true;
			}

		}
		return false;
	}

	/// <summary>
	/// Clothes missing from the save count as having no red point.
	/// </summary>
	public static bool GetClothesRedPointByClothesId(int _clothesId)
	{
		foreach (SaveHeroInfo _saveHeroInfo in XmlSaveGameData.gameData.saveHeroInfoList)
		{
			if (_saveHeroInfo.clothesId == _clothesId)
			{
				return _saveHeroInfo.redPoint == 1 ? true : false;
			}
		}
		return false;
	}
	/// <summary>
	/// Clears the red point on every matching entry; gameData is not saved and the lockHeroMain red
	/// point is not recomputed here.
	/// </summary>
	public static void SaveClothesRedPointByClothesId(int _clothesId)
	{
		foreach (SaveHeroInfo _saveHeroInfo in XmlSaveGameData.gameData.saveHeroInfoList)
		{
			if (_saveHeroInfo.clothesId == _clothesId)
			{
				_saveHeroInfo.redPoint = 0;
			}
		}
	}
	/// <summary>
	/// Walks the configured clothes and returns true as soon as any clothes of this hero has a
	/// saved red point.
	/// </summary>
	public static bool GetHeroRedPointByHeroId(int _heroId)
	{
		foreach (ClothesIcon _clothesIcon in HeroLoader.clothesIconList)
		{
			if (_clothesIcon.heroId == _heroId)
			{
				if (GetClothesRedPointByClothesId(_clothesIcon.clothesId))
				{
					return true;
				}
			}
		}
		return false;
	}

	#region Hero Main Menu Red Dot
	/// <summary>
	/// True when any saved clothes has a red point; SaveClothesLock uses it to set the lockHeroMain
	/// flag.
	/// </summary>
	public static bool GetHeroMainMenuRedPoint()
	{
		foreach (SaveHeroInfo _saveHeroInfo in XmlSaveGameData.gameData.saveHeroInfoList)
		{
			if (_saveHeroInfo.redPoint == 1)
			{
				return true;
			}
		}
		return false;
	}
	#endregion

	/// <summary>
	///Lock pet(PET)
	///True lock success
	///False lock failed
	/// </summary>
	public static bool SavePetLock(int _petId)
	{
		// Unlocks the first entry with this pet id, saves, shows the unlock pop and raises
		// RefreshLockPet. Unlike SaveClothesLock, it sets no red point and leaves tryPlay alone.
		// Returns false when the id is not saved.
		foreach (SavePetInfo _savePetInfo in XmlSaveGameData.gameData.savePetInfoList)
		{
			if (_savePetInfo.petId == _petId)
			{
				_savePetInfo.unlock = 1;
				XmlSaveGameData.Save();
				UIPopManager.ShowWindow(WindowID.WindowID_UnlockShowView, _petId);
				if (RefreshLockPet != null)
				{
					RefreshLockPet(_petId);
				}
				return true;
			}
		}
		return false;
	}
	#endregion
	#region Acquire role and pet fragmentation
	/// <summary>
	/// Decides whether a pack or basic item may be offered. 4001008 is offered until pack 4001001
	/// has been bought once, and 4001001 and 4001003 until each is bought once. For 4001004,
	/// buyTimes holds the day of the month of the last purchase, and the pack is hidden while
	/// today's day of month equals it. Basic items 12000001 to 12000004 are offered until their
	/// saved level reaches the full level. 4001006 and 4001009 are offered while clothes 2000401 is
	/// not unlocked, and 4001007 and 4001010 while 2000701 is not.
	/// </summary>
	public static bool IsAllowShowBag(int bagId)
	{
		switch (bagId)
		{
			case 4001008:
				foreach (SaveBagBuyTimes _saveBagBuyTimes in XmlSaveGameData.gameData.saveBagBuyTimesList)
				{
					if (_saveBagBuyTimes.bagId == 4001001)
					{
						if (_saveBagBuyTimes.buyTimes >= 1)
						{
							return false;
						}
						else
						{
							return true;
						}
					}
				}
				break;
			case 4001001:
			case 4001003:
				foreach (SaveBagBuyTimes _saveBagBuyTimes in XmlSaveGameData.gameData.saveBagBuyTimesList)
				{
					if (_saveBagBuyTimes.bagId == bagId)
					{
						if (_saveBagBuyTimes.buyTimes >= 1)
						{
							return false;
						}
						else
						{
							return true;
						}
					}
				}
				break;
			case 4001004:
				foreach (SaveBagBuyTimes _saveBagBuyTimes in XmlSaveGameData.gameData.saveBagBuyTimesList)
				{
					if (_saveBagBuyTimes.bagId == bagId)
					{
						if (System.DateTime.Now.Day == _saveBagBuyTimes.buyTimes)
						{
							return false;
						}
						else
						{
							return true;
						}
					}
				}
				break;
			case 12000001:
			case 12000002:
			case 12000003:
			case 12000004:
				if (GetBasicItemLevelByBasicItemId(bagId) < HeroLoader.GetBasicItemFullLevelByBasicItemId(bagId))
				{
					return true;
				}
				else
				{
					return false;
				}
			case 4001006:
			case 4001009:
				return IsLockClothesById(2000401) ? false : true;
			case 4001007:
			case 4001010:
				return IsLockClothesById(2000701) ? false : true;
			case 4001002:
			case 4001005:
			case 4001011:
			case 4001016:
			case 4001017:
			case 4001018:
			case 4001019:
			case 4001020:
				return true;
			default:
				return false;
		}
		// Reached only when a purchase-record case found no record for the pack, so such a pack is
		// offered.
		return true;
	}
	/// <summary>
	/// Save the number of package purchases
	/// </summary>
	/// <param name="_bagId">Bag identifier.</param>
	public static void SaveBagBuyTimes(int _bagId)
	{
		// Pack 4001004 stores today's day of month instead of a count, which IsAllowShowBag
		// compares against; every other pack counts up. RefreshAfterBuyBag fires only for a known
		// pack id, and gameData is not saved here.
		foreach (SaveBagBuyTimes _saveBagBuyTimes in XmlSaveGameData.gameData.saveBagBuyTimesList)
		{
			if (_saveBagBuyTimes.bagId == _bagId)
			{
				if (_bagId == 4001004)
				{
					_saveBagBuyTimes.buyTimes = System.DateTime.Now.Day;
				}
				else
				{
					_saveBagBuyTimes.buyTimes++;
				}
				if (RefreshAfterBuyBag != null)
				{
					RefreshAfterBuyBag();
				}
				break;
			}
		}
	}
	public delegate void BuyBagAfterHandler();
	public static BuyBagAfterHandler RefreshAfterBuyBag;
	/// <summary>
	/// Runs after a stock increase. If the id is a fragment, the bag red point is set. Once the
	/// saved count reaches lockRole.value, the role in lockRole.key is unlocked: as clothes when
	/// HeroLoader knows that clothes id, otherwise as a pet. With a threshold of 30, stock going
	/// from 25 to 30 unlocks it, and later gains find it unlocked and skip. Returns true when the
	/// fragment has a saved entry.
	/// </summary>
	private static bool IsTriggerFragmentLockRole(int _fragmentId)
	{
		if (HeroLoader.IsFragmentContainById(_fragmentId))
		{
            GameSession.RedPointEvent(PointTypeEnum.bag, true); 
			foreach (SaveItemCount saveItemTemp in XmlSaveGameData.gameData.saveItemCountList)
			{
				if (saveItemTemp.itemId == _fragmentId)
				{
					InLerpHash lockRole = HeroLoader.GetFragmentIconById(_fragmentId).lockRole;
					if (saveItemTemp.count >= lockRole.value)
					{
						if (HeroLoader.IsContainClothesId(lockRole.key))
						{
							if (!IsLockClothesById(lockRole.key))
							{
								SaveClothesLock(lockRole.key);
							}
						}
						else
						{
							if (!IsLockPetById(lockRole.key))
							{
								SavePetLock(lockRole.key);
							}
						}
					}
					return true;
				}
			}
		}
		return false;
	}
	#endregion
	#region Acquire avatar
	/// <summary>
	/// True only when the first entry with this head id has unlock 1; a missing id gives false.
	/// </summary>
	public static bool IsLockHeadIconByheadId(int _headId)
	{
		foreach (SaveHeadIconInfo _saveHeadIconInfo in XmlSaveGameData.gameData.saveHeadIconList)
		{
			if (_saveHeadIconInfo.headIconId == _headId)
			{
				if (_saveHeadIconInfo.unlock == 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		return false;
	}
	#endregion
	/// <summary>
	/// Depending on the situation
	/// </summary>
	public static int GetConnectNetTimeDay()
	{
		return NetTime.GetNetTimeDay();
	}
	public static int GetLastSaveSignDay()
	{
		return XmlSaveGameData.gameData.lastSaveSignDay;
	}

	#region Treasure chest processing
	/// <summary>
	/// Open box queue
	/// </summary>
	/// <value>The open box queue.</value>
	private static Queue<BoxTypeEnum> openBoxQueue = new Queue<BoxTypeEnum>();
	/// <summary>
	/// Exposes the queue instance itself, so callers see and change the same queue that the
	/// AddopenBoxQueue overloads fill.
	/// </summary>
	public static Queue<BoxTypeEnum> OpenBoxQueue
	{
		get { return openBoxQueue; }
	}
	/// <summary>
	/// Add a chest
	/// </summary>
	/// <param name="_boxType">Box type.</param>
	public static void AddopenBoxQueue(BoxTypeEnum _boxType, SaveItemCount price, string _desc = null, string _afterStr = null)
	{
		// Enqueues the box and opens the box pop with the prize and texts; each call opens the pop
		// again, even when boxes are already queued.
		openBoxQueue.Enqueue(_boxType);
		UIPopManager.ShowWindow(WindowID.WindowID_OpenBoxPop, new openBoxMessage
		{
			prize = price,
			desc = _desc,
			afterStr = _afterStr
		});
	}
	public static void AddopenBoxQueue(BoxTypeEnum _boxType)
	{
		// Same as the overload above, without a prize message.
		openBoxQueue.Enqueue(_boxType);
		UIPopManager.ShowWindow(WindowID.WindowID_OpenBoxPop);
	}
	public static void AddopenBoxQueue(Queue<BoxTypeEnum> _boxTypeQue)
	{
		// Moves every box from the caller's queue, leaving it empty, then opens the in-run box pop
		// once. While isFirstXyyFragmentBox is 1, the pop also carries item 3000104 x5.
		while (_boxTypeQue.Count > 0)
		{
			openBoxQueue.Enqueue(_boxTypeQue.Dequeue());
		}
		if (isFirstXyyFragmentBox == 1)
		{
			UIPopManager.ShowWindow(WindowID.WindowID_OpenBoxPop, new openBoxMessage { prize = new SaveItemCount(3000104, 5), bInGame = true });
		}
		else
		{
			UIPopManager.ShowWindow(WindowID.WindowID_OpenBoxPop, new openBoxMessage { bInGame = true });
		}
	}
	/// <summary>
	/// Add game chest
	/// </summary>
	public static void AddBaoXiangFromGame(lanrivio.BoxTypeEnum _boxType)
	{
		// Subscribed in setup. Every call, even for an unlisted type, first counts toward luck
		// draw condition 4. The game's tiers map as JUNIOR to RandomFreshBox, MIDDLE to
		// RandomJuniorBox and SENIOR to RandomSeniorBox. Boxes go to openBoxQueueFromGame, which
		// is separate from openBoxQueue, and RefreshBox receives the mapped type.
		AddLuckDrawCondition_4();
		switch (_boxType)
		{
			case lanrivio.BoxTypeEnum.JUNIOR:
				openBoxQueueFromGame.Enqueue(BoxTypeEnum.RandomFreshBox);
				if (RefreshBox != null)
				{
					RefreshBox(BoxTypeEnum.RandomFreshBox);
				}

				break;
			case lanrivio.BoxTypeEnum.MIDDLE:
				openBoxQueueFromGame.Enqueue(BoxTypeEnum.RandomJuniorBox);
				if (RefreshBox != null)
				{
					RefreshBox(BoxTypeEnum.RandomJuniorBox);
				}

				break;
			case lanrivio.BoxTypeEnum.SENIOR:
				openBoxQueueFromGame.Enqueue(BoxTypeEnum.RandomSeniorBox);
				if (RefreshBox != null)
				{
					RefreshBox(BoxTypeEnum.RandomSeniorBox);
				}

				break;
			default:
				break;
		}
	}
	/// <summary>
	/// Boxes earned during a run; this class only adds to it.
	/// </summary>
	public static Queue<BoxTypeEnum> openBoxQueueFromGame = new Queue<BoxTypeEnum>();
	public delegate void BaoXiangHandler(BoxTypeEnum _type);
	public static BaoXiangHandler RefreshBox;
	#endregion

	#region Mission with information
	/// <summary>
	/// Load the task list by level
	/// </summary>
	public static List<InLerpTask> GetCurrentTaskLevelTaskIdList()
	{
		// Uses the first config entry whose level equals the player level; if none matches, the
		// list is empty.
		List<InLerpTask> inLerpTasks = new List<InLerpTask>();
		foreach (TaskLevelIcon _taskLevelIcon in HeroLoader.taskLevelIconList)
		{
			if (_taskLevelIcon.level == GetPlayerInfo().level)
			{
				foreach (InLerpTask _taskLevelId in _taskLevelIcon.taskArray)
				{
					inLerpTasks.Add(_taskLevelId);
				}
				break;
			}
		}
		return inLerpTasks;
	}
	/// <summary>
	/// Get mission schedule
	/// </summary>
	public static int GetTaskProgressByTaskId(int _taskId)
	{
		// Returns haveCount, which can exceed needCount; an unknown id gives 0.
		foreach (SaveTaskProgressInfo saveTaskProgress in XmlSaveGameData.gameData.saveTaskProgressInfoList)
		{
			if (saveTaskProgress.taskId == _taskId)
			{
				return saveTaskProgress.haveCount;
			}
		}
		return 0;
	}
	/// <summary>
	/// Returns the saved entry itself, or null when the id is unknown, so callers must check for
	/// null.
	/// </summary>
	public static SaveTaskProgressInfo GetSaveTaskProgressInfoByTaskId(int _taskId)
	{
		foreach (SaveTaskProgressInfo saveTaskProgress in XmlSaveGameData.gameData.saveTaskProgressInfoList)
		{
			if (saveTaskProgress.taskId == _taskId)
			{
				return saveTaskProgress;
			}
		}
		return null;
	}
	/// <summary>
	/// Mission schedule temp after clearing
	/// </summary>
	public static void ResetTaskTempProgressAfterSettlement()
	{
		// Zeroes the per-run baselines and keeps haveCount, so cumulative tasks start their deltas
		// from 0 in the next run.
		foreach (SaveTaskProgressInfo saveTaskProgress in XmlSaveGameData.gameData.saveTaskProgressInfoList)
		{
			saveTaskProgress.tempCount = 0;
		}
	}
	/// <summary>
	/// Save the task schedule after the game settlement
	/// </summary>
	public static void SaveTaskProgressAfterSettlement()
	{
		// Clears the baselines before saving, so the file is written with every tempCount at 0.
		ResetTaskTempProgressAfterSettlement();
		XmlSaveGameData.Save();
	}


	/// <summary>
	///refresh node data
	/// </summary>
	public static void InitTaskLevelDataByLevel(int _level)
	{
		// First marks every saved task inactive (needCount -1, counts 0). It then activates the
		// tasks of the first config entry for this level with their required counts. Config tasks
		// with no saved entry are skipped, and if no entry has this level, every task stays
		// inactive. gameData is not saved here; IsFinishTaskLevel saves after calling it.
		foreach (SaveTaskProgressInfo saveTaskProgress in XmlSaveGameData.gameData.saveTaskProgressInfoList)
		{
			saveTaskProgress.needCount = -1;
			saveTaskProgress.haveCount = 0;
			saveTaskProgress.tempCount = 0;
		}
		foreach (TaskLevelIcon _taskLevelIcon in HeroLoader.taskLevelIconList)
		{
			if (_taskLevelIcon.level == _level)
			{
				foreach (InLerpTask _task in _taskLevelIcon.taskArray)
				{
					foreach (SaveTaskProgressInfo saveTaskProgressTemp in XmlSaveGameData.gameData.saveTaskProgressInfoList)
					{
						if (saveTaskProgressTemp.taskId == _task.taskId)
						{
							saveTaskProgressTemp.needCount = _task.count;
							saveTaskProgressTemp.haveCount = 0;
							break;
						}
					}
				}
				break;
			}
		}
	}
	/// <summary>
	/// Whether the task is completed
	/// </summary>
	public static bool IsFinishTaskIconByTaskId(int _taskId)
	{
		// An inactive task with needCount -1 reports finished, since 0 >= -1; an unknown id
		// reports not finished.
		foreach (SaveTaskProgressInfo saveTaskProgress in XmlSaveGameData.gameData.saveTaskProgressInfoList)
		{
			if (saveTaskProgress.taskId == _taskId)
			{
				if (saveTaskProgress.haveCount >= saveTaskProgress.needCount)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Spend money directly into completion status
	/// </summary>
	public static bool JumpTask(InLerpTask inLerpTask)
	{
		// Pays jumpCost through the checked single-item ConsumeItemCount; on a shortfall it
		// returns false, and the purchase alert may open. After paying, haveCount is set to the
		// task's full count, listeners are told, gameData is saved and a level-up is tried.
		if (ConsumeItemCount(inLerpTask.jumpCost))
		{
			foreach (SaveTaskProgressInfo saveTaskProgress in XmlSaveGameData.gameData.saveTaskProgressInfoList)
			{
				if (saveTaskProgress.taskId == inLerpTask.taskId)
				{
					saveTaskProgress.haveCount = inLerpTask.count;
					if (RefreshTaskIcon != null)
					{
						RefreshTaskIcon(inLerpTask.taskId);
					}
				}
			}
			XmlSaveGameData.Save();
			IsFinishTaskLevel();
            // Runs after IsFinishTaskLevel, so the playerLevel red point ends cleared even when
            // that level-up has just set it.
            RedPointEvent(PointTypeEnum.playerLevel, false);
			return true;
		}
		return false;
	}
	#endregion

	#region Basic props purchase times and footprints 1-3
	/// <summary>
	/// A basic item with no saved level counts as level 1.
	/// </summary>
	public static int GetBasicItemLevelByBasicItemId(int _basicItemId)
	{
		foreach (SaveBasicItemLevel _saveBasicItemLevel in XmlSaveGameData.gameData.saveBasicItemLevelList)
		{
			if (_basicItemId == _saveBasicItemLevel.basicItemId)
			{
				return _saveBasicItemLevel.level;
			}
		}
		return 1;
	}
	/// <summary>
	/// Adds levels without checking the full level, and the event fires before the save. Returns
	/// false when the item is not saved.
	/// </summary>
	public static bool SaveBasicItemLevelByBasicItemId(int _basicItemId, int _addLevel)
	{
		foreach (SaveBasicItemLevel _saveBasicItemLevel in XmlSaveGameData.gameData.saveBasicItemLevelList)
		{
			if (_saveBasicItemLevel.basicItemId == _basicItemId)
			{
				_saveBasicItemLevel.level += _addLevel;

				if (RefreshUpgradeBasicItemLevel != null)
				{
					RefreshUpgradeBasicItemLevel(_basicItemId);
				}
				SaveItemCountData();
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Sets the level straight to the configured full level, then notifies and saves.
	/// </summary>
	public static bool SaveBasicItemLevelFullByBasicItemId(int _basicItemId)
	{
		foreach (SaveBasicItemLevel _saveBasicItemLevel in XmlSaveGameData.gameData.saveBasicItemLevelList)
		{
			if (_saveBasicItemLevel.basicItemId == _basicItemId)
			{
				_saveBasicItemLevel.level = HeroLoader.GetBasicItemFullLevelByBasicItemId(_basicItemId);
				if (RefreshUpgradeBasicItemLevel != null)
				{
					RefreshUpgradeBasicItemLevel(_basicItemId);
				}
				SaveItemCountData();
				return true;
			}
		}
		return false;
	}
	public delegate void UpgradItemBasicLevelHandler(int _basicItemId);
	public static UpgradItemBasicLevelHandler RefreshUpgradeBasicItemLevel;
	#endregion

	#region Activity pack
	#region Cool fish

	/// <summary>
	/// Determine if it is the first time to enter the boot
	/// 1: first
	/// -1: Second time or more
	/// </summary>
	public static int isFirstXyyFragmentBox
	{
		// A value of 1 means the first fragment box is still pending. The setter notifies
		// listeners with false only when the new value is not 1; setting 1 raises nothing.
		// gameData is not saved here.
		get { return XmlSaveGameData.gameData.isFirstXyyFragmentBox; }
		set
		{
			XmlSaveGameData.gameData.isFirstXyyFragmentBox = value;
			if (XmlSaveGameData.gameData.isFirstXyyFragmentBox != 1 && RefreshIsFirstXyyFragmentBox != null)
			{
				RefreshIsFirstXyyFragmentBox(false);
			}
		}
	}
	public static int isSecendXyyFragmentBox
	{
		// Follows the same rule as isFirstXyyFragmentBox, for the second fragment box flag.
		get { return XmlSaveGameData.gameData.isSecendXyyFragmentBox; }
		set
		{
			XmlSaveGameData.gameData.isSecendXyyFragmentBox = value;
			if (XmlSaveGameData.gameData.isSecendXyyFragmentBox != 1 && RefreshIsSecendXyyFragmentBox != null)
			{
				RefreshIsSecendXyyFragmentBox(false);
			}
		}
	}
	/// <summary>
	/// It is the first trigger chest
	/// Only used to determine the popup box as a fragment box of the cool sheep
	/// </summary>
	private static void InitXyyFragmentBox()
	{
		// Only turns the PlayerSession flag on while the first box is pending; it never turns it
		// off.
		if (isFirstXyyFragmentBox == 1)
		{
			PlayerSession.GetInstance().IsXyyFragmentBox = true;
		}
	}
	public static bool isRewardGet = false;
	public delegate void IsXyyFragmentBoxHandler(bool b);
	public static IsXyyFragmentBoxHandler RefreshIsFirstXyyFragmentBox;
	public static IsXyyFragmentBoxHandler RefreshIsSecendXyyFragmentBox;
	#endregion

	#region Open the main lobby activity window (every day will fire / login must open / every 5 ... 50 other)
	/// <summary>
	/// Add an active window queue
	/// </summary>
	public static Queue<WindowID> openActivityPopQueue = new Queue<WindowID>();
	/// <summary>
	/// Queues the window and shows it at once only when no queued window, this one included, is
	/// already showing; otherwise it waits until deleteActivityPopQueue reaches it.
	/// </summary>
	public static void AddActivityPopQueue(WindowID id)
	{
		openActivityPopQueue.Enqueue(id);
		bool isFirstPop = true;
		foreach (WindowID _id in openActivityPopQueue)
		{
			if (UIPopManager.showWindows.ContainsKey(_id))
			{
				isFirstPop = false;
				break;
			}
		}
		if (isFirstPop)
		{
			UIPopManager.ShowWindow(id);
		}
	}
	/// <summary>
	/// Queues the window and, when isOpenNow is true, shows it whatever else is open.
	/// </summary>
	public static void AddActivityPopQueue(WindowID id, bool isOpenNow)
	{
		openActivityPopQueue.Enqueue(id);
		if (isOpenNow)
		{
			UIPopManager.ShowWindow(id);
		}
	}
	/// <summary>
	/// Delete an active window queue
	/// </summary>
	public static void deleteActivityPopQueue(WindowID id)
	{
		// Removes the head only when it is the closed id, then shows whatever is now at the head.
		// With [A, B], closing A leaves [B] and shows B. Closing B while A is at the head leaves
		// the queue unchanged and shows A again.
		if (openActivityPopQueue.Count > 0 && id == openActivityPopQueue.ToArray()[0])
		{
			openActivityPopQueue.Dequeue();
		}
		if (openActivityPopQueue.Count > 0)
		{
			UIPopManager.ShowWindow(openActivityPopQueue.ToArray()[0]);
		}
	}
	#region Open popup window to open
	/// <summary>
	/// Whether to turn off all activity bubble window
	/// </summary>
	public static bool IsAllowOpenActivityPop()
	{
		// Activity pops are on only when isPopController is exactly 1.
		if (XmlSaveGameData.gameData.isPopController == 1)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Whether it is the first time (every 5 ... 50 other)
	/// </summary>
	public static bool IsEveryDayFirstEnterMainMenu()
	{
		// While pops are allowed, returns true once each time the day of month changes. The very
		// first call only clears isFirstSetpupForMainMenu and returns false without storing the
		// day, so a later call on the same day can return true. gameData is not saved here.
		if (IsAllowOpenActivityPop())
		{
			if (XmlSaveGameData.gameData.isFirstSetpupForMainMenu == 1)
			{
				XmlSaveGameData.gameData.isFirstSetpupForMainMenu = -1;
				return false;
			}
			if (XmlSaveGameData.gameData.isEveryDayEnterMainMenu != System.DateTime.Now.Day)
			{
				XmlSaveGameData.gameData.isEveryDayEnterMainMenu = System.DateTime.Now.Day;
				return true;
			}
			return false;
		}
		return false;
	}
	#endregion
	#region regulatory gift pack
	public static void RulesOpenBagDo()
	{
		// Passes a 50 in 100 gate, then makes a weighted pick of the pack. A result of 0 means no
		// pack; each of the five possible ids maps to its activity window.
		if (RulesIsAllowOpenBag())
		{
			int bagId = RulesGetBagIdByOpenRules();
			if (bagId != 0)
			{
				switch (bagId)
				{
					case 4001005:
						AddActivityPopQueue(WindowID.WindowID_Bag_CHONGZHI);
						break;
					case 4001002:
						AddActivityPopQueue(WindowID.WindowID_Bag_DAOJU);
						break;
					case 4001004:
						AddActivityPopQueue(WindowID.WindowID_Bag_MEIRI);
						break;
					case 4001001:
						AddActivityPopQueue(WindowID.WindowID_Bag_MYY);
						break;
					case 4001003:
						AddActivityPopQueue(WindowID.WindowID_Bag_XINSHOU);
						break;
				}
			}
		}
	}
	/// <summary>
	/// Is the gift bag allowed to be opened?
	/// </summary> 
	public static bool RulesIsAllowOpenBag()
	{
		// Random.Range(0, 100) gives 0 to 99, so values below 50 pass for half of the rolls.
		if (UnityEngine.Random.Range(0, 100) < 50)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Rule get gift bag according to level
	/// </summary>
	/// <returns>The bag identifier by open rules.</returns>
	public static int RulesGetBagIdByOpenRules()
	{
		// A weighted pick over a fresh table, where packs rejected by IsAllowShowBag get weight 0.
		// With weights 10, 0, 0, 0, 0, the total is 10 and the roll is 1 to 10. The first running
		// total of 10 meets the roll, so 4001001 is chosen. If 4001001 is rejected, the total is 0
		// and Random.Range(1, 1) returns 1. No running total then reaches 1, and the result is 0.
		int totalWight = 0;
		int rulesBagId = 0;
		InLerpHash[] openBag = new InLerpHash[] { new InLerpHash(4001001, 10), new InLerpHash(4001003, 0), new InLerpHash(4001004, 0), new InLerpHash(4001002, 0), new InLerpHash(4001005, 0) };
		foreach (InLerpHash tempInLerpHash in openBag)
		{
			if (!GameSession.IsAllowShowBag(tempInLerpHash.key))
			{
				tempInLerpHash.value = 0;
			}
			totalWight += tempInLerpHash.value;
		}
		int rulrRandom = UnityEngine.Random.Range(1, totalWight + 1);
		int tempTotalWight = 0;
		foreach (InLerpHash tempInLerpHash in openBag)
		{
			tempTotalWight += tempInLerpHash.value;
			if (tempTotalWight >= rulrRandom)
			{
				rulesBagId = tempInLerpHash.key;
				break;
			}
		}
		return rulesBagId;
	}
	#endregion
	#endregion
	#endregion
	#region Back to the lobby window

	public static void RebackMainmenu()
	{
	}
	#endregion
	#region
	/// <summary>
	/// Subscribed to refreshExpression in setup: 1 raises the happy event, -1 the sad one, and
	/// other values nothing.
	/// </summary>
	public static void PlayExpressionFormDll(int happyValue)
	{
		if (happyValue == 1 && RefreshExpressionHappy != null)
		{
			RefreshExpressionHappy();
		}
		if (happyValue == -1 && RefreshExpressionSad != null)
		{
			RefreshExpressionSad();
		}
	}
	public delegate void PlayExpressionHandler();
	public static PlayExpressionHandler RefreshExpressionHappy;
	public static PlayExpressionHandler RefreshExpressionSad;
	#endregion
	#region OnlyMainMenuPop
	/// <summary>
	/// Only raises RefreshOnlyShowMainMenuPop.
	/// </summary>
	public static void SetOnlyShowMainMenuTrue()
	{
		if (RefreshOnlyShowMainMenuPop != null)
		{
			RefreshOnlyShowMainMenuPop();
		}
	}
	public static OnlyShowMainMenuPopHandler RefreshOnlyShowMainMenuPop;
	public delegate void OnlyShowMainMenuPopHandler();
	#endregion
	#region Daily paid gift pack show
	/// <summary>
	/// Prizes from paid packs, added in the order they were granted.
	/// </summary>
	public static Queue<SaveItemCount> ShowPrizeQueue = new Queue<SaveItemCount>();

	public static void AddShowPrizeQueue(SaveItemCount _saveItem)
	{
		ShowPrizeQueue.Enqueue(_saveItem);
	}
	#endregion
	#region telephone
	/// <summary>
	/// Setting the number notifies listeners and then saves gameData at once.
	/// </summary>
	public static string TelNumber
	{
		get
		{
			return XmlSaveGameData.gameData.telNumber;
		}
		set
		{
			XmlSaveGameData.gameData.telNumber = value;
			if (RefreshTelNumber != null)
			{
				RefreshTelNumber();
			}
			XmlSaveGameData.Save();
		}
	}
	public static TelNumberHander RefreshTelNumber;
	public delegate void TelNumberHander();
	#endregion
	#region Daily lottery
	public static int GetLuckDrawTimes()
	{
		return XmlSaveGameData.gameData.luckDrawTimes;
	}
	/// <summary>
	/// Resets the daily state when the day of month changes, then allows at most 5 draws per day,
	/// each gated by a counter earned since the last draw. The first draw is free. The second needs
	/// condition 2 at 2 or more, counted per run in InitUseItemData; the third needs condition 4
	/// (boxes from AddBaoXiangFromGame). The fourth needs condition 5 (the RefreshPassThroughFuBen
	/// event), and the fifth condition 3. After one draw, starting two runs allows the second. The
	/// reset is not saved here.
	/// </summary>
	public static bool bAllowLuckDraw()
	{
		if (XmlSaveGameData.gameData.luckDrawDay != System.DateTime.Now.Day)
		{
			XmlSaveGameData.gameData.luckDrawDay = System.DateTime.Now.Day;
			XmlSaveGameData.gameData.luckDrawTimes = 0;

			XmlSaveGameData.gameData.luckDrawCondition_2 = 0;
			XmlSaveGameData.gameData.luckDrawCondition_3 = 0;
			XmlSaveGameData.gameData.luckDrawCondition_4 = 0;
			XmlSaveGameData.gameData.luckDrawCondition_5 = 0;
		}
		if (XmlSaveGameData.gameData.luckDrawDay == System.DateTime.Now.Day && XmlSaveGameData.gameData.luckDrawTimes < 5)
		{
			if (XmlSaveGameData.gameData.luckDrawTimes == 0)
			{
				return true;
			}
			else if (XmlSaveGameData.gameData.luckDrawTimes == 1 && XmlSaveGameData.gameData.luckDrawCondition_2 >= 2)
			{
				return true;
			}
			else if (XmlSaveGameData.gameData.luckDrawTimes == 2 && XmlSaveGameData.gameData.luckDrawCondition_4 >= 1)
			{
				return true;
			}
			else if (XmlSaveGameData.gameData.luckDrawTimes == 3 && XmlSaveGameData.gameData.luckDrawCondition_5 >= 1)
			{
				return true;
			}
			else if (XmlSaveGameData.gameData.luckDrawTimes == 4 && XmlSaveGameData.gameData.luckDrawCondition_3 >= 1)
			{
				return true;
			}
		}

		return false;
	}
	/// <summary>
	/// Counts a draw and zeroes all four counters, so the next draw's condition must be earned
	/// anew; nothing is saved here.
	/// </summary>
	public static void AddLuckDrawTimes()
	{
		XmlSaveGameData.gameData.luckDrawTimes++;
		XmlSaveGameData.gameData.luckDrawCondition_2 = 0;
		XmlSaveGameData.gameData.luckDrawCondition_3 = 0;
		XmlSaveGameData.gameData.luckDrawCondition_4 = 0;
		XmlSaveGameData.gameData.luckDrawCondition_5 = 0;
	}
	/// <summary>
	/// Incremented by InitUseItemData at each run start.
	/// </summary>
	public static void AddLuckDrawCondition_2()
	{
		XmlSaveGameData.gameData.luckDrawCondition_2++;
	}
	public static void AddLuckDrawCondition_3()
	{
		XmlSaveGameData.gameData.luckDrawCondition_3++;
	}
	/// <summary>
	/// Incremented by AddBaoXiangFromGame for each box event.
	/// </summary>
	public static void AddLuckDrawCondition_4()
	{
		XmlSaveGameData.gameData.luckDrawCondition_4++;
	}
	/// <summary>
	/// Subscribed to RefreshPassThroughFuBen in setup.
	/// </summary>
	public static void AddLuckDrawCondition_5()
	{
		XmlSaveGameData.gameData.luckDrawCondition_5++;
	}
	#endregion

	#region Payback interface script bag interface call
	#region Meiyangyang package
	/// <summary>
	/// On a successful payment for pack 4001001, reports the result to AccountManager and records
	/// the purchase. It then unlocks clothes 2000501, which also unlocks 2000503 through
	/// SaveClothesLock, grants the items, and previews 2000501 through TempSelectClothesId.
	/// </summary>
	public static void MYYSuccess()
	{
		Dictionary<string, string> pairs = new Dictionary<string, string>();
		pairs.Add("美羊羊礼包支付结果", "支付成功");
		AccountManager.getInstance().AccountBagBuySuccess(pairs);


		SaveBagBuyTimes(4001001);
		MYYPrizeHero();
		MYYPrizeItem();
		TempSelectClothesId = 2000501;
	}
	/// <summary>
	/// Reports a failed or cancelled payment through the same AccountManager call with a different
	/// result text; nothing is granted.
	/// </summary>
	public static void MYYFailure()
	{
		Dictionary<string, string> pairs = new Dictionary<string, string>();
		pairs.Add("美羊羊礼包支付结果", "支付取消或失败");
		AccountManager.getInstance().AccountBagBuySuccess(pairs);
	}
	private static void MYYPrizeHero()
	{
		GameSession.SaveClothesLock(2000501);
	}
	/// <summary>
	/// Grants all the items in one ProductItemCount call, which means one save and one
	/// RefreshItemCount, then queues each item for the prize display.
	/// </summary>
	private static void MYYPrizeItem()
	{
		SaveItemCount[] saveItemCount = new SaveItemCount[3]{
			new SaveItemCount(3000002, 20),
			new SaveItemCount(3000001, 1000),
			new SaveItemCount(3000007, 5),
			};
		ProductItemCount(saveItemCount);
		foreach (SaveItemCount item in saveItemCount)
		{
			AddShowPrizeQueue(item);
		}
	}
	#endregion
	#region recharge package

	/// <summary>
	/// Pack 4001005: reports, records the purchase, then grants the items.
	/// </summary>
	public static void CHONGZHISuccess()
	{
		Dictionary<string, string> pairs = new Dictionary<string, string>();
		pairs.Add("充值礼包支付结果", "支付成功");
		AccountManager.getInstance().AccountBagBuySuccess(pairs);
		SaveBagBuyTimes(4001005);
		CHONGZHIPrizeItem();
	}
	public static void CHONGZHIFailure()
	{
		Dictionary<string, string> pairs = new Dictionary<string, string>();
		pairs.Add("充值礼包支付结果", "支付取消或失败");
		AccountManager.getInstance().AccountBagBuySuccess(pairs);
	}
	/// <summary>
	/// Grants 3000002 x250 and 3000001 x20000 in one batch and queues both for display.
	/// </summary>
	private static void CHONGZHIPrizeItem()
	{
		SaveItemCount[] saveItemCount = new SaveItemCount[2]{
			new SaveItemCount(3000002, 250),
			new SaveItemCount(3000001, 20000),
		};
		ProductItemCount(saveItemCount);

		foreach (SaveItemCount item in saveItemCount)
		{
			AddShowPrizeQueue(item);
		}
	}
	#endregion
	#region tool package
	/// <summary>
	/// Pack 4001002 follows the same report, record, grant sequence.
	/// </summary>
	public static void DAOJUSuccess()
	{
		Dictionary<string, string> pairs = new Dictionary<string, string>();
		pairs.Add("道具礼包支付结果", "支付成功");
		AccountManager.getInstance().AccountBagBuySuccess(pairs);
		SaveBagBuyTimes(4001002);
		DAOJUPrizeItem();
	}
	public static void DAOJUFailure()
	{
		Dictionary<string, string> pairs = new Dictionary<string, string>();
		pairs.Add("道具礼包支付结果", "支付取消或失败");
		AccountManager.getInstance().AccountBagBuySuccess(pairs);
	}
	private static void DAOJUPrizeItem()
	{
		// Grants five consumables in one batch, then queues each for display.
		SaveItemCount[] saveItemCount = new SaveItemCount[5]{
			new SaveItemCount(3000007, 30),
			new SaveItemCount(3000004,10),
			new SaveItemCount(3000003, 10),
			new SaveItemCount(3000006, 10),
			new SaveItemCount(3000005, 10),
			};
		ProductItemCount(saveItemCount);
		foreach (SaveItemCount item in saveItemCount)
		{
			AddShowPrizeQueue(item);
		}
	}
	#endregion
	#region new gift package
	/// <summary>
	/// Pack 4001003 follows the same report, record, grant sequence.
	/// </summary>
	public static void XINSHOUSuccess()
	{
		Dictionary<string, string> pairs = new Dictionary<string, string>();
		pairs.Add("新手礼包支付结果", "支付成功");
		AccountManager.getInstance().AccountBagBuySuccess(pairs);
		SaveBagBuyTimes(4001003);
		XINSHOUPrizeItem();
	}
	public static void XINSHOUFailure()
	{
		Dictionary<string, string> pairs = new Dictionary<string, string>();
		pairs.Add("新手礼包支付结果", "支付取消或失败");
		AccountManager.getInstance().AccountBagBuySuccess(pairs);
	}
	private static void XINSHOUPrizeItem()
	{
		SaveItemCount[] saveItemCount = new SaveItemCount[3]{
			new SaveItemCount(3000007, 5),
			new SaveItemCount(3000001, 1000),
			new SaveItemCount(3000002, 10),
		};
		ProductItemCount(saveItemCount);
		foreach (SaveItemCount item in saveItemCount)
		{
			AddShowPrizeQueue(item);
		}
	}
	#endregion
	#region daily gift pack
	/// <summary>
	/// Pack 4001004: SaveBagBuyTimes stores today's day of month, which hides the pack for the rest
	/// of that day.
	/// </summary>
	public static void MEIRISuccess()
	{
		Dictionary<string, string> pairs = new Dictionary<string, string>();
		pairs.Add("每日礼包支付结果", "支付成功");
		AccountManager.getInstance().AccountBagBuySuccess(pairs);
		SaveBagBuyTimes(4001004);
		MEIRIPrizeItem();
	}
	public static void MEIRIFailure()
	{
		Dictionary<string, string> pairs = new Dictionary<string, string>();
		pairs.Add("每日礼包支付结果", "支付取消或失败");
		AccountManager.getInstance().AccountBagBuySuccess(pairs);
	}
	private static void MEIRIPrizeItem()
	{
		SaveItemCount[] saveItemCount = new SaveItemCount[3]{
			new SaveItemCount(3000001, 2000),
			new SaveItemCount(3000002, 20),
			new SaveItemCount(3000007, 5)
			};
		ProductItemCount(saveItemCount);
		foreach (SaveItemCount item in saveItemCount)
		{
			AddShowPrizeQueue(item);
		}
	}
	#endregion
	#endregion

	#region Small red dot
	/// <summary>
	/// Raised after every RedPointEvent call, with no argument; listeners read the states through
	/// GetRedPointState.
	/// </summary>
	public static RedPointHandler RefreshRedPointHandler;
	public delegate void RedPointHandler();
	/// <summary>
	/// Stores the flag for the given type as 1 or 0 in gameData, which is not saved here, and
	/// always notifies listeners, even for a type the switch does not handle.
	/// </summary>
	public static void RedPointEvent(PointTypeEnum type, bool b)
	{
		switch (type)
		{
			case PointTypeEnum.playerLevel:
				XmlSaveGameData.gameData.playerLevelProgress = (b) ? 1 : 0;
				break;
			case PointTypeEnum.sign:
				XmlSaveGameData.gameData.signProgress = (b) ? 1 : 0;
				break;
			case PointTypeEnum.luckdraw:
				XmlSaveGameData.gameData.luckdrawProgress = (b) ? 1 : 0;
				break;
			case PointTypeEnum.lockHeroMain:
				XmlSaveGameData.gameData.lockHeroMainProgress = (b) ? 1 : 0;
				break;
			case PointTypeEnum.activity:
				XmlSaveGameData.gameData.activityProgress = (b) ? 1 : 0;
				break;
			case PointTypeEnum.bag:
				XmlSaveGameData.gameData.bagProgress = (b) ? 1 : 0;
				break;
		}
		DetectRedPoint();
	}
	public static void DetectRedPoint()
	{
		if (RefreshRedPointHandler != null)
		{
			RefreshRedPointHandler();
		}

	}
	/// <summary>
	/// Reads the stored flags; a type not listed gives false.
	/// </summary>
	public static bool GetRedPointState(PointTypeEnum type)
	{
		switch (type)
		{
			case PointTypeEnum.playerLevel:
				return (XmlSaveGameData.gameData.playerLevelProgress == 1) ? true : false;
			case PointTypeEnum.sign:
				return (XmlSaveGameData.gameData.signProgress == 1) ? true : false;
			case PointTypeEnum.lockHeroMain:
				return (XmlSaveGameData.gameData.lockHeroMainProgress == 1) ? true : false;
			case PointTypeEnum.luckdraw:
				return (XmlSaveGameData.gameData.luckdrawProgress == 1) ? true : false;
			case PointTypeEnum.activity:
				return (XmlSaveGameData.gameData.activityProgress == 1) ? true : false;
			case PointTypeEnum.bag:
				return (XmlSaveGameData.gameData.bagProgress == 1) ? true : false;
		}
		return false;
	}
	#endregion
	#region NewbieApproachSocity
	public static int selfDistance = 0;
	public static int selfScore = 0;
	public static int selfStar = 0;
	/// <summary>
	/// PlayerPrefs key prefix: the slots are the prefix plus 0 to 4, and the prefix plus index
	/// holds the next slot to write.
	/// </summary>
	private static string DistanceForRobatStr = "DistanceForRobat_";
	/// <summary>
	/// Ring buffer of the last five distances. A missing index reads as 0, and after slot 4 the
	/// index wraps to 0, so the sixth save overwrites the first.
	/// </summary>
	public static void SaveDistanceForRobat(int _saveDistance)
	{
		int index = PlayerPrefs.GetInt(DistanceForRobatStr + "index");
		PlayerPrefs.SetInt(DistanceForRobatStr + index, _saveDistance);
		index++;
		if (index > 4)
		{
			index = 0;
		}
		PlayerPrefs.SetInt(DistanceForRobatStr + "index", index);
	}
	/// <summary>
	/// Reads slots from 0 upward while the stored value is above 0, stopping at the first zero or
	/// missing slot. Only slots 0 to 4 are written, so at most five are read. The average uses
	/// integer division: 300, 500 and 400 give 400. With no stored distance, the result is 0.
	/// </summary>
	public static int GetAvgDistanceForRobat()
	{
		List<int> saveDistanceList = new List<int>();
		for (int i = 0; PlayerPrefs.GetInt(DistanceForRobatStr + i) > 0; i++)
		{
			saveDistanceList.Add(PlayerPrefs.GetInt(DistanceForRobatStr + i));
		}
		if (saveDistanceList.Count > 0)
		{
			int avgDistanceTemp = 0;
			foreach (int distanceTemp in saveDistanceList)
			{
				avgDistanceTemp += distanceTemp;
			}
			return (avgDistanceTemp / saveDistanceList.Count);
		}
		return 0;
	}
	/// <summary>
	/// Same read as the average; returns 0 when nothing is stored.
	/// </summary>
	public static int GetMaxDistanceForRobat()
	{
		List<int> saveDistanceList = new List<int>();
		for (int i = 0; PlayerPrefs.GetInt(DistanceForRobatStr + i) > 0; i++)
		{
			saveDistanceList.Add(PlayerPrefs.GetInt(DistanceForRobatStr + i));
		}
		int maxDis = 0;
		if (saveDistanceList.Count > 0)
		{
			foreach (int distanceTemp in saveDistanceList)
			{
				if (distanceTemp > maxDis)
				{
					maxDis = distanceTemp;
				}
			}
		}
		return maxDis;
	}
	/// <summary>
	/// Takes the midpoint of average and best and adds a random bonus; int Random.Range excludes
	/// the upper bound. A midpoint below 200 gets 500 to 1999 added, so with no history the result
	/// is 500 to 1999. An average of 400 and best of 500 give 450 plus 10 to 199, so 460 to 649.
	/// </summary>
	public static int GetRealDistanceForRobat()
	{
		int avgDis = GetAvgDistanceForRobat();
		int maxDis = GetMaxDistanceForRobat();
		int avgDisTemp = (avgDis + maxDis) / 2;
		if (avgDisTemp < 200)
		{
			avgDisTemp += UnityEngine.Random.Range(500, 2000);
		}
		else
		{
			avgDisTemp += UnityEngine.Random.Range(10, 200);
		}
		return avgDisTemp;

	}
	#endregion
}
