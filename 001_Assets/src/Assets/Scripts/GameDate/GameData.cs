/*
 * Holds one player's saved game state as public fields and lists of save records, and InitData
 * fills those lists with defaults for a new save. InitData walks each catalog list on HeroLoader,
 * appends one record per entry, then sets that record's fields through the last index. Some
 * defaults come from GameSession calls: switching player info, setting up level tasks from
 * savePlayerInfo.level, and checking a clothes lock. The lists are never cleared, so calling
 * InitData twice on one instance appends a second set of records.
 */
using UnityEngine;
using System.Collections.Generic;


/*游戏存储数据格式*/
public class GameData {

	public string key;					//GamePrefsËùÊ¹ÓÃµÄÖ÷key

	/*µ±Ç°ÓÎÏ·Ë÷Òý*/
	public int selectedHeroId;
	
	/*µ±Ç°×°±¸µÄÑ±ÓÑ±àºÅ*/
	public int selectedPetId;
	
	/*¼ÇÂ¼ÉÏÒ»´ÎµÄÇ©µ½ÈÕÆÚ*/
	public int lastSaveSignDay = 0;
	
	/*¼ÇÂ¼¼ÇÂ¼ÊÇ·ñÃ¿Ìì½øÈëÓÎÏ·¼ÆÊý*/
	public int isEveryDayEnterMainMenu = 0;
	
	/*¼ÇÂ¼³é½±Ê±¼ä(ÌìÊý)*/
	public int luckDrawDay;
	
	/*¼ÇÂ¼³é½±´ÎÊý*/
	public int luckDrawTimes;
	
	/*¼ÇÂ¼Ô¤Áô³é½±Ìõ¼þ*/
	public int luckDrawCondition_2 = 0;
	
	/*¼ÇÂ¼Ô¤Áô³é½±Ìõ¼þ*/
	public int luckDrawCondition_3 = 0;
	
	/*¼ÇÂ¼Ô¤Áô³é½±Ìõ¼þ*/
	public int luckDrawCondition_4 = 0;
	
	/*¼ÇÂ¼Ô¤Áô³é½±Ìõ¼þ*/
	public int luckDrawCondition_5 = 0;
	
	/*¼ÇÂ¼ÓÃ»§ÊÖ»úºÅ*/
	public string telNumber;
	
	/*¼ÇÂ¼Ç±Ë®ÅÅÐÐ°ñµÄºÃ·þ×°*/
	public int rankClothesId;
	
	/*¼ÇÂ¼°²×°ºóµÄÂ¢ÀÈ±£»¤½øÈëÓÎÏ·*/
	/*-1 Î´±£»¤ »òÊÇ´ÓÒÆ¶¯¶ËIOS×¸°ü½øÈëÓÎÏ·£¬ 1 ±»±£»¤*/
	public int installfornewpop;
	
	/*¼ÇÂ¼Æ·Å¾¼ÆÊý£¬Ã¿´ÎÏÔÊ¾¹ã¸æ+1£¬ÊÓÆµ¹ã¸æ ½øÈëÓÎÏ·Ê±ºò+1*/
	public int entergame_everytime = 0;
	
	/*¼ÇÂ¼³É³¤ÀàÈÎÎñÁìÈ¡½ø¶È*/
	public int playerLevelProgress = 0;
	
	/*¼ÇÂ¼Ç©µ½ÈÎÎñÁìÈ¡½ø¶È*/
	public int signProgress = 0;
	
	/*¼ÇÂ¼»ý¼«ÈÎÎñÁìÈ¡½ø¶È*/
	public int activityProgress = 0;
	
	/*¼ÇÂ¼³é½±ÈÎÎñÁìÈ¡½ø¶Èg */
	public int luckdrawProgress = 0;
		
	/*¼ÇÂ¼ÒÑÑ¡¶¨>=1¸ö½ÇÉ«»¹¿É½âËøµÄÏÂ±êÀ²*/
	public int lockHeroMainProgress = 0;
	
	/*¼ÇÂ¼±³°üÈÎÎñÁìÈ¡½ø¶È*/
	public int bagProgress = 0;
	
	/*Ó¢ÐÛ×´Ì¬Ö÷ÒªÐÅÏ¢*/
	public List<SaveHeroInfo> saveHeroInfoList = new List<SaveHeroInfo>();
	
	/*Ñ±ÓÑÐÅÏ¢×´Ì¬*/
	public List<SavePetInfo> savePetInfoList = new List<SavePetInfo>();
	
	/*×°±¸ÎïÆ·,*/
	public List<SaveItemCount> saveItemCountList = new List<SaveItemCount>();
	
	/*¼ÇÂ¼¹ºÂò±³°ü²¹³ä°å¸±°ü´ÎÊý*/
	public List<SaveBagBuyTimes> saveBagBuyTimesList = new List<SaveBagBuyTimes>();
	
	/*¼ÇÂ¼Ç©µ½ÐÅÏ¢*/
	public List<SaveSignInfo> saveSignInfoList = new List<SaveSignInfo>();
	
	/*¼ÇÂ¼Í·Ïñ×´Ì¬*/
	public List<SaveHeadIconInfo> saveHeadIconList = new List<SaveHeadIconInfo>();
	
	/*¼ÇÂ¼Íæ¼ÒÐÅÏ¢¼°Í·Ïñ£¬ÐÇÐÇ*/
	public SavePlayerInfo savePlayerInfo = new SavePlayerInfo();
	
	/*¼ÇÂ¼ÈÎÎñ½ø¶È*/
	public List<SaveTaskProgressInfo> saveTaskProgressInfoList = new List<SaveTaskProgressInfo>();
	
	/*¼ÇÂ¼Íæ¼ÒÊôÐÔ,ÓÃÓÚ¼ÇÂ¼»ù´¡µÀ¾ßÉý¼¶ÐÅÏ¢*/
	public List<SaveBasicItemLevel> saveBasicItemLevelList = new List<SaveBasicItemLevel>();
	
	/*±£´æÒ»Ð©ÒýµÀÐÍµÄÈÎÎñ*/
	
	public int iFirstEnterGameOpenBox = 1;//³õ´Î½øÈëÓÎÏ·ÈÎÎñ
	public int isFirstXyyFragmentBox = 1;//°ÛÐ¼Ñå¶ÌÆ¬³õ´Î±¬³ö±¦Ïä1
	public int isSecendXyyFragmentBox = 1;//°ÛÐ¼Ñå¶ÌÆ¬³õ´Î±¬³ö±¦Ïä2
	public int isPopController = 1;//³õ´Î¼ÓÔØÏÔÊ¾±³°ü¶¯»­
	public int isFirstSetpupForMainMenu = 1;//³õ´ÎÎªÓÎÏ·µÄÖ÷²Ëµ¥
	public int isFirstSetpupForDataEye = 1;//³õ´ÎÎªÒýµÀÐÍËùÓÐÊý¾Ý¼á³Ö£¨102£©
	
	public int guideTile = 1;//¼ÇÂ¼¿ªÊ¼Êý¾ÝÒýµÀ×Ö·û´®		
	
	public string jsondata = string.Empty;
	
	public GameData () {
		
	}
	
	/*ÓÎÏ·Êý¾Ý³õÊ¼»¯*/
	public void InitData () {
		/*Ä¬ÈÏÓ¢ÐÛ*/
		this.selectedHeroId = 2000101;
		/*Ä¬ÈÏÑ±ÓÑ*/
		this.selectedPetId = 7000001;
		
		//³õÊ¼»¯µÀ¾ßÊý×é
		try {
			// Exceptions from the item and fragment loops are swallowed, so a failure partway
			// through leaves saveItemCountList partly filled while the later loops still run.
			foreach (ItemIcon item in HeroLoader.itemIconList) {
				this.saveItemCountList.Add(new SaveItemCount(item.itemId, 0));
				if (item.itemId == 3000007) {
					// Every item starts at count 0 and three IDs get larger starting counts:
					// 3000007 gets 20, 3000002 gets 50 and 3000001 gets 1000.
					this.saveItemCountList[this.saveItemCountList.Count - 1].count = 20;
				}
				if (item.itemId == 3000002) {
					this.saveItemCountList[this.saveItemCountList.Count - 1].count = 50;
				}
				if (item.itemId == 3000001) {
					this.saveItemCountList[this.saveItemCountList.Count - 1].count = 1000;
				}
			}
			foreach (FragmentIcon item in HeroLoader.fragmentIconList) {
				// Fragments go into the same list as items, with fragmentId stored in itemId.
				this.saveItemCountList.Add(new SaveItemCount());
				this.saveItemCountList[this.saveItemCountList.Count - 1].itemId = item.fragmentId;
				
				//3000101 °ÛÐ¼Ñå¶ÌÆ¬¡¾»Ê°ÝÖ®Ñå¡¿
				if (item.fragmentId == 3000101) {
					// The flag starts at 1 and becomes -1 only when the fragment catalog contains
					// 3000101.
					this.iFirstEnterGameOpenBox = -1;
				}
			}
		} catch {
		}
		
		
		/*³õÊ¼»¯´òÔì·þ×°ÍÆ»úµÄÊý¾Ý*/
		foreach (ClothesIcon item in HeroLoader.clothesIconList) {
			// Records are made per clothes entry, not per hero, so a hero with several clothes
			// gets several records, each copying unlock and tryPlay from the catalog.
			this.saveHeroInfoList.Add(new SaveHeroInfo());
			this.saveHeroInfoList[this.saveHeroInfoList.Count-1].clothesId = item.clothesId;
			this.saveHeroInfoList[this.saveHeroInfoList.Count-1].heroId = item.heroId;
			this.saveHeroInfoList[this.saveHeroInfoList.Count-1].unlock = item.unlock;
			this.saveHeroInfoList[this.saveHeroInfoList.Count-1].tryPlay = item.tryPlay;
		}
		/*³õÊ¼»¯´òÔìÑ±ÓÑÊý¾Ý*/
		foreach (PetIcon item in HeroLoader.petIconList) {
			this.savePetInfoList.Add(new SavePetInfo());
			this.savePetInfoList[this.savePetInfoList.Count-1].petId = item.petId;
			this.savePetInfoList[this.savePetInfoList.Count-1].unlock = item.unlock;
			this.savePetInfoList[this.savePetInfoList.Count-1].tryPlay = item.tryPlay;
		}
		/*³õÊ¼»¯Ç©µ½Êý¾Ý*/
		foreach (SignBarIcon item in HeroLoader.signBarIconList) {
			this.saveSignInfoList.Add(new SaveSignInfo());
			// Every sign entry starts with isSign set to -1.
			this.saveSignInfoList[this.saveSignInfoList.Count-1].signID = item.signbarId;
			//-1 Î´ÁìÈ¡ 1 ÒÑÁìÈ¡
			this.saveSignInfoList[this.saveSignInfoList.Count-1].isSign = -1;
		}
		try {
			// This call shares a try block with the head icon loop, so if it throws,
			// saveHeadIconList stays empty and the exception is swallowed.
			GameSession.SwitchPlayerInfo(savePlayerInfo, DKSocialPlayer.SwitchPlayerInfo);
			/*³õÊ¼»¯Í·Ïñ*/
			foreach (PlayerHeadIcon item in HeroLoader.playerHeadIconList) {
				this.saveHeadIconList.Add(new SaveHeadIconInfo());
				this.saveHeadIconList[this.saveHeadIconList.Count-1].headIconId = item.headId;
				// A head icon is unlocked (1) when its price key is 0 and locked (-1) otherwise;
				// for example, a price key of 0 gives 1.
				this.saveHeadIconList[this.saveHeadIconList.Count-1].unlock = (item.price.key==0)?1:-1;
			}
		} catch {
		}
		
		//³õÊ¼»¯ÈÎÎñ½ø¶È
		foreach (TaskIcon item in HeroLoader.taskIconList) {
			// Each task record starts from zeros and keeps the catalog's once value.
			this.saveTaskProgressInfoList.Add(new SaveTaskProgressInfo(item.taskId, 0, item.once, 0, 0));
		}
		
		//³õÊ¼»¯Íæ¼ÒÊôÐÔ£¬»ù´¡µÀ¾ßÐÅÏ¢
		//ÏÂÃæÕâ¾ä»°ÊÇ³õÊ¼»¯³É³¤ÈÎÎñ½ø¶È½Úµã
		GameSession.InitTaskLevelDataByLevel(this.savePlayerInfo.level);
		
		//³õÊ¼»¯»ù´¡µÀ¾ßÐÅÏ¢
		foreach (BasicItemIcon basicItemTmp in HeroLoader.basicItemIconList) {
			// Every basic item starts at level 1.
			this.saveBasicItemLevelList.Add(new SaveBasicItemLevel());
			this.saveBasicItemLevelList[this.saveBasicItemLevelList.Count-1].basicItemId = basicItemTmp.basicItemId;
			this.saveBasicItemLevelList[this.saveBasicItemLevelList.Count-1].level = 1;
		}
		
		//³õÊ¼»¯±³°üÐÅÏ¢
		foreach (BagIcon bagIcon in HeroLoader.bagIconList) {
			this.saveBagBuyTimesList.Add(new SaveBagBuyTimes());
			this.saveBagBuyTimesList[this.saveBagBuyTimesList.Count-1].bagId = bagIcon.bagId;
			this.saveBagBuyTimesList[this.saveBagBuyTimesList.Count-1].buyTimes = 0;
			// Bag 4001001 starts with buyTimes 1 instead of 0 when
			// GameSession.IsLockClothesById(2000501) returns true; every other bag stays at 0.
			if(bagIcon.bagId==4001001 && GameSession.IsLockClothesById(2000501))//Çé¹²çîê«¹º°üÊÇ·ñÉÏËø£¬
				this.saveBagBuyTimesList[this.saveBagBuyTimesList.Count-1].buyTimes = 1;//Ôö¼ÓÒ»¸ö¸±°üÊý¡£
		}
	}
	
	//ÉêÇë±à¼­×´Ì¬µÄÇé¹²Í·Ïñ×´Ì¬Ê¹ÓÃµ½¡£
	private int IsLockHeadIcon(int _headId){
		// Maps head IDs 1 to 10 to fixed EncryptedPlayerPrefs keys and returns the stored int; any
		// other ID returns 10 without reading prefs.
		int temp = 0;
		switch(_headId){
			case 1: 
				temp = EncryptedPlayerPrefs.GetInt("HeadImage_CZ");
				break;
			case 2: 
				temp = EncryptedPlayerPrefs.GetInt("HeadImage_FYY");
				break;
			case 3: 
				temp = EncryptedPlayerPrefs.GetInt("HeadImage_HTL");
				break;
			case 4: 
				temp = EncryptedPlayerPrefs.GetInt("HeadImage_HUITAL");
				break;
			case 5: 
				temp = EncryptedPlayerPrefs.GetInt("HeadImage_LYY");
				break;
			case 6: 
				temp = EncryptedPlayerPrefs.GetInt("HeadImage_MYY");
				break;
			case 7: 
				temp = EncryptedPlayerPrefs.GetInt("HeadImage_NYY");
				break;
			case 8: 
				temp = EncryptedPlayerPrefs.GetInt("HeadImage_XHH");
				break;
			case 9: 
				temp = EncryptedPlayerPrefs.GetInt("HeadImage_XXX");
				break;
			case 10: 
				temp = EncryptedPlayerPrefs.GetInt("HeadImage_XYY");
				break;
			default	: 
				return 10;
		}
		return temp;
	}
}
