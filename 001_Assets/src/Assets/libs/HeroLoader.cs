/*
 * Builds the game's static catalog in public static lists: heroes, outfits, pets, skills,
 * fragments, shop bundles, items, upgradeable power-ups, sign-in rewards, avatars, boxes, daily
 * tasks, drop items, lucky-draw prizes and pop-up bundles. It also offers lookups and prefab
 * builders over those lists. setup() must run once before any other member, because every lookup
 * is a linear scan that finds nothing in an empty list. Calling setup() twice appends a second
 * copy of every row, and the first-match scans keep returning the first copy. Rows refer to one
 * another by integer id, and the two weighted draws combine several tables with GameSession's lock
 * answers. Each builder loads a prefab by its Resources path, instantiates it and usually returns
 * it inactive for the caller to place and show.
 */
using System.Collections.Generic;
using UnityEngine;
using lanrivio;

/// <summary>
/// All members are static, so every list is process-wide shared state that any caller can read or
/// change. Nothing here synchronises access. The Resources.Load and Instantiate calls used below
/// must run on Unity's main thread.
/// </summary>
public static class HeroLoader
{
    /// <summary>
    /// Hero rows, kept in display order. CreateUISelectHeroIconList numbers its picker items by
    /// this order. clothesIdArray[0] of each row is what the default-outfit checks treat as that
    /// hero's default outfit.
    /// </summary>
    public static List<HeroIcon>  heroIconList  = new List<HeroIcon>();
    /// <summary>
    /// Pet rows, matched by petId. CreateUISelectPetIconList numbers its picker items in this
    /// list's order, which is also petId order with the current rows.
    /// </summary>
    public static List<PetIcon>   petIconList   = new List<PetIcon>();
    /// <summary>
    /// Outfit rows, the most cross-referenced table. Heroes point into it through clothesIdArray,
    /// and each row points onward through heroId, skillIdArray and throwItemId. Its three prefab
    /// paths feed the portrait, display and model builders.
    /// </summary>
    public static List<ClothesIcon>      clothesIconList   = new List<ClothesIcon>();
    /// <summary>
    /// Outfit skills, matched by clothesSkillId against ClothesIcon.skillIdArray. The ids here run
    /// from 14000000 to 14000006.
    /// </summary>
    public static List<ClothesSkillIcon> clothesSkillIconList   = new List<ClothesSkillIcon>();
    /// <summary>
    /// Pet skills 14000010 to 14000017, matched against PetIcon.skillArray. They are searched
    /// separately from the outfit skills even though the two id ranges sit next to each other.
    /// </summary>
    public static List<PetSkillIcon> petSkillIconList   = new List<PetSkillIcon>();
    /// <summary>
    /// Fragment rows. lockRole ties each fragment id to the outfit or pet it belongs to, and
    /// LuckDrawPrizeByBoxType hands out these ids as box rewards.
    /// </summary>
    public static List<FragmentIcon>  fragmentIconList    = new List<FragmentIcon>();
    /// <summary>
    /// Shop bundles keyed by bagId. The same ids, 4001001 to 4001005, reappear as popId values in
    /// newPopIconList.
    /// </summary>
    public static List<BagIcon>  bagIconList    = new List<BagIcon>();
    /// <summary>
    /// Currency packs keyed by rechargeId. buyItem holds the item id and amount a pack delivers.
    /// </summary>
    public static List<RechargeIcon>  rechargeList   = new List<RechargeIcon>();
    /// <summary>
    /// Consumables bought with a currency. GetItemPrizeByItemId searches this list by the item
    /// received (buyDaoJu.itemId), not by buyId.
    /// </summary>
    public static List<BuyDaoJuIcon>  buyDaoJuIconList   = new List<BuyDaoJuIcon>();
    /// <summary>
    /// Display rows that map item ids for the two currencies and five consumables to names and shop
    /// icon prefabs.
    /// </summary>
    public static List<ItemIcon>      itemIconList   = new List<ItemIcon>();
    /// <summary>
    /// Upgradeable power-ups. Each lifeArray holds one entry per upgrade level, and the level
    /// methods read it with the level that GameSession reports.
    /// </summary>
    public static List<BasicItemIcon> basicItemIconList  = new List<BasicItemIcon>();
    /// <summary>
    /// Rewards for a thirty-day sign-in run, one row per day in day order.
    /// </summary>
    public static List<SignBarIcon>  signBarIconList   = new List<SignBarIcon>();
    /// <summary>
    /// A ten-row reward cycle built from the same SignBarIcon type but with all three texts empty.
    /// </summary>
    public static List<SignBarIcon>  repeatSignBarIconList   = new List<SignBarIcon>();
    /// <summary>
    /// Avatar rows. Lookups match headId, and the list is not kept in head-number order.
    /// </summary>
    public static List<PlayerHeadIcon> playerHeadIconList   = new List<PlayerHeadIcon>();
    /// <summary>
    /// One row per box type, giving the display name, the 3D model prefab path and the UI icon
    /// prefab path.
    /// </summary>
    public static List<OpenBoxIcon>  openBoxIconList    = new List<OpenBoxIcon>();
    /// <summary>
    /// Task definitions. Each desc holds a {0} placeholder that GetTaskDesc fills with a progress
    /// string.
    /// </summary>
    public static List<TaskIcon>  taskIconList    = new List<TaskIcon>();
    /// <summary>
    /// Daily-task levels numbered 1 to 49, each naming three tasks with targets and rewards. Its
    /// Count is what GetTaskLevelMax returns.
    /// </summary>
    public static List<TaskLevelIcon>  taskLevelIconList    = new List<TaskLevelIcon>();
    /// <summary>
    /// Drop items that an outfit can carry through ClothesIcon.throwItemId.
    /// </summary>
    public static List<ThrowItemIcon>  throwItemIconList    = new List<ThrowItemIcon>();
    /// <summary>
    /// Lucky-draw rows for two channels. The GetXingYunPrize methods filter these rows by qudaoId
    /// and fall back to channel 0.
    /// </summary>
    public static List<XingYunPrizeIcon>  xingYunPrizeIconList   = new List<XingYunPrizeIcon>();
    /// <summary>
    /// First-stage box table: for each box type, the weight of each BoxPrizeType.
    /// </summary>
    public static List<OpenBoxPrizeTypeIcon>  openBoxPrizeTypeIconList    = new List<OpenBoxPrizeTypeIcon>();
    /// <summary>
    /// Second-stage box table: for each box type and prize type, a weight per amount.
    /// </summary>
    public static List<OpenBoxPrizeCountIcon>  openBoxPrizeCountIconList   = new List<OpenBoxPrizeCountIcon>();
    /// <summary>
    /// Pop-up bundle rows keyed by popId, mixing paid bundles with free rewards.
    /// </summary>
    public static List<NewPopIcon> newPopIconList   = new List<NewPopIcon>();
    /// <summary>
    /// Fills every list by appending rows and never clears anything first. Most rows are built by
    /// adding an empty object and then assigning fields through index Count - 1, which is always
    /// the row just appended. The rest are built by a single constructor call. Row order matters
    /// wherever a list is walked cumulatively or turned into UI order. Ids must stay unique within
    /// a list, because every lookup returns the first match.
    /// </summary>
    public static void setup()
    {
        #region 角色Id=====>英雄组件
        // Heroes are not in id order. 1000007 is first and gets order 0 in the hero picker, and
        // 1000002 is last and gets order 7.
        heroIconList.Add(new HeroIcon());
        heroIconList[heroIconList.Count - 1].heroId=1000007;
        heroIconList[heroIconList.Count - 1].name="小灰灰";
        // uiSelectIconUrl is a Resources path without an extension. CreateUISelectHeroIconList
        // instantiates it as the picker entry, and it must carry a RectTransform because that
        // method resizes it.
        heroIconList[heroIconList.Count - 1].uiSelectIconUrl="UIMainMenu/PlayerInfo/R_XHH";
        // The first id is the hero's default outfit. GetDefaultClothesIdByHeroId,
        // IsDefaultClothes, IsLockDefaultClothes, GetUnLockTips and GetUnLockClothesId all read
        // index 0. Every array must therefore hold at least one id, and each id needs a row in
        // clothesIconList to show up in CreateClothesListByHeroId.
        heroIconList[heroIconList.Count - 1].clothesIdArray=new int[]{2000701,2000702};
        heroIconList.Add(new HeroIcon());
        heroIconList[heroIconList.Count - 1].heroId=1000004;
        heroIconList[heroIconList.Count - 1].name="懒羊羊";
        heroIconList[heroIconList.Count - 1].uiSelectIconUrl="UIMainMenu/PlayerInfo/R_LYY";
        // Three outfits: CreateClothesListByHeroId(1000004) returns displays for 2000401, 2000402
        // and 2000403 in that order, with the default first.
        heroIconList[heroIconList.Count - 1].clothesIdArray=new int[]{2000401,2000402,2000403};
        heroIconList.Add(new HeroIcon());
        heroIconList[heroIconList.Count - 1].heroId=1000005;
        heroIconList[heroIconList.Count - 1].name="美羊羊";
        heroIconList[heroIconList.Count - 1].uiSelectIconUrl="UIMainMenu/PlayerInfo/R_MYY";
        heroIconList[heroIconList.Count - 1].clothesIdArray=new int[]{2000501,2000502,2000503};
        heroIconList.Add(new HeroIcon());
        heroIconList[heroIconList.Count - 1].heroId=1000001;
        heroIconList[heroIconList.Count - 1].name="喜羊羊";
        heroIconList[heroIconList.Count - 1].uiSelectIconUrl="UIMainMenu/PlayerInfo/R_XYY";
        heroIconList[heroIconList.Count - 1].clothesIdArray=new int[]{2000101,2000102,2000103};
        heroIconList.Add(new HeroIcon());
        heroIconList[heroIconList.Count - 1].heroId=1000003;
        heroIconList[heroIconList.Count - 1].name="沸羊羊";
        heroIconList[heroIconList.Count - 1].uiSelectIconUrl="UIMainMenu/PlayerInfo/R_FYY";
        heroIconList[heroIconList.Count - 1].clothesIdArray=new int[]{2000301,2000302,2000303};
        heroIconList.Add(new HeroIcon());
        heroIconList[heroIconList.Count - 1].heroId=1000006;
        heroIconList[heroIconList.Count - 1].name="暖羊羊";
        heroIconList[heroIconList.Count - 1].uiSelectIconUrl="UIMainMenu/PlayerInfo/R_NYY";
        // A one-element array, so this hero's only outfit is also its default. Every
        // default-outfit check for outfit 2000601 compares it with itself.
        heroIconList[heroIconList.Count - 1].clothesIdArray=new int[]{2000601};
        heroIconList.Add(new HeroIcon());
        heroIconList[heroIconList.Count - 1].heroId=1000008;
        heroIconList[heroIconList.Count - 1].name="小灰灰";
        heroIconList[heroIconList.Count - 1].uiSelectIconUrl="UIMainMenu/PlayerInfo/R_XXX2";
        heroIconList[heroIconList.Count - 1].clothesIdArray=new int[]{2000801,2000802};
        heroIconList.Add(new HeroIcon());
        heroIconList[heroIconList.Count - 1].heroId=1000002;
        heroIconList[heroIconList.Count - 1].name="慢羊羊";
        heroIconList[heroIconList.Count - 1].uiSelectIconUrl="UIMainMenu/PlayerInfo/R_CZ";
        // The last hero row, with a single outfit 2000201. That outfit is also the only row
        // besides 2000701 created with tryPlay = 1.
        heroIconList[heroIconList.Count - 1].clothesIdArray=new int[]{2000201};
        #endregion

        #region 服装已解锁1  未解锁 -1
        // Each outfit's heroId must name a hero whose clothesIdArray lists this clothesId. The
        // unlock helpers go from outfit to hero through heroId, then back to the default through
        // clothesIdArray[0].
        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000101;
        clothesIconList[clothesIconList.Count - 1].heroId=1000001;
        // The only outfit row created with unlock = 1; every other outfit row starts at -1.
        clothesIconList[clothesIconList.Count - 1].unlock=1;
        clothesIconList[clothesIconList.Count - 1].HP=1;
        // An empty array, so CreateSkillListByClothesId returns an empty list for 2000101.
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{};
        // 0 matches no row in throwItemIconList, so a drop-item lookup for it returns null.
        // GetClothesThrowItemIdByClothesId also returns 0 for an unknown outfit, so the two cases
        // look alike.
        clothesIconList[clothesIconList.Count - 1].throwItemId=0;
        clothesIconList[clothesIconList.Count - 1].name="喜羊羊";
        // Three prefab paths per outfit. clothesUrl is the ClothesIconDisplay built by
        // CreateClothesListByHeroId, heroUrl is the portrait from RectHeroIcon, and model3DUrl is
        // the HeroInfo model from the two hero-model builders.
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Xyy";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_XYY";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/XYY";
        // GetUnLockTips returns one of these two strings depending on the default outfit's state.
        // Every outfit row here uses the same pair of texts.
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        // The only outfit built with the parameterless InLerpHash constructor; every other row
        // passes an id and a number.
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash();
        // clotheLevel values across the outfit rows stay between 1 and 4, the range RectLevelIcon
        // has frame prefabs for.
        clothesIconList[clothesIconList.Count - 1].clotheLevel=1;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000102;
        clothesIconList[clothesIconList.Count - 1].heroId=1000001;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=2;
        // Skill ids refer to clothesSkillIconList. An id with no skill row would be skipped
        // silently by CreateSkillListByClothesId.
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000001};
        clothesIconList[clothesIconList.Count - 1].throwItemId=0;
        clothesIconList[clothesIconList.Count - 1].name="春节喜羊羊";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Xyy_cj";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_XYY3";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/XYY_CJ";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(5300002,5);//成语大会
        clothesIconList[clothesIconList.Count - 1].clotheLevel=2;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000103;
        clothesIconList[clothesIconList.Count - 1].heroId=1000001;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=2;
        // 14000000 appears only on this outfit; it is the outfit skill row with the HP-plus-one
        // text.
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000000};
        clothesIconList[clothesIconList.Count - 1].throwItemId=0;
        clothesIconList[clothesIconList.Count - 1].name="特战喜羊羊";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Xyy_tz";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_XYY2";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/XYY_TZ";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(5300001//保安团
            ,0);
        clothesIconList[clothesIconList.Count - 1].clotheLevel=2;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000201;
        clothesIconList[clothesIconList.Count - 1].heroId=1000002;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        // tryPlay is assigned on this row and on 2000701 only; the other outfits keep the field's
        // default value.
        clothesIconList[clothesIconList.Count - 1].tryPlay=1;
        clothesIconList[clothesIconList.Count - 1].HP=2;
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000001,14000002};
        // 36006 is the drop-item row with sceneItem 0 and a cdTime of 35.
        clothesIconList[clothesIconList.Count - 1].throwItemId=36006;
        clothesIconList[clothesIconList.Count - 1].name="慢羊羊";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Cz";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_CZ";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/CZ";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(5300001//保安团
            ,0);
        clothesIconList[clothesIconList.Count - 1].clotheLevel=3;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000301;
        clothesIconList[clothesIconList.Count - 1].heroId=1000003;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=1;
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000005};
        // 36005 is the drop-item row whose cdTime is 50.
        clothesIconList[clothesIconList.Count - 1].throwItemId=36005;
        clothesIconList[clothesIconList.Count - 1].name="沸羊羊";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Fyy";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_FYY";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/FYY";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(5300002//成语大会
            ,2);
        clothesIconList[clothesIconList.Count - 1].clotheLevel=1;

        clothesIconList.Add(new ClothesIcon());
        //2000301-沸羊羊 2000302-春节沸羊羊 2000303-特战沸羊羊
        clothesIconList[clothesIconList.Count - 1].clothesId=2000302;
        // The three rows for hero 1000003 (2000301, 2000302, 2000303) match that hero's
        // clothesIdArray in the same order.
        clothesIconList[clothesIconList.Count - 1].heroId=1000003;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=2;
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000005};
        clothesIconList[clothesIconList.Count - 1].throwItemId=36002;
        clothesIconList[clothesIconList.Count - 1].name="新春沸羊羊";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Fyy_cj";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_FYY2";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/FYY_CJ";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(5300001,0);//保安团
        clothesIconList[clothesIconList.Count - 1].clotheLevel=2;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000303;
        clothesIconList[clothesIconList.Count - 1].heroId=1000003;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=2;
        // Two skill ids, so CreateSkillListByClothesId(2000303) yields tips for 14000005 and then
        // 14000001.
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000005,14000001};
        clothesIconList[clothesIconList.Count - 1].throwItemId=0;
        clothesIconList[clothesIconList.Count - 1].name="特战沸羊羊";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Fyy_tz";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_FYY3";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/FYY_TZ";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(5300001,//保安团
            0);
        clothesIconList[clothesIconList.Count - 1].clotheLevel=2;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000401;
        clothesIconList[clothesIconList.Count - 1].heroId=1000004;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=2;
        // 14000004 is the outfit skill row whose text gives a 50% chance; all three outfits of
        // hero 1000004 carry it together with 14000001.
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000001,14000004};
        clothesIconList[clothesIconList.Count - 1].throwItemId=36002;
        clothesIconList[clothesIconList.Count - 1].name="懒羊羊";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Lyy";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_LYY";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/LYY";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        // Unlock pair with id 1111 and 15; 2000701 uses the same id 1111 with 20.
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(1111,15);
        clothesIconList[clothesIconList.Count - 1].clotheLevel=3;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000402;
        clothesIconList[clothesIconList.Count - 1].heroId=1000004;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=3;
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000001,14000004};
        clothesIconList[clothesIconList.Count - 1].throwItemId=36001;
        clothesIconList[clothesIconList.Count - 1].name="新春懒羊羊";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Lyy_cj";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_LYY3";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/LYY_CJ";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(3000002//宝石
            ,80);//玩家获得宝石80个
        clothesIconList[clothesIconList.Count - 1].clotheLevel=3;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000403;
        clothesIconList[clothesIconList.Count - 1].heroId=1000004;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=3;
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000001,14000004};
        clothesIconList[clothesIconList.Count - 1].throwItemId=36003;
        clothesIconList[clothesIconList.Count - 1].name="特战懒羊羊";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Lyy_tz";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_LYY2";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/LYY_TZ";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(5323001,//5323001:和伯伯打电话
            0);
        clothesIconList[clothesIconList.Count - 1].clotheLevel=3;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000501;
        clothesIconList[clothesIconList.Count - 1].heroId=1000005;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=2;
        // 14000006 is the other 50% outfit skill, carried by all three outfits of hero 1000005.
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000001,14000006};
        clothesIconList[clothesIconList.Count - 1].throwItemId=36004;
        clothesIconList[clothesIconList.Count - 1].name="美羊羊";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Myy";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_MYY";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/MYY";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(4001001,
            0);
        clothesIconList[clothesIconList.Count - 1].clotheLevel=3;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000502;
        clothesIconList[clothesIconList.Count - 1].heroId=1000005;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=3;
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000001,14000006};
        clothesIconList[clothesIconList.Count - 1].throwItemId=36001;
        clothesIconList[clothesIconList.Count - 1].name="新春美羊羊";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Myy_cj";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_MYY3";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/MYY_CJ";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(3000002//宝石
            ,80);//获得宝石80个
        clothesIconList[clothesIconList.Count - 1].clotheLevel=3;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000503;
        clothesIconList[clothesIconList.Count - 1].heroId=1000005;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=3;
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000001,14000006};
        clothesIconList[clothesIconList.Count - 1].throwItemId=36003;
        clothesIconList[clothesIconList.Count - 1].name="特战美羊羊";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Myy_tz";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_MYY2";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/MYY_TZ";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(5323001,//5323001:和伯伯打电话
            0);
        clothesIconList[clothesIconList.Count - 1].clotheLevel=3;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000601;
        clothesIconList[clothesIconList.Count - 1].heroId=1000006;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=2;
        // This outfit has only the double-jump skill 14000001 and drop item 36003, the shield
        // drop.
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000001};
        clothesIconList[clothesIconList.Count - 1].throwItemId=36003;
        clothesIconList[clothesIconList.Count - 1].name="暖羊羊";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Nyy";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_NYY";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/NYY";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(5300002,//5300002 成语大会  7
            7);
        clothesIconList[clothesIconList.Count - 1].clotheLevel=2;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000701;
        clothesIconList[clothesIconList.Count - 1].heroId=1000007;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        // The second row created with tryPlay = 1, both on outfits whose skills are 14000001 and
        // 14000002.
        clothesIconList[clothesIconList.Count - 1].tryPlay=1;
        clothesIconList[clothesIconList.Count - 1].HP=2;
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000001,14000002};
        clothesIconList[clothesIconList.Count - 1].throwItemId=36006;
        clothesIconList[clothesIconList.Count - 1].name="小灰灰";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Xhh";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_XHH";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/XHH";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(1111,20);
        // clotheLevel 4 appears only on the two outfits of hero 1000007, so only they use
        // RectLevelIcon's fourth frame.
        clothesIconList[clothesIconList.Count - 1].clotheLevel=4;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000702;
        clothesIconList[clothesIconList.Count - 1].heroId=1000007;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=3;
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000001,14000002};
        clothesIconList[clothesIconList.Count - 1].throwItemId=36007;
        clothesIconList[clothesIconList.Count - 1].name="新春小灰灰";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Xhh_cj";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_XHH2";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/XHH_CJ";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(3000002//宝石
            ,80);//玩家获得80个宝石
        clothesIconList[clothesIconList.Count - 1].clotheLevel=4;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000801;
        // Outfits 2000801 and 2000802 belong to hero 1000008, whose clothesIdArray lists them in
        // this order.
        clothesIconList[clothesIconList.Count - 1].heroId=1000008;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=2;
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000001,14000004};
        clothesIconList[clothesIconList.Count - 1].throwItemId=36002;
        clothesIconList[clothesIconList.Count - 1].name="小香香";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Xxx";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_XXX";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/XXX";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(5300001,//保安团
            0);
        clothesIconList[clothesIconList.Count - 1].clotheLevel=3;

        clothesIconList.Add(new ClothesIcon());
        clothesIconList[clothesIconList.Count - 1].clothesId=2000802;
        clothesIconList[clothesIconList.Count - 1].heroId=1000008;
        clothesIconList[clothesIconList.Count - 1].unlock=-1;
        clothesIconList[clothesIconList.Count - 1].HP=3;
        clothesIconList[clothesIconList.Count - 1].skillIdArray=new int[]{14000001,14000004};
        clothesIconList[clothesIconList.Count - 1].throwItemId=36004;
        clothesIconList[clothesIconList.Count - 1].name="新春小香香";
        clothesIconList[clothesIconList.Count - 1].clothesUrl="UIMainMenu/ClothesPrefab/Clothes_Xxx_cj";
        clothesIconList[clothesIconList.Count - 1].heroUrl="UIMainMenu/PlayerInfo/R_XXX2";
        clothesIconList[clothesIconList.Count - 1].model3DUrl="Hero/XXX_CJ";
        clothesIconList[clothesIconList.Count - 1].unLockDefaultClothesTips="解锁角色";
        clothesIconList[clothesIconList.Count - 1].unLockSelfClothesTips="解锁";
        clothesIconList[clothesIconList.Count - 1].unLockContionals=new InLerpHash(3000002//宝石
            ,80);//玩家获得80个宝石
        clothesIconList[clothesIconList.Count - 1].clotheLevel=3;
        #endregion

        #region 宠物已解锁1 未解锁 -1
        // Pet rows are in petId order, 7000001 to 7000005, so the pet picker's order index equals
        // petId minus 7000001.
        petIconList.Add(new PetIcon());
        petIconList[petIconList.Count - 1].petId=7000001;
        petIconList[petIconList.Count - 1].name = "喜喜";
        // Only 7000001 starts with unlock = 1. The other four are the pets whose fragments,
        // 3000201 to 3000204, the box draw hands out.
        petIconList[petIconList.Count - 1].unlock = 1;
        petIconList[petIconList.Count - 1].attackType = SummonAttackType.DianDan;
        petIconList[petIconList.Count - 1].life = 18;
        // cd is a float. Rows 7000002 and 7000003 use 1.5f, and the whole numbers elsewhere
        // convert implicitly.
        petIconList[petIconList.Count - 1].cd = 2;
        petIconList[petIconList.Count - 1].uiSelectIconUrl = "UIMainMenu/PetIconPrefab/xixi_icon";
        petIconList[petIconList.Count - 1].model3DModelUrl = "Pet/Pet_xixi";
        // Skill ids refer to petSkillIconList. CreateSkillListByPetId builds one tip per id, in
        // this array's order.
        petIconList[petIconList.Count - 1].skillArray = new int[] { 14000014, 14000015 };
        petIconList[petIconList.Count - 1].petLevel=1;

        petIconList.Add(new PetIcon());
        petIconList[petIconList.Count - 1].petId=7000002;
        petIconList[petIconList.Count - 1].name = "美美";
        petIconList[petIconList.Count - 1].unlock = -1;
        petIconList[petIconList.Count - 1].attackType =SummonAttackType.DianDan;
        petIconList[petIconList.Count - 1].life = 25;
        petIconList[petIconList.Count - 1].cd = 1.5f;
        petIconList[petIconList.Count - 1].uiSelectIconUrl = "UIMainMenu/PetIconPrefab/meimei_icon";
        petIconList[petIconList.Count - 1].model3DModelUrl = "Pet/Pet_meimei";
        petIconList[petIconList.Count - 1].skillArray = new int[] { 14000010, 14000015 };
        petIconList[petIconList.Count - 1].petLevel = 2;

        petIconList.Add(new PetIcon());
        petIconList[petIconList.Count - 1].petId=7000003;
        petIconList[petIconList.Count - 1].name = "蛋蛋";
        petIconList[petIconList.Count - 1].unlock = -1;
        petIconList[petIconList.Count - 1].attackType = SummonAttackType.JiPao;
        petIconList[petIconList.Count - 1].life = 25;
        petIconList[petIconList.Count - 1].cd = 1.5f;
        petIconList[petIconList.Count - 1].uiSelectIconUrl = "UIMainMenu/PetIconPrefab/dandan_icon";
        petIconList[petIconList.Count - 1].model3DModelUrl = "Pet/Pet_dandan";
        petIconList[petIconList.Count - 1].skillArray = new int[] { 14000011, 14000016 };
        petIconList[petIconList.Count - 1].petLevel = 2;

        petIconList.Add(new PetIcon());
        petIconList[petIconList.Count - 1].petId=7000004;
        petIconList[petIconList.Count - 1].name = "打打";
        petIconList[petIconList.Count - 1].unlock = -1;
        // tryPlay = 1 is set on 7000004 and 7000005 only.
        petIconList[petIconList.Count - 1].tryPlay = 1;
        petIconList[petIconList.Count - 1].attackType =SummonAttackType.QuanTao;
        petIconList[petIconList.Count - 1].life = 25;
        petIconList[petIconList.Count - 1].cd = 1;
        petIconList[petIconList.Count - 1].uiSelectIconUrl = "UIMainMenu/PetIconPrefab/dada_icon";
        petIconList[petIconList.Count - 1].model3DModelUrl = "Pet/Pet_dada";
        // Three skills, so CreateSkillListByPetId(7000004) returns tips for 14000013, 14000016 and
        // 14000017.
        petIconList[petIconList.Count - 1].skillArray = new int[] { 14000013, 14000016 ,14000017};
        petIconList[petIconList.Count - 1].petLevel = 3;

        petIconList.Add(new PetIcon());
        petIconList[petIconList.Count - 1].petId=7000005;
        petIconList[petIconList.Count - 1].name ="暖暖";
        petIconList[petIconList.Count - 1].unlock = -1;
        petIconList[petIconList.Count - 1].tryPlay =1;
        petIconList[petIconList.Count - 1].attackType = SummonAttackType.DaoDan;
        petIconList[petIconList.Count - 1].life = 25;
        petIconList[petIconList.Count - 1].cd = 1;
        petIconList[petIconList.Count - 1].uiSelectIconUrl = "UIMainMenu/PetIconPrefab/nuannuan_icon";
        petIconList[petIconList.Count - 1].model3DModelUrl = "Pet/Pet_nuannuan";
        petIconList[petIconList.Count - 1].skillArray = new int[] { 14000012, 14000015, 14000016 };
        petIconList[petIconList.Count - 1].petLevel = 4;
        #endregion

        #region  皮肤技能 服装的特色技能
        // Pet skill rows. petSkillId is the match key, desc is what DescPetSkillDescByPetSkillId
        // returns, and url is the prefab used both as a SkillTips and as a plain icon.
        petSkillIconList.Add(new PetSkillIcon());
        petSkillIconList[petSkillIconList.Count - 1].petSkillId=14000010;
        petSkillIconList[petSkillIconList.Count - 1].name="炮弹";
        petSkillIconList[petSkillIconList.Count - 1].desc="冷却时间：2秒 发生一个炮弹";
        petSkillIconList[petSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/petSkill_PaoDan";

        petSkillIconList.Add(new PetSkillIcon());
        petSkillIconList[petSkillIconList.Count - 1].petSkillId=14000011;
        petSkillIconList[petSkillIconList.Count - 1].name="煎蛋炮弹";
        petSkillIconList[petSkillIconList.Count - 1].desc="冷却时间：1.5秒 自动锁定目标";
        petSkillIconList[petSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/petSkill_JianDan";

        petSkillIconList.Add(new PetSkillIcon());
        petSkillIconList[petSkillIconList.Count - 1].petSkillId=14000012;
        petSkillIconList[petSkillIconList.Count - 1].name="龙卷风";
        petSkillIconList[petSkillIconList.Count - 1].desc="冷却时间：1秒 摧毁一条直线的障碍物";
        petSkillIconList[petSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/petSkill_LongJuanFeng";

        petSkillIconList.Add(new PetSkillIcon());
        petSkillIconList[petSkillIconList.Count - 1].petSkillId=14000013;
        petSkillIconList[petSkillIconList.Count - 1].name="打打拳头";
        petSkillIconList[petSkillIconList.Count - 1].desc="冷却时间：1秒 同时自动攻击两个目标";
        petSkillIconList[petSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/petSkill_QuanTao";

        petSkillIconList.Add(new PetSkillIcon());
        petSkillIconList[petSkillIconList.Count - 1].petSkillId=14000014;
        petSkillIconList[petSkillIconList.Count - 1].name="导弹";
        petSkillIconList[petSkillIconList.Count - 1].desc="冷却时间：3秒 发射一个导弹";
        petSkillIconList[petSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/petSkill_DaoDan";

        petSkillIconList.Add(new PetSkillIcon());
        petSkillIconList[petSkillIconList.Count - 1].petSkillId=14000015;
        petSkillIconList[petSkillIconList.Count - 1].name="护盾";
        petSkillIconList[petSkillIconList.Count - 1].desc="召唤宠物时会产生一个护盾";
        petSkillIconList[petSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/petSkill_HuDun";

        petSkillIconList.Add(new PetSkillIcon());
        petSkillIconList[petSkillIconList.Count - 1].petSkillId=14000016;
        petSkillIconList[petSkillIconList.Count - 1].name="磁铁";
        petSkillIconList[petSkillIconList.Count - 1].desc="召唤宠物时会产生磁铁效果";
        petSkillIconList[petSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/petSkill_CiTie";

        petSkillIconList.Add(new PetSkillIcon());
        petSkillIconList[petSkillIconList.Count - 1].petSkillId=14000017;
        petSkillIconList[petSkillIconList.Count - 1].name="炸弹";
        petSkillIconList[petSkillIconList.Count - 1].desc="召唤宠物时会产生炸弹效果";
        petSkillIconList[petSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/petSkill_ZaDan";


        // Outfit skill rows with the same shape as the pet skills, matched by clothesSkillId. The
        // two lists are searched separately, so an id from one never resolves in the other.
        clothesSkillIconList.Add(new ClothesSkillIcon());
        clothesSkillIconList[clothesSkillIconList.Count - 1].clothesSkillId=14000000;
        clothesSkillIconList[clothesSkillIconList.Count - 1].name="体力+1";
        clothesSkillIconList[clothesSkillIconList.Count - 1].desc="基础体力上增加1格体力";
        clothesSkillIconList[clothesSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/Skill_HP";

        clothesSkillIconList.Add(new ClothesSkillIcon());
        clothesSkillIconList[clothesSkillIconList.Count - 1].clothesSkillId=14000001;
        clothesSkillIconList[clothesSkillIconList.Count - 1].name="二段跳";
        clothesSkillIconList[clothesSkillIconList.Count - 1].desc="跳起后再上划，触发二段跳";
        clothesSkillIconList[clothesSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/Skill_ErDuanTiao";

        clothesSkillIconList.Add(new ClothesSkillIcon());
        clothesSkillIconList[clothesSkillIconList.Count - 1].clothesSkillId=14000002;
        clothesSkillIconList[clothesSkillIconList.Count - 1].name="复活";
        clothesSkillIconList[clothesSkillIconList.Count - 1].desc="玩家失败后可免费获得一次复活机会";
        clothesSkillIconList[clothesSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/Skill_FuHuo";

        clothesSkillIconList.Add(new ClothesSkillIcon());
        clothesSkillIconList[clothesSkillIconList.Count - 1].clothesSkillId=14000003;
        clothesSkillIconList[clothesSkillIconList.Count - 1].name="接力";
        clothesSkillIconList[clothesSkillIconList.Count - 1].desc="玩家失败后可免费获得一次接力机会";
        clothesSkillIconList[clothesSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/Skill_JieLi";

        clothesSkillIconList.Add(new ClothesSkillIcon());
        clothesSkillIconList[clothesSkillIconList.Count - 1].clothesSkillId=14000004;
        clothesSkillIconList[clothesSkillIconList.Count - 1].name="接力(50%)";
        clothesSkillIconList[clothesSkillIconList.Count - 1].desc="玩家失败时，有50%的概率触发接力";
        clothesSkillIconList[clothesSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/Skill_JieLi50";

        clothesSkillIconList.Add(new ClothesSkillIcon());
        clothesSkillIconList[clothesSkillIconList.Count - 1].clothesSkillId=14000005;
        clothesSkillIconList[clothesSkillIconList.Count - 1].name="接力(10%)";
        clothesSkillIconList[clothesSkillIconList.Count - 1].desc="玩家失败时，有10%的概率触发接力";
        clothesSkillIconList[clothesSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/Skill_JieLi10";

        clothesSkillIconList.Add(new ClothesSkillIcon());
        clothesSkillIconList[clothesSkillIconList.Count - 1].clothesSkillId=14000006;
        clothesSkillIconList[clothesSkillIconList.Count - 1].name="复活(50%)";
        clothesSkillIconList[clothesSkillIconList.Count - 1].desc="玩家失败时，有50%的概率触发接力";
        clothesSkillIconList[clothesSkillIconList.Count - 1].url="UIMainMenu/SkillPrefab/Skill_FuHuo50";
        #endregion

        #region 碎片
        // GetFragmentLockCount matches lockRole.key against a role id. In these rows the first
        // InLerpHash argument is an outfit id (2000xxx) or a pet id (7000xxx).
        fragmentIconList.Add(new FragmentIcon());
        fragmentIconList[fragmentIconList.Count - 1].fragmentId=3000101;
        fragmentIconList[fragmentIconList.Count - 1].name="沸羊羊碎片";
        fragmentIconList[fragmentIconList.Count - 1].url="UIMainMenu/FragmentPrefab/Fragment_FYY";
        fragmentIconList[fragmentIconList.Count - 1].lockRole=new InLerpHash(2000301,20);

        fragmentIconList.Add(new FragmentIcon());
        fragmentIconList[fragmentIconList.Count - 1].fragmentId=3000102;
        fragmentIconList[fragmentIconList.Count - 1].name="小香香碎片";
        fragmentIconList[fragmentIconList.Count - 1].url="UIMainMenu/FragmentPrefab/Fragment_XXX";
        fragmentIconList[fragmentIconList.Count - 1].lockRole=new InLerpHash(2000801,350);

        fragmentIconList.Add(new FragmentIcon());
        fragmentIconList[fragmentIconList.Count - 1].fragmentId=3000103;
        fragmentIconList[fragmentIconList.Count - 1].name="村长碎片";
        fragmentIconList[fragmentIconList.Count - 1].url="UIMainMenu/FragmentPrefab/Fragment_CZ";
        fragmentIconList[fragmentIconList.Count - 1].lockRole=new InLerpHash(2000201,500);

        fragmentIconList.Add(new FragmentIcon());
        // Fragment rows are not in fragmentId order (3000105 and 3000106 come before 3000104).
        // Every lookup scans for the first match, so this order changes no result.
        fragmentIconList[fragmentIconList.Count - 1].fragmentId=3000105;
        fragmentIconList[fragmentIconList.Count - 1].name="特战沸羊羊碎片";
        fragmentIconList[fragmentIconList.Count - 1].url="UIMainMenu/FragmentPrefab/Fragment_FYY_TZD";
        fragmentIconList[fragmentIconList.Count - 1].lockRole=new InLerpHash(2000303,80);

        fragmentIconList.Add(new FragmentIcon());
        fragmentIconList[fragmentIconList.Count - 1].fragmentId=3000106;
        fragmentIconList[fragmentIconList.Count - 1].name="新春沸羊羊碎片";
        fragmentIconList[fragmentIconList.Count - 1].url="UIMainMenu/FragmentPrefab/Fragment_FYY_CJ";
        fragmentIconList[fragmentIconList.Count - 1].lockRole=new InLerpHash(2000302,120);

        fragmentIconList.Add(new FragmentIcon());
        fragmentIconList[fragmentIconList.Count - 1].fragmentId=3000104;
        fragmentIconList[fragmentIconList.Count - 1].name="特战喜羊羊碎片";
        fragmentIconList[fragmentIconList.Count - 1].url="UIMainMenu/FragmentPrefab/Fragment_XYY_TZD";
        fragmentIconList[fragmentIconList.Count - 1].lockRole=new InLerpHash(2000103,20);

        // Pet fragments 3000201 to 3000204 pair with pets 7000002 to 7000005, the same pairing
        // LuckDrawPrizeByBoxType uses in its pet branch.
        fragmentIconList.Add(new FragmentIcon());
        fragmentIconList[fragmentIconList.Count - 1].fragmentId=3000201;
        fragmentIconList[fragmentIconList.Count - 1].name="美美碎片";
        fragmentIconList[fragmentIconList.Count - 1].url="UIMainMenu/FragmentPrefab/Fragment_MEIMEI";
        fragmentIconList[fragmentIconList.Count - 1].lockRole=new InLerpHash(7000002,20);

        fragmentIconList.Add(new FragmentIcon());
        fragmentIconList[fragmentIconList.Count - 1].fragmentId=3000202;
        fragmentIconList[fragmentIconList.Count - 1].name="蛋蛋碎片";
        fragmentIconList[fragmentIconList.Count - 1].url="UIMainMenu/FragmentPrefab/Fragment_DANDAN";
        fragmentIconList[fragmentIconList.Count - 1].lockRole=new InLerpHash(7000003,50);

        fragmentIconList.Add(new FragmentIcon());
        fragmentIconList[fragmentIconList.Count - 1].fragmentId=3000203;
        fragmentIconList[fragmentIconList.Count - 1].name="打打碎片";
        fragmentIconList[fragmentIconList.Count - 1].url="UIMainMenu/FragmentPrefab/Fragment_DADA";
        fragmentIconList[fragmentIconList.Count - 1].lockRole=new InLerpHash(7000004,200);

        fragmentIconList.Add(new FragmentIcon());
        fragmentIconList[fragmentIconList.Count - 1].fragmentId=3000204;
        fragmentIconList[fragmentIconList.Count - 1].name="暖暖碎片";
        fragmentIconList[fragmentIconList.Count - 1].url="UIMainMenu/FragmentPrefab/Fragment_NUANNUAN";
        fragmentIconList[fragmentIconList.Count - 1].lockRole=new InLerpHash(7000005,500);
        #endregion

        #region 礼包
        // bagId 4001001 is also the id outfit 2000501 passes to InLerpHash as its unlock
        // condition, and it is a popId in newPopIconList.
        bagIconList.Add(new BagIcon());
        bagIconList[bagIconList.Count - 1].bagId=4001001;
        bagIconList[bagIconList.Count - 1].price=15;
        bagIconList[bagIconList.Count - 1].buyTimes=1;
        bagIconList[bagIconList.Count - 1].shopurl="UIMainMenu/Shop/Item_Myy_GiftBagPrefab";
        bagIconList[bagIconList.Count - 1].btnUrl="UIMainMenu/Shop/Btn_MYYBag";

        // Bundles are not in bagId order; 4001003 and 4001004 come before 4001002. The lookups
        // match by id, so this order only matters to code that walks the list.
        bagIconList.Add(new BagIcon());
        bagIconList[bagIconList.Count - 1].bagId=4001003;
        bagIconList[bagIconList.Count - 1].price=1;
        bagIconList[bagIconList.Count - 1].buyTimes=1;
        bagIconList[bagIconList.Count - 1].shopurl="UIMainMenu/Shop/Item_XinShou_GiftBagPrefab";
        bagIconList[bagIconList.Count - 1].btnUrl="UIMainMenu/Shop/Btn_NewPlayerBag";

        bagIconList.Add(new BagIcon());
        bagIconList[bagIconList.Count - 1].bagId=4001004;
        bagIconList[bagIconList.Count - 1].price=2;
        bagIconList[bagIconList.Count - 1].buyTimes=2;
        bagIconList[bagIconList.Count - 1].shopurl="UIMainMenu/Shop/Item_MeiRi_GiftBagPrefab";
        bagIconList[bagIconList.Count - 1].btnUrl="UIMainMenu/Shop/Btn_MeiRi";

        bagIconList.Add(new BagIcon());
        bagIconList[bagIconList.Count - 1].bagId=4001002;
        bagIconList[bagIconList.Count - 1].price=20;
        bagIconList[bagIconList.Count - 1].buyTimes=3;
        bagIconList[bagIconList.Count - 1].shopurl="UIMainMenu/Shop/Item_DaoJu_GiftBagPrefab";
        bagIconList[bagIconList.Count - 1].btnUrl="UIMainMenu/Shop/Btn_DaoJu";

        bagIconList.Add(new BagIcon());
        bagIconList[bagIconList.Count - 1].bagId=4001005;
        bagIconList[bagIconList.Count - 1].price=30;
        bagIconList[bagIconList.Count - 1].buyTimes=3;
        bagIconList[bagIconList.Count - 1].shopurl="UIMainMenu/Shop/Item_ChongZhi_GiftBagPrefab";
        bagIconList[bagIconList.Count - 1].btnUrl="UIMainMenu/Shop/Btn_ChongZi";
        #endregion

        #region 充值
        // price is an int, and GetRechargeIconByRechargeId returns the whole row. buyItem pairs
        // item 3000001 (the star currency in itemIconList) with 5000, the same number buyDesc
        // shows, so edit the two together.
        rechargeList.Add(new RechargeIcon());
        rechargeList[rechargeList.Count - 1].rechargeId=4002001;
        rechargeList[rechargeList.Count - 1].name="星星中";
        rechargeList[rechargeList.Count - 1].price=6;
        rechargeList[rechargeList.Count - 1].buyItem=new SaveItemCount(3000001,5000);
        rechargeList[rechargeList.Count - 1].buyDesc="可获得5000个星星";
        rechargeList[rechargeList.Count - 1].bgUrl="UIMainMenu/Shop/Bg_Recharge_XingXingZhong";

        rechargeList.Add(new RechargeIcon());
        rechargeList[rechargeList.Count - 1].rechargeId=4002002;
        rechargeList[rechargeList.Count - 1].name="星星大";
        rechargeList[rechargeList.Count - 1].price=20;
        rechargeList[rechargeList.Count - 1].buyItem=new SaveItemCount(3000001,20000);
        rechargeList[rechargeList.Count - 1].buyDesc="可获得20000个星星";
        rechargeList[rechargeList.Count - 1].bgUrl="UIMainMenu/Shop/Bg_Recharge_XingXingDa";

        rechargeList.Add(new RechargeIcon());
        rechargeList[rechargeList.Count - 1].rechargeId=4002003;
        rechargeList[rechargeList.Count - 1].name="宝石中";
        rechargeList[rechargeList.Count - 1].price=6;
        // The gem packs pair item 3000002 with 50 and 200; their buyDesc texts repeat those
        // numbers.
        rechargeList[rechargeList.Count - 1].buyItem=new SaveItemCount(3000002,50);
        rechargeList[rechargeList.Count - 1].buyDesc="可获得50个宝石";
        rechargeList[rechargeList.Count - 1].bgUrl="UIMainMenu/Shop/Bg_Recharge_BaoShiZhong";

        rechargeList.Add(new RechargeIcon());
        rechargeList[rechargeList.Count - 1].rechargeId=4002004;
        rechargeList[rechargeList.Count - 1].name="宝石大";
        rechargeList[rechargeList.Count - 1].price=20;
        rechargeList[rechargeList.Count - 1].buyItem=new SaveItemCount(3000002,200);
        rechargeList[rechargeList.Count - 1].buyDesc="可获得200个宝石";
        rechargeList[rechargeList.Count - 1].bgUrl="UIMainMenu/Shop/Bg_Recharge_BaoShiDa";
        #endregion

        #region 购买道具
        // consumeCoin is what is spent and buyDaoJu is what is received. This row spends 20 of
        // item 3000002 for 10 of item 3000007, so GetItemPrizeByItemId(3000007) returns this
        // consumeCoin.
        buyDaoJuIconList.Add(new BuyDaoJuIcon());
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].buyId=5000001;
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].name="召唤铃铛";
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].desc="召唤宠物";
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].consumeCoin=new SaveItemCount(3000002,20);
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].buyDaoJu=new SaveItemCount(3000007,10);

        buyDaoJuIconList.Add(new BuyDaoJuIcon());
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].buyId=5000002;
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].name="能量包子";
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].desc="小伙伴时间,+10s";
        // The two middle rows are paid in item 3000001 (500 and 300); the other three are paid in
        // item 3000002.
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].consumeCoin=new SaveItemCount(3000001,500);
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].buyDaoJu=new SaveItemCount(3000003,1);

        buyDaoJuIconList.Add(new BuyDaoJuIcon());
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].buyId=5000003;
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].name="活力牛奶";
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].desc="生命值,+1";
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].consumeCoin=new SaveItemCount(3000001,300);
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].buyDaoJu=new SaveItemCount(3000004,1);

        buyDaoJuIconList.Add(new BuyDaoJuIcon());
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].buyId=5000004;
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].name="双倍得分";
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].desc="获得得分,双倍";
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].consumeCoin=new SaveItemCount(3000002,5);
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].buyDaoJu=new SaveItemCount(3000005,1);

        buyDaoJuIconList.Add(new BuyDaoJuIcon());
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].buyId=5000005;
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].name="双倍星星";
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].desc="获得星星,双倍";
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].consumeCoin=new SaveItemCount(3000002,3);
        buyDaoJuIconList[buyDaoJuIconList.Count - 1].buyDaoJu=new SaveItemCount(3000006,1);
        #endregion

        #region 物品
        // Rows for the currencies 3000001 and 3000002 and the consumables 3000003 to 3000007, in
        // mixed order. RectItemShopIcon and GetItemIconByItemId match on itemId.
        itemIconList.Add(new ItemIcon());
        itemIconList[itemIconList.Count - 1].itemId=3000001;
        itemIconList[itemIconList.Count - 1].name="星星";
        itemIconList[itemIconList.Count - 1].shopIconUrl="UIMainMenu/ItemIconPrefab/StarIcon";
        itemIconList.Add(new ItemIcon());
        itemIconList[itemIconList.Count - 1].itemId=3000002;
        itemIconList[itemIconList.Count - 1].name="宝石";
        itemIconList[itemIconList.Count - 1].shopIconUrl="UIMainMenu/ItemIconPrefab/TongYong_Diamand";
        itemIconList.Add(new ItemIcon());
        itemIconList[itemIconList.Count - 1].itemId=3000007;
        itemIconList[itemIconList.Count - 1].name="召唤铃铛";
        itemIconList[itemIconList.Count - 1].shopIconUrl="UIMainMenu/ItemIconPrefab/UseItem_Icon_ZHLD";
        itemIconList.Add(new ItemIcon());
        itemIconList[itemIconList.Count - 1].itemId=3000004;
        itemIconList[itemIconList.Count - 1].name="活力牛奶";
        itemIconList[itemIconList.Count - 1].shopIconUrl="UIMainMenu/ItemIconPrefab/UseItem_Icon_HLJ";
        itemIconList.Add(new ItemIcon());
        itemIconList[itemIconList.Count - 1].itemId=3000003;
        itemIconList[itemIconList.Count - 1].name="能量包子";
        itemIconList[itemIconList.Count - 1].shopIconUrl="UIMainMenu/ItemIconPrefab/UseItem_Icon_ZQQ";
        itemIconList.Add(new ItemIcon());
        itemIconList[itemIconList.Count - 1].itemId=3000006;
        itemIconList[itemIconList.Count - 1].name="双倍星星";
        itemIconList[itemIconList.Count - 1].shopIconUrl="UIMainMenu/ItemIconPrefab/UseItem_Icon_SBXX";
        itemIconList.Add(new ItemIcon());
        itemIconList[itemIconList.Count - 1].itemId=3000005;
        itemIconList[itemIconList.Count - 1].name="双倍得分";
        itemIconList[itemIconList.Count - 1].shopIconUrl="UIMainMenu/ItemIconPrefab/UseItem_Icon_SBDF";
        #endregion

        #region 不断成长的道具
        // Power-up ids 12000001 to 12000004. The same numbers are reused as popId for four
        // newPopIconList rows.
        basicItemIconList.Add(new BasicItemIcon());
        basicItemIconList[basicItemIconList.Count - 1].basicItemId=12000001;
        basicItemIconList[basicItemIconList.Count - 1].name="超级磁铁";
        basicItemIconList[basicItemIconList.Count - 1].uiUrl="UIMainMenu/ItemIconPrefab/Item_CiTie";
        basicItemIconList[basicItemIconList.Count - 1].cdUrl="UIGame/ItemCd/ItemUpgrade_CiTie";
        // Ten entries, so GetBasicItemFullLevelByBasicItemId reports 10. A player level L reads
        // entry L - 1, and the next-upgrade difference reads entries L and L - 1. The
        // SaveItemCount in each entry holds item 3000001, rising from 0 in the first entry to 5000
        // in the last.
        basicItemIconList[basicItemIconList.Count - 1].lifeArray=new InLerpBasicItem[]{new InLerpBasicItem(5,new SaveItemCount(3000001,0))
	    ,new InLerpBasicItem(6,new SaveItemCount(3000001,200))
	    ,new InLerpBasicItem(7,new SaveItemCount(3000001,400))
	    ,new InLerpBasicItem(8,new SaveItemCount(3000001,800))
	    ,new InLerpBasicItem(9,new SaveItemCount(3000001,1000))
	    ,new InLerpBasicItem(10,new SaveItemCount(3000001,1500))
	    ,new InLerpBasicItem(11,new SaveItemCount(3000001,2000))
	    ,new InLerpBasicItem(12,new SaveItemCount(3000001,3000))
	    ,new InLerpBasicItem(13,new SaveItemCount(3000001,4000))
        ,new InLerpBasicItem(15,new SaveItemCount(3000001,5000))
        };

        basicItemIconList.Add(new BasicItemIcon());
        basicItemIconList[basicItemIconList.Count - 1].basicItemId=12000002;
        basicItemIconList[basicItemIconList.Count - 1].name="超级护盾";
        basicItemIconList[basicItemIconList.Count - 1].uiUrl="UIMainMenu/ItemIconPrefab/Item_HuDun";
        basicItemIconList[basicItemIconList.Count - 1].cdUrl="UIGame/ItemCd/ItemUpgrade_HuDun";
        // Same ten-entry layout and the same second values; only the first numbers differ,
        // climbing faster, from 5 to 30.
        basicItemIconList[basicItemIconList.Count - 1].lifeArray=new InLerpBasicItem[]{ new InLerpBasicItem(5,new SaveItemCount(3000001,0))
        ,new InLerpBasicItem(7,new SaveItemCount(3000001,200))
	    ,new InLerpBasicItem(10,new SaveItemCount(3000001,400))
	    ,new InLerpBasicItem(14,new SaveItemCount(3000001,800))
	    ,new InLerpBasicItem(17,new SaveItemCount(3000001,1000))
	    ,new InLerpBasicItem(20,new SaveItemCount(3000001,1500))
	    ,new InLerpBasicItem(23,new SaveItemCount(3000001,2000))
	    ,new InLerpBasicItem(26,new SaveItemCount(3000001,3000))
	    ,new InLerpBasicItem(29,new SaveItemCount(3000001,4000))
        ,new InLerpBasicItem(30,new SaveItemCount(3000001,5000))
        };

        basicItemIconList.Add(new BasicItemIcon());
        basicItemIconList[basicItemIconList.Count - 1].basicItemId=12000003;
        basicItemIconList[basicItemIconList.Count - 1].name="美食降临";
        basicItemIconList[basicItemIconList.Count - 1].uiUrl="UIMainMenu/ItemIconPrefab/Item_ShanDian";
        basicItemIconList[basicItemIconList.Count - 1].cdUrl="UIGame/ItemCd/ItemUpgrade_ShanDian";
        // This power-up's SaveItemCount amounts are larger than the other three, from 0 up to
        // 15000 in the tenth entry.
        basicItemIconList[basicItemIconList.Count - 1].lifeArray=new InLerpBasicItem[]{new InLerpBasicItem(5,new SaveItemCount(3000001,0))
	    ,new InLerpBasicItem(6,new SaveItemCount(3000001,400))
	    ,new InLerpBasicItem(7,new SaveItemCount(3000001,800))
	    ,new InLerpBasicItem(8,new SaveItemCount(3000001,1600))
	    ,new InLerpBasicItem(9,new SaveItemCount(3000001,2000))
	    ,new InLerpBasicItem(10,new SaveItemCount(3000001,4500))
	    ,new InLerpBasicItem(11,new SaveItemCount(3000001,6000))
	    ,new InLerpBasicItem(12,new SaveItemCount(3000001,9000))
	    ,new InLerpBasicItem(13,new SaveItemCount(3000001,12000))
        ,new InLerpBasicItem(15,new SaveItemCount(3000001,15000))
        };

        basicItemIconList.Add(new BasicItemIcon());
        basicItemIconList[basicItemIconList.Count - 1].basicItemId=12000004;
        basicItemIconList[basicItemIconList.Count - 1].name="无敌冲刺";
        basicItemIconList[basicItemIconList.Count - 1].uiUrl="UIMainMenu/ItemIconPrefab/Item_WuDi";
        basicItemIconList[basicItemIconList.Count - 1].cdUrl="UIGame/ItemCd/ItemUpgrade_WuDi";
        // Fourth power-up with the same first numbers as 12000001; its amounts run from 0 to 7500.
        basicItemIconList[basicItemIconList.Count - 1].lifeArray=new InLerpBasicItem[]{  new InLerpBasicItem(5,new SaveItemCount(3000001,0))
	    ,new InLerpBasicItem(6,new SaveItemCount(3000001,300))
	    ,new InLerpBasicItem(7,new SaveItemCount(3000001,600))
	    ,new InLerpBasicItem(8,new SaveItemCount(3000001,1200))
	    ,new InLerpBasicItem(9,new SaveItemCount(3000001,1500))
	    ,new InLerpBasicItem(10,new SaveItemCount(3000001,2250))
	    ,new InLerpBasicItem(11,new SaveItemCount(3000001,3000))
	    ,new InLerpBasicItem(12,new SaveItemCount(3000001,4500))
	    ,new InLerpBasicItem(13,new SaveItemCount(3000001,6000))
        ,new InLerpBasicItem(15,new SaveItemCount(3000001,7500))
        };
        #endregion

        #region 签到
        // The first argument is the day number and equals the row's position plus 1, so day d sits
        // at index d - 1. Plain currency rows pass string.Empty for both texts and 0 as the last
        // argument.
        signBarIconList.Add(new SignBarIcon(1,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));
        // Rows that give an outfit or pet carry a compensation text, and their last argument
        // repeats its number (40, 80 or 100). The granted id is 2000301 here, pet 7000002 on day
        // 3, outfit 2000102 on day 5 and outfit 2000601 on day 7.
        signBarIconList.Add(new SignBarIcon(2,new InLerpHash(2000301,1),"领取沸羊羊","强力角色沸羊羊拥有无敌冲刺","已解锁则补偿40宝石",40));
        signBarIconList.Add(new SignBarIcon(3,new InLerpHash(7000002,1),"领取宠物","领取可爱宠物美美","已解锁则补偿40宝石",40));
        signBarIconList.Add(new SignBarIcon(4,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(5,new InLerpHash(2000102,1),"领取服装","春节版喜羊羊拥有二段跳能力","已解锁则补偿80宝石",80));
        signBarIconList.Add(new SignBarIcon(6,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(7,new InLerpHash(2000601,1),"领取暖羊羊","领取超级角色暖羊羊","已解锁则补偿100宝石",100));
        signBarIconList.Add(new SignBarIcon(8,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));
        // From day 9 on, odd days give item 3000001 with 1000 and even days give item 3000002 with
        // 20, up to day 30.
        signBarIconList.Add(new SignBarIcon(9,new InLerpHash(3000001,1000),"1000个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(10,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(11,new InLerpHash(3000001,1000),"1000个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(12,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(13,new InLerpHash(3000001,1000),"1000个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(14,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(15,new InLerpHash(3000001,1000),"1000个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(16,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(17,new InLerpHash(3000001,1000),"1000个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(18,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(19,new InLerpHash(3000001,1000),"1000个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(20,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(21,new InLerpHash(3000001,1000),"1000个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(22,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(23,new InLerpHash(3000001,1000),"1000个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(24,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(25,new InLerpHash(3000001,1000),"1000个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(26,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(27,new InLerpHash(3000001,1000),"1000个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(28,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(29,new InLerpHash(3000001,1000),"1000个",string.Empty,string.Empty,0));
        signBarIconList.Add(new SignBarIcon(30,new InLerpHash(3000002,20),"20个",string.Empty,string.Empty,0));

        // The repeat cycle alternates the other way round: odd positions give item 3000001 with
        // 1000 and even positions give item 3000002 with 20, over ten rows.
        repeatSignBarIconList.Add(new SignBarIcon(1,new InLerpHash(3000001,1000),string.Empty,string.Empty,string.Empty,0));
        repeatSignBarIconList.Add(new SignBarIcon(2,new InLerpHash(3000002,20),string.Empty,string.Empty,string.Empty,0));
        repeatSignBarIconList.Add(new SignBarIcon(3,new InLerpHash(3000001,1000),string.Empty,string.Empty,string.Empty,0));
        repeatSignBarIconList.Add(new SignBarIcon(4,new InLerpHash(3000002,20),string.Empty,string.Empty,string.Empty,0));
        repeatSignBarIconList.Add(new SignBarIcon(5,new InLerpHash(3000001,1000),string.Empty,string.Empty,string.Empty,0));
        repeatSignBarIconList.Add(new SignBarIcon(6,new InLerpHash(3000002,20),string.Empty,string.Empty,string.Empty,0));
        repeatSignBarIconList.Add(new SignBarIcon(7,new InLerpHash(3000001,1000),string.Empty,string.Empty,string.Empty,0));
        repeatSignBarIconList.Add(new SignBarIcon(8,new InLerpHash(3000002,20),string.Empty,string.Empty,string.Empty,0));
        repeatSignBarIconList.Add(new SignBarIcon(9,new InLerpHash(3000001,1000),string.Empty,string.Empty,string.Empty,0));
        repeatSignBarIconList.Add(new SignBarIcon(10,new InLerpHash(3000002,20),string.Empty,string.Empty,string.Empty,0));
        #endregion

        #region 头像
        // The first argument matches the number at the start of the prefab name (10 for 10_XYY).
        // This row comes first and is the only avatar built with InLerpHash(0,0); the others pair
        // item 3000002 or 3000001 with an amount.
        playerHeadIconList.Add(new PlayerHeadIcon(10,"UIMainMenu/PlayerInfo/10_XYY",new InLerpHash(0,0)));
        playerHeadIconList.Add(new PlayerHeadIcon(6,"UIMainMenu/PlayerInfo/6_MYY",new InLerpHash(3000002,50)));
        playerHeadIconList.Add(new PlayerHeadIcon(5,"UIMainMenu/PlayerInfo/5_LYY",new InLerpHash(3000001,2000)));
        playerHeadIconList.Add(new PlayerHeadIcon(2,"UIMainMenu/PlayerInfo/2_FYY",new InLerpHash(3000001,5000)));
        playerHeadIconList.Add(new PlayerHeadIcon(7,"UIMainMenu/PlayerInfo/7_NYY",new InLerpHash(3000001,2000)));
        playerHeadIconList.Add(new PlayerHeadIcon(8,"UIMainMenu/PlayerInfo/8_XHH",new InLerpHash(3000002,20)));
        playerHeadIconList.Add(new PlayerHeadIcon(9,"UIMainMenu/PlayerInfo/9_XXX",new InLerpHash(3000001,10000)));
        playerHeadIconList.Add(new PlayerHeadIcon(1,"UIMainMenu/PlayerInfo/1_CZ",new InLerpHash(3000001,8000)));
        playerHeadIconList.Add(new PlayerHeadIcon(3,"UIMainMenu/PlayerInfo/3_HTL",new InLerpHash(3000002,30)));
        playerHeadIconList.Add(new PlayerHeadIcon(4,"UIMainMenu/PlayerInfo/4_HUITL",new InLerpHash(3000002,30)));
        #endregion

        #region 宝箱
        // One row per box type. The lookups return the first row whose boxType matches, so a
        // second row for the same type would never be reached.
        openBoxIconList.Add(new OpenBoxIcon());
        openBoxIconList[openBoxIconList.Count - 1].boxType=BoxTypeEnum.DiamondBox;
        openBoxIconList[openBoxIconList.Count - 1].boxName="钻石宝箱";
        openBoxIconList[openBoxIconList.Count - 1].model3Durl="baoxiang/zuanshibaoxiang";
        openBoxIconList[openBoxIconList.Count - 1].uiUrl="UIMainMenu/BoxIconPrefab/Box_Diamand";

        openBoxIconList.Add(new OpenBoxIcon());
        openBoxIconList[openBoxIconList.Count - 1].boxType=BoxTypeEnum.StarBox;
        openBoxIconList[openBoxIconList.Count - 1].boxName="星星宝箱";
        openBoxIconList[openBoxIconList.Count - 1].model3Durl="baoxiang/xingxingbaoxiang";
        openBoxIconList[openBoxIconList.Count - 1].uiUrl="UIMainMenu/BoxIconPrefab/Box_Star";

        openBoxIconList.Add(new OpenBoxIcon());
        // RandomFreshBox, RandomJuniorBox and RandomSeniorBox rows follow the same layout as the
        // two currency boxes above.
        openBoxIconList[openBoxIconList.Count - 1].boxType=BoxTypeEnum.RandomFreshBox;
        openBoxIconList[openBoxIconList.Count - 1].boxName="低级宝箱";
        openBoxIconList[openBoxIconList.Count - 1].model3Durl="baoxiang/dijibaoxiang";
        openBoxIconList[openBoxIconList.Count - 1].uiUrl="UIMainMenu/BoxIconPrefab/Box_DiJi";

        openBoxIconList.Add(new OpenBoxIcon());
        openBoxIconList[openBoxIconList.Count - 1].boxType=BoxTypeEnum.RandomJuniorBox;
        openBoxIconList[openBoxIconList.Count - 1].boxName="中级宝箱";
        openBoxIconList[openBoxIconList.Count - 1].model3Durl="baoxiang/zhongjibaoxiang";
        openBoxIconList[openBoxIconList.Count - 1].uiUrl="UIMainMenu/BoxIconPrefab/Box_ZhongJi";

        openBoxIconList.Add(new OpenBoxIcon());
        openBoxIconList[openBoxIconList.Count - 1].boxType=BoxTypeEnum.RandomSeniorBox;
        openBoxIconList[openBoxIconList.Count - 1].boxName="高级宝箱";
        openBoxIconList[openBoxIconList.Count - 1].model3Durl="baoxiang/gaojibaoxiang";
        openBoxIconList[openBoxIconList.Count - 1].uiUrl="UIMainMenu/BoxIconPrefab/Box_GaoJi";
        #endregion

        #region 任务
        // The first argument is 1 on odd task ids and -1 on even ones, matching the per-run and
        // cumulative wording of desc. The one exception is 9000601, an odd id set to -1.
        taskIconList.Add(new TaskIcon(1,9000201,"单局得分{0}分"));
        taskIconList.Add(new TaskIcon(-1,9000202,"累计得分{0}分"));
        taskIconList.Add(new TaskIcon(1,9000301,"单局获得道具{0}个"));
        taskIconList.Add(new TaskIcon(-1,9000302,"累计获得道具{0}个"));
        taskIconList.Add(new TaskIcon(1,9000303,"单局获得磁铁{0}个"));
        taskIconList.Add(new TaskIcon(-1,9000304,"累计获得磁铁{0}个"));
        taskIconList.Add(new TaskIcon(1,9000305,"单局获得护盾{0}个"));
        taskIconList.Add(new TaskIcon(-1,9000306,"累计获得护盾{0}个"));
        taskIconList.Add(new TaskIcon(1,9000307,"单局获得天降美食{0}个"));
        taskIconList.Add(new TaskIcon(-1,9000308,"累计获得天降美食{0}个"));
        taskIconList.Add(new TaskIcon(1,9000309,"单局获得无敌{0}个"));
        taskIconList.Add(new TaskIcon(-1,9000310,"累计获得无敌{0}个"));
        taskIconList.Add(new TaskIcon(1,9000401,"单局跳跃{0}次"));
        taskIconList.Add(new TaskIcon(-1,9000402,"累计跳跃{0}次"));
        taskIconList.Add(new TaskIcon(1,9000501,"单局滚动{0}次"));
        taskIconList.Add(new TaskIcon(-1,9000502,"累计滚动{0}次"));
        // The only task without a per-run twin.
        taskIconList.Add(new TaskIcon(-1,9000601,"累计完成每日任务{0}次"));
        taskIconList.Add(new TaskIcon(1,9000901,"单局使用召唤铃铛{0}次"));
        taskIconList.Add(new TaskIcon(-1,9000902,"累计使用召唤铃铛{0}次"));
        taskIconList.Add(new TaskIcon(1,9001201,"单局获得羊牌{0}个"));
        taskIconList.Add(new TaskIcon(-1,9001202,"累计获得羊牌{0}个"));
        taskIconList.Add(new TaskIcon(1,9001501,"单局进入副本{0}次"));
        taskIconList.Add(new TaskIcon(-1,9001502,"累计进入副本{0}次"));
        taskIconList.Add(new TaskIcon(1,9001601,"单局成功通过副本{0}次"));
        taskIconList.Add(new TaskIcon(-1,9001602,"累计成功通过副本{0}次"));
        taskIconList.Add(new TaskIcon(1,9001701,"单局进入奖励空间{0}次"));
        taskIconList.Add(new TaskIcon(-1,9001702,"累计进入奖励空间{0}次"));
        taskIconList.Add(new TaskIcon(1,9001801,"单局获得星星{0}个"));
        taskIconList.Add(new TaskIcon(-1,9001802,"累计获得星星{0}个"));

        // Each level lists three InLerpTask entries: a task id from taskIconList, a target number
        // and a SaveItemCount reward. Through level 40, rewards are item 3000001 at 100 times the
        // level, except that level 1 mixes 100 and 200.
        taskLevelIconList.Add(new TaskLevelIcon(1,new InLerpTask[]{new InLerpTask(9000201,500,new SaveItemCount(3000001,100)) 
            ,new InLerpTask(9001802,50,new SaveItemCount(3000001,200))
            ,new InLerpTask(9000402,2,new SaveItemCount(3000001,100))
        }));

        // Level 2 pays 200 of item 3000001 per task, the start of the 100-per-level rule.
        taskLevelIconList.Add(new TaskLevelIcon(2,new InLerpTask[]{new InLerpTask(9000307,1,new SaveItemCount(3000001,200)) 
            ,new InLerpTask(9000305,1,new SaveItemCount(3000001,200))
            ,new InLerpTask(9000202,5000,new SaveItemCount(3000001,200))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(3,new InLerpTask[]{new InLerpTask(9000309,1,new SaveItemCount(3000001,300)) 
            ,new InLerpTask(9000303,1,new SaveItemCount(3000001,300))
            ,new InLerpTask(9000402,20,new SaveItemCount(3000001,300))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(4,new InLerpTask[]{new InLerpTask(9001502,1,new SaveItemCount(3000001,400)) 
            ,new InLerpTask(9001701,1,new SaveItemCount(3000001,400))
            ,new InLerpTask(9000502,20,new SaveItemCount(3000001,400))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(5,new InLerpTask[]{new InLerpTask(9000902,1,new SaveItemCount(3000001,500)) 
            ,new InLerpTask(9000304,3,new SaveItemCount(3000001,500))
            ,new InLerpTask(9000306,3,new SaveItemCount(3000001,500))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(6,new InLerpTask[]{new InLerpTask(9000310,3,new SaveItemCount(3000001,600)) 
            ,new InLerpTask(9000307,2,new SaveItemCount(3000001,600))
            ,new InLerpTask(9000202,20000,new SaveItemCount(3000001,600))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(7,new InLerpTask[]{new InLerpTask(9001802,1000,new SaveItemCount(3000001,700)) 
            ,new InLerpTask(9000401,15,new SaveItemCount(3000001,700))
            ,new InLerpTask(9000306,5,new SaveItemCount(3000001,700))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(8,new InLerpTask[]{new InLerpTask(9001701,1,new SaveItemCount(3000001,800)) 
            ,new InLerpTask(9001502,3,new SaveItemCount(3000001,800))
            ,new InLerpTask(9000901,2,new SaveItemCount(3000001,800))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(9,new InLerpTask[]{new InLerpTask(9000501,20,new SaveItemCount(3000001,900)) 
            ,new InLerpTask(9000307,2,new SaveItemCount(3000001,900))
            ,new InLerpTask(9000304,5,new SaveItemCount(3000001,900))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(10,new InLerpTask[]{new InLerpTask(9000902,5,new SaveItemCount(3000001,1000)) 
            ,new InLerpTask(9000305,2,new SaveItemCount(3000001,1000))
            ,new InLerpTask(9000307,2,new SaveItemCount(3000001,1000))
        }));

        // GetTaskIconListByLevel keeps duplicate task ids, so a level that names one task id twice
        // returns that TaskIcon twice.
        taskLevelIconList.Add(new TaskLevelIcon(11,new InLerpTask[]{new InLerpTask(9000402,50,new SaveItemCount(3000001,1100)) 
            ,new InLerpTask(9000402,50,new SaveItemCount(3000001,1100))
            ,new InLerpTask(9000201,2000,new SaveItemCount(3000001,1100))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(12,new InLerpTask[]{new InLerpTask(9000305,2,new SaveItemCount(3000001,1200)) 
            ,new InLerpTask(9000303,2,new SaveItemCount(3000001,1200))
            ,new InLerpTask(9000307,2,new SaveItemCount(3000001,1200))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(13,new InLerpTask[]{new InLerpTask(9000306,10,new SaveItemCount(3000001,1300)) 
            ,new InLerpTask(9000304,10,new SaveItemCount(3000001,1300))
            ,new InLerpTask(9000308,10,new SaveItemCount(3000001,1300))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(14,new InLerpTask[]{new InLerpTask(9000301,3,new SaveItemCount(3000001,1400)) 
            ,new InLerpTask(9001201,1,new SaveItemCount(3000001,1400))
            ,new InLerpTask(9000309,3,new SaveItemCount(3000001,1400))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(15,new InLerpTask[]{new InLerpTask(9000302,15,new SaveItemCount(3000001,1500)) 
            ,new InLerpTask(9000402,30,new SaveItemCount(3000001,1500))
            ,new InLerpTask(9000502,30,new SaveItemCount(3000001,1500))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(16,new InLerpTask[]{new InLerpTask(9001701,2,new SaveItemCount(3000001,1600)) 
            ,new InLerpTask(9001601,2,new SaveItemCount(3000001,1600))
            ,new InLerpTask(9000201,10000,new SaveItemCount(3000001,1600))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(17,new InLerpTask[]{new InLerpTask(9001802,2000,new SaveItemCount(3000001,1700)) 
            ,new InLerpTask(9000402,40,new SaveItemCount(3000001,1700))
            ,new InLerpTask(9000502,40,new SaveItemCount(3000001,1700))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(18,new InLerpTask[]{new InLerpTask(9000901,3,new SaveItemCount(3000001,1800)) 
            ,new InLerpTask(9001201,2,new SaveItemCount(3000001,1800))
            ,new InLerpTask(9001601,2,new SaveItemCount(3000001,1800))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(19,new InLerpTask[]{new InLerpTask(9001601,3,new SaveItemCount(3000001,1900)) 
            ,new InLerpTask(9000309,3,new SaveItemCount(3000001,1900))
            ,new InLerpTask(9000401,30,new SaveItemCount(3000001,1900))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(20,new InLerpTask[]{new InLerpTask(9000302,20,new SaveItemCount(3000001,2000)) 
            ,new InLerpTask(9001802,3000,new SaveItemCount(3000001,2000))
            ,new InLerpTask(9000402,50,new SaveItemCount(3000001,2000))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(21,new InLerpTask[]{new InLerpTask(9000306,15,new SaveItemCount(3000001,2100)) 
            ,new InLerpTask(9000502,50,new SaveItemCount(3000001,2100))
            ,new InLerpTask(9001202,10,new SaveItemCount(3000001,2100))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(22,new InLerpTask[]{new InLerpTask(9001701,2,new SaveItemCount(3000001,2200)) 
            ,new InLerpTask(9000201,15000,new SaveItemCount(3000001,2200))
            ,new InLerpTask(9000401,35,new SaveItemCount(3000001,2200))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(23,new InLerpTask[]{new InLerpTask(9000901,5,new SaveItemCount(3000001,2300)) 
            ,new InLerpTask(9000305,3,new SaveItemCount(3000001,2300))
            ,new InLerpTask(9000309,3,new SaveItemCount(3000001,2300))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(24,new InLerpTask[]{new InLerpTask(9000306,10,new SaveItemCount(3000001,2400)) 
            ,new InLerpTask(9000310,10,new SaveItemCount(3000001,2400))
            ,new InLerpTask(9000304,10,new SaveItemCount(3000001,2400))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(25,new InLerpTask[]{new InLerpTask(9000902,20,new SaveItemCount(3000001,2500)) 
            ,new InLerpTask(9001202,20,new SaveItemCount(3000001,2500))
            ,new InLerpTask(9001502,10,new SaveItemCount(3000001,2500))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(26,new InLerpTask[]{new InLerpTask(9001802,3500,new SaveItemCount(3000001,2600)) 
            ,new InLerpTask(9000502,60,new SaveItemCount(3000001,2600))
            ,new InLerpTask(9000402,60,new SaveItemCount(3000001,2600))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(27,new InLerpTask[]{new InLerpTask(9001602,10,new SaveItemCount(3000001,2700)) 
            ,new InLerpTask(9001702,10,new SaveItemCount(3000001,2700))
            ,new InLerpTask(9001202,10,new SaveItemCount(3000001,2700))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(28,new InLerpTask[]{new InLerpTask(9000303,5,new SaveItemCount(3000001,2800)) 
            ,new InLerpTask(9000305,5,new SaveItemCount(3000001,2800))
            ,new InLerpTask(9000307,5,new SaveItemCount(3000001,2800))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(29,new InLerpTask[]{new InLerpTask(9000306,20,new SaveItemCount(3000001,2900)) 
            ,new InLerpTask(9000308,20,new SaveItemCount(3000001,2900))
            ,new InLerpTask(9000303,20,new SaveItemCount(3000001,2900))
        }));

        // Level 30 pays 3000 per task, still 100 times the level.
        taskLevelIconList.Add(new TaskLevelIcon(30,new InLerpTask[]{new InLerpTask(9000902,25,new SaveItemCount(3000001,3000)) 
            ,new InLerpTask(9000202,50000,new SaveItemCount(3000001,3000))
            ,new InLerpTask(9000502,60,new SaveItemCount(3000001,3000))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(31,new InLerpTask[]{new InLerpTask(9001501,4,new SaveItemCount(3000001,3100)) 
            ,new InLerpTask(9000401,30,new SaveItemCount(3000001,3100))
            ,new InLerpTask(9000305,4,new SaveItemCount(3000001,3100))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(32,new InLerpTask[]{new InLerpTask(9000901,5,new SaveItemCount(3000001,3200)) 
            ,new InLerpTask(9000309,4,new SaveItemCount(3000001,3200))
            ,new InLerpTask(9000201,20000,new SaveItemCount(3000001,3200))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(33,new InLerpTask[]{new InLerpTask(9000401,40,new SaveItemCount(3000001,3300)) 
            ,new InLerpTask(9000501,40,new SaveItemCount(3000001,3300))
            ,new InLerpTask(9001201,4,new SaveItemCount(3000001,3300))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(34,new InLerpTask[]{new InLerpTask(9000502,120,new SaveItemCount(3000001,3400)) 
            ,new InLerpTask(9001502,20,new SaveItemCount(3000001,3400))
            ,new InLerpTask(9000402,120,new SaveItemCount(3000001,3400))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(35,new InLerpTask[]{new InLerpTask(9000306,30,new SaveItemCount(3000001,3500)) 
            ,new InLerpTask(9000304,30,new SaveItemCount(3000001,3500))
            ,new InLerpTask(9000310,30,new SaveItemCount(3000001,3500))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(36,new InLerpTask[]{new InLerpTask(9000202,100000,new SaveItemCount(3000001,3600)) 
            ,new InLerpTask(9000302,50,new SaveItemCount(3000001,3600))
            ,new InLerpTask(9001602,25,new SaveItemCount(3000001,3600))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(37,new InLerpTask[]{new InLerpTask(9001601,5,new SaveItemCount(3000001,3700)) 
            ,new InLerpTask(9000501,50,new SaveItemCount(3000001,3700))
            ,new InLerpTask(9000401,50,new SaveItemCount(3000001,3700))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(38,new InLerpTask[]{new InLerpTask(9000305,5,new SaveItemCount(3000001,3800)) 
            ,new InLerpTask(9000303,5,new SaveItemCount(3000001,3800))
            ,new InLerpTask(9000307,5,new SaveItemCount(3000001,3800))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(39,new InLerpTask[]{new InLerpTask(9000309,5,new SaveItemCount(3000001,3900)) 
            ,new InLerpTask(9000401,60,new SaveItemCount(3000001,3900))
            ,new InLerpTask(9000501,60,new SaveItemCount(3000001,3900))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(40,new InLerpTask[]{new InLerpTask(9001802,5000,new SaveItemCount(3000001,4000)) 
            ,new InLerpTask(9001202,50,new SaveItemCount(3000001,4000))
            ,new InLerpTask(9000302,50,new SaveItemCount(3000001,4000))
        }));

        // From here rewards switch to item 3000002: 10 for levels 41 to 44, 20 for levels 45 to 48
        // and 50 for level 49.
        taskLevelIconList.Add(new TaskLevelIcon(41,new InLerpTask[]{new InLerpTask(9000304,50,new SaveItemCount(3000002,10)) 
            ,new InLerpTask(9000306,50,new SaveItemCount(3000002,10))
            ,new InLerpTask(9000310,50,new SaveItemCount(3000002,10))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(42,new InLerpTask[]{new InLerpTask(9000401,35,new SaveItemCount(3000002,10)) 
            ,new InLerpTask(9000501,35,new SaveItemCount(3000002,10))
            ,new InLerpTask(9000201,50000,new SaveItemCount(3000002,10))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(43,new InLerpTask[]{new InLerpTask(9000202,200000,new SaveItemCount(3000002,10)) 
            ,new InLerpTask(9001502,50,new SaveItemCount(3000002,10))
            ,new InLerpTask(9001802,7000,new SaveItemCount(3000002,10))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(44,new InLerpTask[]{new InLerpTask(9000306,50,new SaveItemCount(3000002,10)) 
            ,new InLerpTask(9000304,50,new SaveItemCount(3000002,10))
            ,new InLerpTask(9000310,50,new SaveItemCount(3000002,10))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(45,new InLerpTask[]{new InLerpTask(9001501,10,new SaveItemCount(3000002,20)) 
            ,new InLerpTask(9001801,500,new SaveItemCount(3000002,20))
            ,new InLerpTask(9000308,15,new SaveItemCount(3000002,20))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(46,new InLerpTask[]{new InLerpTask(9000401,50,new SaveItemCount(3000002,20)) 
            ,new InLerpTask(9000501,50,new SaveItemCount(3000002,20))
            ,new InLerpTask(9000201,70000,new SaveItemCount(3000002,20))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(47,new InLerpTask[]{new InLerpTask(9000301,20,new SaveItemCount(3000002,20)) 
            ,new InLerpTask(9001201,10,new SaveItemCount(3000002,20))
            ,new InLerpTask(9000201,100000,new SaveItemCount(3000002,20))
        }));

        taskLevelIconList.Add(new TaskLevelIcon(48,new InLerpTask[]{new InLerpTask(9001202,100,new SaveItemCount(3000002,20)) 
            ,new InLerpTask(9000302,100,new SaveItemCount(3000002,20))
            ,new InLerpTask(9000202,500000,new SaveItemCount(3000002,20))
        }));

        // The last level row. Levels run 1 to 49 without gaps, so GetTaskLevelMax's Count of 49
        // equals the highest level.
        taskLevelIconList.Add(new TaskLevelIcon(49,new InLerpTask[]{new InLerpTask(9000402,1000,new SaveItemCount(3000002,50)) 
            ,new InLerpTask(9000502,1000,new SaveItemCount(3000002,50))
            ,new InLerpTask(9001502,200,new SaveItemCount(3000002,50))
        }));
        #endregion

        #region 天降道具
        // cdTime and gailv are stored per row, and desc repeats the interval in words. Edit both
        // together when changing cdTime.
        throwItemIconList.Add(new ThrowItemIcon());
        throwItemIconList[throwItemIconList.Count-1].throwItemId=36001;
        throwItemIconList[throwItemIconList.Count-1].name="天降磁铁";
        throwItemIconList[throwItemIconList.Count-1].cdTime=30;
        // Single-item drops use sceneItem ids from 1200101 to 1200106. The random drops, 36004 and
        // 36006, use 0.
        throwItemIconList[throwItemIconList.Count-1].sceneItem=1200102;
        throwItemIconList[throwItemIconList.Count-1].gailv=50;
        throwItemIconList[throwItemIconList.Count-1].uiUrl="UIGame/ThrowItemIconPrefab/throw_citie";
        throwItemIconList[throwItemIconList.Count-1].desc="每隔30秒，就有一定的概率出现一枚超级磁铁";

        throwItemIconList.Add(new ThrowItemIcon());
        throwItemIconList[throwItemIconList.Count-1].throwItemId=36002;
        throwItemIconList[throwItemIconList.Count-1].name="天降炸弹";
        throwItemIconList[throwItemIconList.Count-1].cdTime=40;
        throwItemIconList[throwItemIconList.Count-1].sceneItem=1200104;
        throwItemIconList[throwItemIconList.Count-1].gailv=60;
        throwItemIconList[throwItemIconList.Count-1].uiUrl="UIGame/ThrowItemIconPrefab/throw_zhadan";
        throwItemIconList[throwItemIconList.Count-1].desc="每隔40秒，就有一定的概率出现一枚炸弹";

        throwItemIconList.Add(new ThrowItemIcon());
        throwItemIconList[throwItemIconList.Count-1].throwItemId=36003;
        throwItemIconList[throwItemIconList.Count-1].name="天降护盾";
        throwItemIconList[throwItemIconList.Count-1].cdTime=30;
        throwItemIconList[throwItemIconList.Count-1].sceneItem=1200101;
        throwItemIconList[throwItemIconList.Count-1].gailv=50;
        throwItemIconList[throwItemIconList.Count-1].uiUrl="UIGame/ThrowItemIconPrefab/throw_hudun";
        throwItemIconList[throwItemIconList.Count-1].desc="每隔30秒，就有一定的概率出现一枚超级护盾";

        throwItemIconList.Add(new ThrowItemIcon());
        throwItemIconList[throwItemIconList.Count-1].throwItemId=36004;
        throwItemIconList[throwItemIconList.Count - 1].name="天降道具";
        throwItemIconList[throwItemIconList.Count-1].cdTime=35;
        // sceneItem 0 here; this row's desc speaks of a random item.
        throwItemIconList[throwItemIconList.Count-1].sceneItem=0;
        throwItemIconList[throwItemIconList.Count-1].gailv=50;
        throwItemIconList[throwItemIconList.Count-1].uiUrl="UIGame/ThrowItemIconPrefab/throw_randomItem";
        throwItemIconList[throwItemIconList.Count-1].desc="每隔35秒，就有一定的概率随机出现一个道具";

        throwItemIconList.Add(new ThrowItemIcon());
        throwItemIconList[throwItemIconList.Count-1].throwItemId=36005;
        throwItemIconList[throwItemIconList.Count-1].name="天降无敌";
        throwItemIconList[throwItemIconList.Count-1].cdTime=50;
        throwItemIconList[throwItemIconList.Count-1].sceneItem=1200106;
        throwItemIconList[throwItemIconList.Count-1].gailv=50;
        throwItemIconList[throwItemIconList.Count-1].uiUrl="UIGame/ThrowItemIconPrefab/throw_wudi";
        throwItemIconList[throwItemIconList.Count-1].desc="每隔40秒，就有一定的概率出现一个无敌冲刺";

        throwItemIconList.Add(new ThrowItemIcon());
        throwItemIconList[throwItemIconList.Count-1].throwItemId=36006;
        throwItemIconList[throwItemIconList.Count - 1].name="超级天降道具";
        throwItemIconList[throwItemIconList.Count-1].cdTime=35;
        // The second random drop, also with sceneItem 0; its desc speaks of two items.
        throwItemIconList[throwItemIconList.Count-1].sceneItem=0;
        throwItemIconList[throwItemIconList.Count-1].gailv=50;
        throwItemIconList[throwItemIconList.Count-1].uiUrl="UIGame/ThrowItemIconPrefab/throw_twoItme";
        throwItemIconList[throwItemIconList.Count - 1].desc="每隔35秒，就有一定的概率随机出现两个道具";

        throwItemIconList.Add(new ThrowItemIcon());
        throwItemIconList[throwItemIconList.Count-1].throwItemId=36007;
        throwItemIconList[throwItemIconList.Count-1].name="天降美食";
        throwItemIconList[throwItemIconList.Count-1].cdTime=35;
        throwItemIconList[throwItemIconList.Count-1].sceneItem=1200103;
        throwItemIconList[throwItemIconList.Count-1].gailv=50;
        throwItemIconList[throwItemIconList.Count-1].uiUrl="UIGame/ThrowItemIconPrefab/throw_shandian";
        throwItemIconList[throwItemIconList.Count-1].desc="每隔35秒，就有一定的概率随机出现一个天降美食";
        #endregion

        #region 幸运奖励
        // Twelve rows per channel value; the first argument is 0 for these rows and 1 for the
        // block below. The eighth arguments of these twelve rows add up to 970092, and those of
        // the channel-1 rows to 790092. The seventh argument steps by -30 from -15 to -345.
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(0,0,1,string.Empty,"20个宝石",new SaveItemCount(3000002,20),-15,100000,"UIMainMenu/ItemIconPrefab/baoshidange"));
        // The second argument is 1 on four rows per channel: rows 2, 5, 8 and 10 here and rows 2,
        // 5, 8 and 11 below. Those are the rows whose prize ids fall in 1260001 to 1260004 or
        // 1270001 to 1270004.
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(0,1,2,string.Empty,"50元话费",new SaveItemCount(1260003,1),-45,30,"UIMainMenu/ItemIconPrefab/huafei50"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(0,0,3,string.Empty,"10000个星星",new SaveItemCount(3000001,10000),-75,10000,"UIMainMenu/ItemIconPrefab/xingxinglihe"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(0,0,4,string.Empty,"5个双倍的分",new SaveItemCount(3000005,5),-105,200000,"UIMainMenu/ItemIconPrefab/doubleScore"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(0,1,5,string.Empty,"100元话费",new SaveItemCount(1260002,1),-135,10,"UIMainMenu/ItemIconPrefab/huafei100"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(0,0,6,string.Empty,"500个星星",new SaveItemCount(3000001,500),-165,200000,"UIMainMenu/ItemIconPrefab/xingxingdange"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(0,0,7,string.Empty,"50个宝石",new SaveItemCount(3000002,50),-195,50000,"UIMainMenu/ItemIconPrefab/baoshidaliang"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(0,1,8,string.Empty,"30元话费",new SaveItemCount(1260004,1),-225,50,"UIMainMenu/ItemIconPrefab/huafei30"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(0,0,9,string.Empty,"10个铃铛",new SaveItemCount(3000007,10),-255,200000,"UIMainMenu/ItemIconPrefab/bell"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(0,1,10,"iPhone6sPlus","iPhone 6s Plus 手机一部",new SaveItemCount(1260001,1),-285,2,"UIMainMenu/ItemIconPrefab/iphone6splus"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(0,0,11,string.Empty,"100个宝石",new SaveItemCount(3000002,100),-315,10000,"UIMainMenu/ItemIconPrefab/baoshilihe"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(0,0,12,string.Empty,"5个双倍星星",new SaveItemCount(3000006,5),-345,200000,"UIMainMenu/ItemIconPrefab/doubleStar"));


        // Channel 1 mostly repeats channel 0's rows. Row 4 takes -255 and row 9 takes -105, the
        // values channel 0 uses at rows 9 and 4. Its four rows with a second argument of 1 use
        // prize ids 1270001 to 1270004.
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(1,0,1,string.Empty,"20个宝石",new SaveItemCount(3000002,20),-15,100000,"UIMainMenu/ItemIconPrefab/baoshidange"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(1,1,2,string.Empty,"50元话费",new SaveItemCount(1270003,1),-45,30,"UIMainMenu/ItemIconPrefab/huafei50"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(1,0,3,string.Empty,"10000个星星",new SaveItemCount(3000001,10000),-75,10000,"UIMainMenu/ItemIconPrefab/xingxinglihe"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(1,0,4,string.Empty,"10个铃铛",new SaveItemCount(3000007,10),-255,200000,"UIMainMenu/ItemIconPrefab/bell"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(1,1,5,string.Empty,"100元话费",new SaveItemCount(1270002,1),-135,10,"UIMainMenu/ItemIconPrefab/huafei100"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(1,0,6,string.Empty,"500个星星",new SaveItemCount(3000001,500),-165,200000,"UIMainMenu/ItemIconPrefab/xingxingdange"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(1,0,7,string.Empty,"50个宝石",new SaveItemCount(3000002,50),-195,50000,"UIMainMenu/ItemIconPrefab/baoshidaliang"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(1,1,8,string.Empty,"30元话费",new SaveItemCount(1270004,1),-225,50,"UIMainMenu/ItemIconPrefab/huafei30"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(1,0,9,string.Empty,"2000个星星",new SaveItemCount(3000001,2000),-105,20000,"UIMainMenu/ItemIconPrefab/xingxinglihe"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(1,0,10,string.Empty,"100个宝石",new SaveItemCount(3000002,100),-315,10000,"UIMainMenu/ItemIconPrefab/baoshilihe"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(1,1,11,string.Empty,"200元话费",new SaveItemCount(1270001,1),-285,2,"UIMainMenu/ItemIconPrefab/huafei200"));
        xingYunPrizeIconList.Add(new XingYunPrizeIcon(1,0,12,string.Empty,"5个双倍星星",new SaveItemCount(3000006,5),-345,200000,"UIMainMenu/ItemIconPrefab/doubleStar"));
        #endregion

        #region 宝箱中奖类型
        //钻石
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Diamand,8));
        // Each box type's four numbers add up to 100 (8 + 75 + 9 + 8 here). The draw sums them at
        // run time, so the total need not be 100, but list order decides which part of the roll
        // each prize type covers.
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Fragment,75));
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Star,9));
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Item,8));
        //星星
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.StarBox,BoxPrizeType.Diamand,10));
        // StarBox numbers 10, 50, 20 and 20 also add up to 100.
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.StarBox,BoxPrizeType.Fragment,50));
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.StarBox,BoxPrizeType.Star,20));
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.StarBox,BoxPrizeType.Item,20));
        //低
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Diamand,10));
        // RandomFreshBox spreads 10, 30, 30 and 30; the junior and senior rows below again add up
        // to 100.
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Fragment,30));
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Star,30));
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Item,30));
        //中
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Diamand,10));
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Fragment,40));
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Star,30));
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Item,20));
        //高
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Diamand,10));
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Fragment,55));
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Star,20));
        openBoxPrizeTypeIconList.Add(new OpenBoxPrizeTypeIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Item,15));
        #endregion

        #region 宝箱中奖数量
        //钻石  [宝石，碎片，星星，道具]
        //宝石
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Diamand,10,200));
        // Rows are grouped by box type, then by prize type. Within each group the third arguments
        // add up to 100 (10 + 30 + 60 here), and the fourth argument is the amount. Keep groups
        // contiguous only for readability: the draw filters by both enums, so order matters only
        // within a group.
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Diamand,30,50));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Diamand,60,20));
        //碎片
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Fragment,2,50));
        // Fragment groups have four rows whose third arguments are 2, 18, 45 and 35 in every box
        // type.
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Fragment,18,20));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Fragment,45,10));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Fragment,35,5));
        //星星
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Star,5,50000));
        // Star groups use 5, 10, 50 and 35 as third arguments in every box type; only the fourth
        // arguments change between boxes.
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Star,10,2000));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Star,50,1000));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Star,35,500));
        //道具
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Item,30,20));
        // Item groups have three rows, 30, 30 and 40, in every box type.
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Item,30,10));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.DiamondBox,BoxPrizeType.Item,40,5));
        //星星  [宝石，碎片，星星，道具]
        //宝石
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.StarBox,BoxPrizeType.Diamand,10,100));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.StarBox,BoxPrizeType.Diamand,30,10));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.StarBox,BoxPrizeType.Diamand,60,2));
        //碎片
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.StarBox,BoxPrizeType.Fragment,2,10));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.StarBox,BoxPrizeType.Fragment,18,5));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.StarBox,BoxPrizeType.Fragment,45,2));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.StarBox,BoxPrizeType.Fragment,35,1));
        //星星
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.StarBox,BoxPrizeType.Star,5,10000));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.StarBox,BoxPrizeType.Star,10,1000));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.StarBox,BoxPrizeType.Star,50,500));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.StarBox,BoxPrizeType.Star,35,300));
        //道具
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.StarBox,BoxPrizeType.Item,30,5));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.StarBox,BoxPrizeType.Item,30,3));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.StarBox,BoxPrizeType.Item,40,1));
        //低级  [宝石，碎片，星星，道具]
        //宝石
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Diamand,10,3));
        // The RandomFreshBox amounts are the smallest of all groups; its gem rows give 3, 2 or 1.
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Diamand,30,2));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Diamand,60,1));
        //碎片
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Fragment,2,5));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Fragment,18,3));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Fragment,45,2));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Fragment,35,1));
        //星星
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Star,5,500));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Star,10,300));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Star,50,200));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Star,35,100));
        //道具
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Item,30,3));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Item,30,2));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomFreshBox,BoxPrizeType.Item,40,1));
        //中级  [宝石，碎片，星星，道具]
        //宝石
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Diamand,10,5));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Diamand,30,3));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Diamand,60,2));
        //碎片
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Fragment,2,10));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Fragment,18,5));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Fragment,45,2));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Fragment,35,1));
        //星星
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Star,5,1000));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Star,10,500));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Star,50,300));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Star,35,100));
        //道具
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Item,30,5));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Item,30,3));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomJuniorBox,BoxPrizeType.Item,40,1));
        //高级  [宝石，碎片，星星，道具]
        //宝石
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Diamand,10,20));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Diamand,30,10));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Diamand,60,5));
        //碎片
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Fragment,2,20));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Fragment,18,10));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Fragment,45,5));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Fragment,35,2));
        //星星
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Star,5,10000));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Star,10,1000));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Star,50,500));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Star,35,300));
        //道具
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Item,30,10));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Item,30,5));
        openBoxPrizeCountIconList.Add(new OpenBoxPrizeCountIcon(BoxTypeEnum.RandomSeniorBox,BoxPrizeType.Item,40,2));
        #endregion

        #region 新礼包
        // Paid bundles set ischarge 1, leave saveItemArray empty and use the buy text. The free
        // rows from 4001016 on set ischarge 0, list their contents in saveItemArray and use the
        // claim text.
        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001001;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        newPopIconList[newPopIconList.Count - 1].isSmall=0;
        newPopIconList[newPopIconList.Count - 1].name="美羊羊礼包";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_MYY_ID";
        // RectNewPopPrefab tries christmasPopUrl first and falls back to url only when that prefab
        // cannot be loaded.
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_MYY_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001002;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        newPopIconList[newPopIconList.Count - 1].isSmall=0;
        newPopIconList[newPopIconList.Count - 1].name="道具礼包";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_DAOJU_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_DAOJU_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001003;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        // isSmall is 1 on the newcomer and daily bundles, on every row whose name ends in the
        // small marker, and on the power-up and free reward rows except 4001020.
        newPopIconList[newPopIconList.Count - 1].isSmall=1;
        newPopIconList[newPopIconList.Count - 1].name="新手礼包";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_XINSHOU_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_XINSHOU_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001004;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        newPopIconList[newPopIconList.Count - 1].isSmall=1;
        newPopIconList[newPopIconList.Count - 1].name="每日礼包";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_MEIRI_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_MEIRI_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001005;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        newPopIconList[newPopIconList.Count - 1].isSmall=0;
        newPopIconList[newPopIconList.Count - 1].name="充值礼包";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_CHONGZHI_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_CHONGZHI_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001006;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        newPopIconList[newPopIconList.Count - 1].isSmall=0;
        newPopIconList[newPopIconList.Count - 1].name="懒羊羊礼包";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_LANYY_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_LANYY_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001007;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        newPopIconList[newPopIconList.Count - 1].isSmall=0;
        newPopIconList[newPopIconList.Count - 1].name="小灰灰礼包";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_XIAOHH_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_XIAOHH_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001008;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        newPopIconList[newPopIconList.Count - 1].isSmall=1;
        newPopIconList[newPopIconList.Count - 1].name="美羊羊礼包小";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_MYY_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_MYY_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001009;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        newPopIconList[newPopIconList.Count - 1].isSmall=1;
        newPopIconList[newPopIconList.Count - 1].name="懒羊羊礼包小";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_LANYY_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_LANYY_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001010;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        newPopIconList[newPopIconList.Count - 1].isSmall=1;
        newPopIconList[newPopIconList.Count - 1].name="小灰灰礼包小";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_XIAOHH_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_XIAOHH_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001011;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        newPopIconList[newPopIconList.Count - 1].isSmall=1;
        newPopIconList[newPopIconList.Count - 1].name="充值礼包小";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_CHONGZHI_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_CHONGZHI_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};

        newPopIconList.Add(new NewPopIcon());
        // popIds 12000001 to 12000004 are the power-up ids from basicItemIconList rather than
        // 400xxxx bundle ids; GetNewPopIconByPopId treats them like any other popId.
        newPopIconList[newPopIconList.Count - 1].popId=12000004;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        newPopIconList[newPopIconList.Count - 1].isSmall=1;
        newPopIconList[newPopIconList.Count - 1].name="无敌礼包";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_YYMJ_WUDI_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_YYMJ_WUDI_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=12000002;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        newPopIconList[newPopIconList.Count - 1].isSmall=1;
        newPopIconList[newPopIconList.Count - 1].name="护盾礼包";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_YYMJ_HUDUN_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_YYMJ_HUDUN_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};


        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=12000001;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        newPopIconList[newPopIconList.Count - 1].isSmall=1;
        newPopIconList[newPopIconList.Count - 1].name="磁铁礼包";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_YYMJ_CITIE_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_YYMJ_CITIE_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=12000003;
        newPopIconList[newPopIconList.Count - 1].ischarge=1;
        newPopIconList[newPopIconList.Count - 1].isSmall=1;
        newPopIconList[newPopIconList.Count - 1].name="闪电礼包";
        newPopIconList[newPopIconList.Count - 1].buyTips="购买";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_YYMJ_MEISHI_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_YYMJ_MEISHI_XIAO_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001016;
        newPopIconList[newPopIconList.Count - 1].ischarge=0;
        newPopIconList[newPopIconList.Count - 1].isSmall=1;
        newPopIconList[newPopIconList.Count - 1].name="美食奖励";
        newPopIconList[newPopIconList.Count - 1].buyTips="领取";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_MEISHIJIANGLI_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_MEISHIJIANGLI_ID";
        // Free reward contents as item id and amount pairs: one 3000004 and one 3000003 here.
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{new SaveItemCount(3000004,1),
            new SaveItemCount(3000003,1)};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001017;
        newPopIconList[newPopIconList.Count - 1].ischarge=0;
        newPopIconList[newPopIconList.Count - 1].isSmall=1;
        newPopIconList[newPopIconList.Count - 1].name="双倍奖励";
        newPopIconList[newPopIconList.Count - 1].buyTips="领取";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_SHUANGBEIJIANGLI_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_SHUANGBEIJIANGLI_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{new SaveItemCount(3000005,1),
            new SaveItemCount(3000006,1)};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001018;
        newPopIconList[newPopIconList.Count - 1].ischarge=0;
        newPopIconList[newPopIconList.Count - 1].isSmall=1;
        newPopIconList[newPopIconList.Count - 1].name="勤劳奖励";
        newPopIconList[newPopIconList.Count - 1].buyTips="领取";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_QINLAOJIANGLI_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_QINLAOJIANGLI_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{new SaveItemCount(3000002,10),
            new SaveItemCount(3000001,200)};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001019;
        newPopIconList[newPopIconList.Count - 1].ischarge=0;
        newPopIconList[newPopIconList.Count - 1].isSmall=1;
        newPopIconList[newPopIconList.Count - 1].name="铃铛奖励";
        newPopIconList[newPopIconList.Count - 1].buyTips="领取";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_LINGDANGJIANGLI_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_LINGDANGJIANGLI_ID";
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{new SaveItemCount(3000007,5)};

        newPopIconList.Add(new NewPopIcon());
        newPopIconList[newPopIconList.Count - 1].popId=4001020;
        newPopIconList[newPopIconList.Count - 1].ischarge=0;
        newPopIconList[newPopIconList.Count - 1].isSmall=0;
        newPopIconList[newPopIconList.Count - 1].name="登录奖励";
        newPopIconList[newPopIconList.Count - 1].buyTips="领取";
        newPopIconList[newPopIconList.Count - 1].url="UIMainMenu/NewPop/NewPop_BAG_DENGLUYOULI_ID";
        newPopIconList[newPopIconList.Count - 1].christmasPopUrl="UIMainMenu/ChristmasPop/NewPop_BAG_DENGLUYOULI_ID";
        // The login reward gives 200 of item 3000001 and 10 of item 3000002, the same contents as
        // 4001018 listed in the other order.
        newPopIconList[newPopIconList.Count - 1].saveItemArray=new SaveItemCount[]{
            new SaveItemCount(3000001,200)
            ,new SaveItemCount(3000002,10)
        };
        #endregion
    }
    /// <summary>
    /// Loads the avatar prefab of the first row whose headId matches, instantiates it and returns
    /// it inactive. Returns null when no row matches. A bad headUrl makes Resources.Load return
    /// null and Instantiate throw, and nothing here catches that.
    /// </summary>
    public static RectTransform RectHeadIconByheadId(int _headId)
    {
        foreach (PlayerHeadIcon icon in playerHeadIconList)
        {
            if (icon.headId == _headId)
            {
                RectTransform newObject = MonoBehaviour.Instantiate(Resources.Load<RectTransform>(icon.headUrl));
                // The new instance is hidden straight away, so it shows nothing until the caller
                // parents and activates it.
                newObject.gameObject.SetActive(false);
                return newObject;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the stored row itself; PlayerHeadIcon is a reference type, since null can be
    /// returned. Changes a caller makes to the row are seen by every later lookup. Returns null for
    /// an unknown id.
    /// </summary>
    public static PlayerHeadIcon GetPlayerHeadIconByheadId(int _headId)
    {
        foreach (PlayerHeadIcon icon in playerHeadIconList)
        {
            if (icon.headId == _headId)
            {
                return icon;
            }
        }
        return null;
    }
    #region 角色服装
    //是否是服装id
    public static bool IsContainClothesId(int _clothesId)
    {
        // Linear scan of the outfit rows. The answer depends only on the catalog, not on any
        // player state.
        foreach (ClothesIcon icon in clothesIconList)
        {
            if (icon.clothesId == _clothesId)
            {
                return true;
            }
        }
        return false;
    }
    //生成服装人物对象
    public static HeroInfo CreateUIHeroByClothesId(int _clothesId) 
    {
        // Instantiates the outfit's model3DUrl prefab as a HeroInfo, moves its hierarchy to layer
        // 5, hides it and stamps the outfit id on it. An unknown id returns null without a log. An
        // exception during load or instantiation is caught, logged with the id, and leaves _obj
        // null unless it was already assigned.
        HeroInfo _obj = null; 
        try
        {
            foreach (ClothesIcon icon in clothesIconList)
            {
                if (icon.clothesId == _clothesId)
                {
                    // Load<HeroInfo> needs a HeroInfo component on the prefab root. Without it the
                    // load gives null and Instantiate throws into the catch below.
                    _obj = MonoBehaviour.Instantiate(Resources.Load<HeroInfo>(icon.model3DUrl));
                    ChangeLayer(5, _obj.transform);
                    _obj.gameObject.SetActive(false);
                    _obj.clothesId = _clothesId;
                    // break stops at the first matching row, so a duplicate clothesId further down
                    // the list would never be built.
                    break;
                }
            }
        }
        catch
        {
            // Only this catch logs. An id with no row falls through the loop silently and returns
            // null.
            Debug.Log("without Find clothes Id : " + _clothesId);
        }

        return _obj;
    }
    /// <summary>
    /// Sets the given layer on the root and every descendant that
    /// GetComponentsInChildren&lt;Transform&gt;() returns, root included. The UI builders call it
    /// with 5, Unity's built-in UI layer, before hiding the object.
    /// </summary>
    private static void ChangeLayer(int layer, Transform trans)
    {
        // Without the includeInactive argument this call skips children that are inactive in the
        // instance, so such children keep their original layer.
        Transform[] ts = trans.GetComponentsInChildren<Transform>();
        for (int i = 0; i < ts.Length; i++)
            ts[i].gameObject.layer = layer;
    }
    //生成服装人物对象
    public static HeroInfo Create3DHeroByClothesId(int _clothesId)
    {
        // Same lookup and instantiation as CreateUIHeroByClothesId without the layer change, so
        // the model keeps the layers saved in its prefab. It is still returned hidden with
        // clothesId stamped, or null when no row matches or an exception is caught before
        // assignment.
        HeroInfo _obj = null;
        try
        {
            foreach (ClothesIcon icon in clothesIconList)
            {
                if (icon.clothesId == _clothesId)
                {
                    _obj = MonoBehaviour.Instantiate(Resources.Load<HeroInfo>(icon.model3DUrl));
                    _obj.gameObject.SetActive(false);
                    _obj.clothesId = _clothesId;
                    break;
                }
            }
        }
        catch
        {
            Debug.Log("without Find clothes Id : " + _clothesId);
        }

        return _obj;
    }
    //生成ui英雄列表
    public static List<Lanrivio_ScrollFlow_Item> CreateUISelectHeroIconList()
    {
        // Builds one picker item per hero row, in list order. Each item is the hero's
        // uiSelectIconUrl prefab, sized to 150 by 150 at unit scale, hidden, with a new
        // Lanrivio_ScrollFlow_Item holding its position, type 1 and the heroId. Nothing is caught,
        // so one bad prefab path stops the whole list with an exception.
        List<Lanrivio_ScrollFlow_Item> items = new List<Lanrivio_ScrollFlow_Item>();
        int order = 0;
        foreach (HeroIcon icon in heroIconList)
        {
            Transform trans = MonoBehaviour.Instantiate(Resources.Load<Transform>(icon.uiSelectIconUrl));
            // GetComponent returns null if the prefab root has no RectTransform, and this
            // assignment would then throw. It overrides whatever size the prefab was saved with.
            trans.GetComponent<RectTransform>().sizeDelta = new Vector2(150, 150);
            trans.localScale = Vector3.one;
            trans.gameObject.SetActive(false);
            // AddComponent always adds a new component, even if the prefab already carries a
            // Lanrivio_ScrollFlow_Item.
            Lanrivio_ScrollFlow_Item item = trans.gameObject.AddComponent<Lanrivio_ScrollFlow_Item>();
            // Post-increment: the first hero gets 0 and each later one the next number. With the
            // current rows, 1000007 gets 0 and 1000002 gets 7.
            item.order = order++;
            // type 1 marks hero items; CreateUISelectPetIconList sets 2 for pets, so a shared
            // picker can tell itemId kinds apart.
            item.type = 1;
            item.itemId = icon.heroId;
            items.Add(item);
        }
        return items;
    }
    //获得英雄默认的服装Id
    public static int GetDefaultClothesIdByHeroId(int _heroId)
    {
        // Returns clothesIdArray[0] of the matching hero; for example, 1000003 gives 2000301.
        // Returns 0 for an unknown hero, and 0 is not an outfit id, so IsContainClothesId(0) is
        // false.
        foreach (HeroIcon icon in heroIconList)
        {
            if (icon.heroId == _heroId)
            {
                return icon.clothesIdArray[0];
            }
        }
        return 0;
    }
    //英雄头像
    public static RectTransform RectHeroIcon(int _clothesId) 
    {
        // Takes an outfit id and loads that outfit's heroUrl portrait, so variants of one hero get
        // different portraits: 2000101 gives R_XYY and 2000103 gives R_XYY2. The result is
        // inactive, or null for an unknown outfit.
        foreach (ClothesIcon icon in clothesIconList)
        {
            if (icon.clothesId == _clothesId)
            {
                RectTransform newObject = MonoBehaviour.Instantiate(Resources.Load<RectTransform>(icon.heroUrl));
                newObject.gameObject.SetActive(false);
                return newObject;
            }
        }
        return null;
    }
    //服装边框
    public static RectTransform RectLevelIcon(int _levelId)
    {
        // Maps frame levels 1 to 4 to their prefab paths, then instantiates the chosen prefab as a
        // hidden RectTransform. The outfit rows' clotheLevel values and the pet rows' petLevel
        // values both stay within 1 to 4.
        string _url = string.Empty;
        switch (_levelId)
        { 
            case 1:
                _url = "UIMainMenu/LevelIconPrefab/LevelIcon_1"; break;
            case 2:
                _url = "UIMainMenu/LevelIconPrefab/LevelIcon_2"; break;
            case 3:
                _url = "UIMainMenu/LevelIconPrefab/LevelIcon_3"; break;
            case 4:
                _url = "UIMainMenu/LevelIconPrefab/LevelIcon_4"; break;
        }
        RectTransform newObject = MonoBehaviour.Instantiate(Resources.Load<RectTransform>(_url));
        newObject.gameObject.SetActive(false);
        return newObject;
    }
    #endregion

    #region 宠物
    //生成ui宠物对象
    public static Transform CreateUIPetByPetId(int _petId) 
    {
        // Pet counterpart of CreateUIHeroByClothesId. It instantiates model3DModelUrl as a plain
        // Transform, moves it to layer 5 and hides it. No id is stamped on the object, so a caller
        // that needs the pet id must keep it alongside.
        Transform _obj=null;
        try
        {
            foreach (PetIcon icon in petIconList)
            {
                if (icon.petId == _petId)
                {
                    _obj = MonoBehaviour.Instantiate(Resources.Load<Transform>(icon.model3DModelUrl));
                    // _obj is already a Transform, so _obj.transform is the same object.
                    ChangeLayer(5, _obj.transform);
                    _obj.gameObject.SetActive(false);
                    break;
                }
            }
        }
        catch
        {
            Debug.Log("without Find pet Id : " + _petId);
        }

        return _obj;
    }
    //生成3D宠物对象
    public static Transform Create3DPetByPetId(int _petId)
    {
        // Same lookup and instantiation as CreateUIPetByPetId without the layer change. Returns
        // null for an unknown id, or after logging when loading or instantiating throws before
        // assignment.
        Transform _obj = null;
        try
        {
            foreach (PetIcon icon in petIconList)
            {
                if (icon.petId == _petId)
                {
                    _obj = MonoBehaviour.Instantiate(Resources.Load<Transform>(icon.model3DModelUrl));
                    _obj.gameObject.SetActive(false);
                    break;
                }
            }
        }
        catch
        {
            Debug.Log("without Find pet Id : " + _petId);
        }
        return _obj;
    }
    //生成ui宠物列表
    public static List<Lanrivio_ScrollFlow_Item> CreateUISelectPetIconList()
    {
        // Pet version of the hero picker list: the same 150 by 150 sizing and hidden state, type 2
        // and itemId set to petId. Order follows petIconList, so 7000001 gets 0 and 7000005 gets
        // 4.
        List<Lanrivio_ScrollFlow_Item> items = new List<Lanrivio_ScrollFlow_Item>();
        int order = 0;
        foreach (PetIcon icon in petIconList)
        {
            Transform trans = MonoBehaviour.Instantiate(Resources.Load<Transform>(icon.uiSelectIconUrl));
            trans.GetComponent<RectTransform>().sizeDelta = new Vector2(150, 150);
            trans.localScale = Vector3.one;
            trans.gameObject.SetActive(false);
            Lanrivio_ScrollFlow_Item item = trans.gameObject.AddComponent<Lanrivio_ScrollFlow_Item>();
            item.order = order++;
            item.type = 2;
            item.itemId = icon.petId;
            items.Add(item);
        }
        return items;
    }
    /// <summary>
    /// Returns the stored pet row itself, so edits made through the result are kept in petIconList
    /// for the rest of the session. Returns null for an unknown pet.
    /// </summary>
    public static PetIcon GetPetIconByPetId(int _petId)
    {
        foreach (PetIcon icon in petIconList)
        {
            if (icon.petId == _petId)
            {
                return icon;
            }
        }
        return null;
    }
    //宠物icon
    public static RectTransform GetPetIcon(int _petId) 
    {
        // Instantiates the same uiSelectIconUrl prefab the pet picker uses, as a hidden
        // RectTransform, without the picker's resizing and without a scroll item component.
        foreach (PetIcon icon in petIconList)
        {
            if (icon.petId == _petId)
            {
                RectTransform newObject = MonoBehaviour.Instantiate(Resources.Load<RectTransform>(icon.uiSelectIconUrl));
                newObject.gameObject.SetActive(false);
                return newObject;
            }
        }
        return null;
    }
    #endregion
    //id获取ClothesIcon
    public static ClothesIcon GetClothesIconByClothesId(int _clothesId) 
    {
        // Returns the stored outfit row itself, or null for an unknown id. Many helpers below
        // repeat this same scan inline instead of calling it.
        foreach (ClothesIcon icon in clothesIconList)
        {
            if (icon.clothesId == _clothesId)
            {
                return icon;
            }
        }
        return null;
    }
    //根据英雄获得服装列表
    public static List<ClothesIconDisplay> CreateClothesListByHeroId(int heroID) 
    {
        // Walks the hero's clothesIdArray in order, so the default outfit comes first. For each id
        // it instantiates the matching row's clothesUrl prefab as a hidden ClothesIconDisplay and
        // sets its clothesId. Ids with no outfit row are skipped, and an unknown hero gives an
        // empty list.
        List<ClothesIconDisplay> objList = new List<ClothesIconDisplay>();
        try
        {
            foreach (HeroIcon icon in heroIconList)
            {
                if (icon.heroId == heroID)
                {
                    foreach (int id in icon.clothesIdArray)
                    {
                        // An index loop with break, so the first outfit row carrying this id is
                        // the one built.
                        for (int i = 0; i < clothesIconList.Count; i++)
                        {
                            if (clothesIconList[i].clothesId == id)
                            {
                                ClothesIconDisplay _obj=MonoBehaviour.Instantiate(Resources.Load<ClothesIconDisplay>(clothesIconList[i].clothesUrl));
                                _obj.gameObject.SetActive(false);
                                _obj.clothesId = id;
                                objList.Add(_obj);
                                break;
                            }
                        }
                    }
                    // Stops after the first matching hero; a later row with the same heroId is
                    // never read.
                    break;
                }
            }
        }
        catch
        {
            // On an exception only the hero id is logged. The displays built before the failure
            // are returned, and they remain instantiated in the scene.
            Debug.Log("create heroId :" + heroID);
        }
        return objList;
    }
    #region 服装角色技能
    //获得角色服装所有技能列表
    public static List<SkillTips> CreateSkillListByClothesId(int _clothesId)
    {
        // One hidden SkillTips per id in the outfit's skillIdArray, in array order, each with
        // skillId set. 2000303 yields tips for 14000005 and then 14000001, and 2000101 yields an
        // empty list. There is no try/catch, so a bad prefab path throws to the caller after
        // earlier tips were already created.
        List<SkillTips> objList = new List<SkillTips>();
        foreach (ClothesIcon icon in clothesIconList)
        {
            if (icon.clothesId == _clothesId)
            {
                foreach (int id in icon.skillIdArray)
                {
                    for (int i = 0; i < clothesSkillIconList.Count; i++)
                    {
                        if (clothesSkillIconList[i].clothesSkillId == id)
                        {
                            SkillTips _obj = MonoBehaviour.Instantiate(Resources.Load<SkillTips>(clothesSkillIconList[i].url));
                            _obj.gameObject.SetActive(false);
                            _obj.skillId = id;
                            objList.Add(_obj);
                            break;
                        }
                    }
                }
                // Only the first outfit row with this id is used.
                break;
            }
        }
        return objList;
    }
    //获得服装技能图标
    public static RectTransform RectClotheSkillIconByClotheSkillId(int _clothesSkillId) 
    {
        // Loads the same url prefab that CreateSkillListByClothesId uses, but as a bare hidden
        // RectTransform with no skillId set. Returns null for an unknown skill id.
        foreach (ClothesSkillIcon icon in clothesSkillIconList)
        {
            if (icon.clothesSkillId == _clothesSkillId)
            {
                RectTransform newObject = MonoBehaviour.Instantiate(Resources.Load<RectTransform>(icon.url));
                newObject.gameObject.SetActive(false);
                return newObject;
            }
        }
        return null;
    }
    //服装技能描述
    public static string DescClothesSkillDescByClothesSkillId(int _clothesSkillId) 
    {
        // Returns string.Empty, not null, for an unknown id. Pet skill ids such as 14000010 are
        // not in this list and also give string.Empty.
        foreach (ClothesSkillIcon icon in clothesSkillIconList)
        {
            if (icon.clothesSkillId == _clothesSkillId)
            {
                
                return icon.desc;
            }
        }
        return string.Empty;
    }
    //生成ui技能列表
    public static List<SkillTips> CreateSkillListByPetId(int _petId)
    {
        // Pet version of the skill list, using skillArray and petSkillIconList. 7000004 yields
        // three tips, 14000013, 14000016 and 14000017, in that order. Like the outfit version, it
        // catches nothing.
        List<SkillTips> objList = new List<SkillTips>();
        foreach (PetIcon icon in petIconList)
        {
            if (icon.petId == _petId)
            {
                foreach (int id in icon.skillArray)
                {
                    for (int i = 0; i < petSkillIconList.Count; i++)
                    {
                        if (petSkillIconList[i].petSkillId == id)
                        {
                            SkillTips _obj = MonoBehaviour.Instantiate(Resources.Load<SkillTips>(petSkillIconList[i].url));
                            _obj.gameObject.SetActive(false);
                            _obj.skillId = id;
                            objList.Add(_obj);
                            break;
                        }
                    }
                }
                break;
            }
        }
        return objList;
    }
    //获得宠物技能图标
    public static RectTransform RectPetSkillIconByPetSkillId(int _petSkillId) 
    {
        // Hidden icon prefab for one pet skill, or null when the id is not a pet skill.
        foreach (PetSkillIcon icon in petSkillIconList)
        {
            if (icon.petSkillId == _petSkillId)
            {
                RectTransform newObject = MonoBehaviour.Instantiate(Resources.Load<RectTransform>(icon.url));
                newObject.gameObject.SetActive(false);
                return newObject;
            }
        }
        return null;
    }
    //宠物技能描述
    public static string DescPetSkillDescByPetSkillId(int _petSkillId) 
    {
        // Description lookup over petSkillIconList; outfit skill ids give string.Empty here.
        foreach (PetSkillIcon icon in petSkillIconList)
        {
            if (icon.petSkillId == _petSkillId)
            {
                return icon.desc;
            }
        }
        return string.Empty;
    }
    #endregion

    #region 解锁系统
    //服装默认服装是否锁定
    public static bool IsLockDefaultClothes(int _clothesId) 
    {
        // Goes from the outfit to its hero through heroId, then asks GameSession about that hero's
        // default outfit, clothesIdArray[0], rather than the outfit passed in. For example,
        // 2000402 leads to hero 1000004 and so to IsLockClothesById(2000401). Returns false for an
        // unknown outfit and for an outfit whose hero has no row.
        foreach (ClothesIcon icon in clothesIconList)
        {
            if (icon.clothesId == _clothesId)
            {
                foreach (HeroIcon icon2 in heroIconList)
                {
                    if (icon2.heroId == icon.heroId)
                    {
                        return GameSession.IsLockClothesById(icon2.clothesIdArray[0]);
                    }
                }
                // Leaves the outer loop once the outfit row is found even when no hero matched, so
                // that case also ends at the false below.
                break;
            }
        }
        return false;
    }
    //服装是否是默认服装
    public static bool IsDefaultClothes(int _clothesId)
    {
        // True only when the outfit's hero lists it at index 0: 2000401 gives true and 2000402
        // gives false. It reads only the catalog and never consults GameSession. Unlike
        // IsLockDefaultClothes it does not break after the outfit row.
        foreach (ClothesIcon icon in clothesIconList)
        {
            if (icon.clothesId == _clothesId)
            {
                foreach (HeroIcon icon2 in heroIconList)
                {
                    if (icon2.heroId == icon.heroId)
                    {
                        if (icon2.clothesIdArray[0] == _clothesId)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    //提示字符
    public static string GetUnLockTips(int _clothesId) 
    {
        // Chooses one of the outfit's two tip strings. A default outfit always gets
        // unLockSelfClothesTips. For any other outfit, GameSession is asked about the hero's
        // default: true also gives unLockSelfClothesTips, false gives unLockDefaultClothesTips.
        // For 2000102, a false answer for 2000101 yields the default-outfit tip. Unknown ids
        // return string.Empty.
        int objId =0;
        // IsDefaultClothes scans both lists once, and the branches below scan them again to reach
        // the row's strings.
        if (IsDefaultClothes(_clothesId))
        {
            foreach (ClothesIcon icon in clothesIconList)
            {
                if (icon.clothesId == _clothesId)
                {
                    objId = _clothesId;
                    return icon.unLockSelfClothesTips;
                }
            }
        }
        else
        {
            foreach (ClothesIcon icon in clothesIconList)
            {
                if (icon.clothesId == _clothesId)
                {
                    foreach (HeroIcon icon2 in heroIconList)
                    {
                        if (icon2.heroId == icon.heroId)
                        {
                            if (GameSession.IsLockClothesById(icon2.clothesIdArray[0]))
                            {
                                objId = icon2.clothesIdArray[0];
                                return icon.unLockSelfClothesTips;
                            }
                            else
                            {
                                objId = _clothesId;
                                return icon.unLockDefaultClothesTips;
                            }
                        }
                    }
                }
            }
        }
        return string.Empty;
    }
    //得到解锁的Id
    /// <summary>
    /// 得到解锁Id
    /// </summary>
    /// <param name="_clothesId">传入的id</param>
    public static int GetUnLockClothesId(int _clothesId) 
    {
        // Returns the id the unlock flow should target. That is the hero's default outfit when
        // GameSession answers false for it, and otherwise the outfit passed in. For a default
        // outfit both branches return the same id. Example: 2000503, with
        // IsLockClothesById(2000501) false, returns 2000501. An unknown outfit returns 0.
        int objId = 0;
        foreach (ClothesIcon icon in clothesIconList)
        {
            if (icon.clothesId == _clothesId)
            {
                foreach (HeroIcon icon2 in heroIconList)
                {
                    if (icon2.heroId == icon.heroId)
                    {
                        if (!GameSession.IsLockClothesById(icon2.clothesIdArray[0]))
                        {
                            objId = icon2.clothesIdArray[0];
                            return objId;
                        }
                        else
                        {
                            objId = _clothesId;
                            return objId;
                        }
                    }
                }
            }
        }
        return objId;
    }
    #endregion
    #region 碎片
    //获得碎片配置信息
    public static FragmentIcon GetFragmentIconById(int _fragmentId)
    {
        // Returns the stored fragment row, or null. The gem id 3000002, which the box draw can
        // hand out in place of a fragment, has no fragment row and gives null.
        foreach (FragmentIcon icon in fragmentIconList)
        {
            if (_fragmentId == icon.fragmentId)
            {
                return icon;
            }
        }
        return null;
    }
    /// <summary>
    /// Membership test with the same scan. It tells a real fragment id apart from 3000002, which
    /// LuckDrawPrizeByBoxType also returns from its fragment branch.
    /// </summary>
    public static bool IsFragmentContainById(int _fragmentId)
    {
        foreach (FragmentIcon icon in fragmentIconList)
        {
            if (_fragmentId == icon.fragmentId)
            {
                return true;
            }
        }
        return false;
    }
    //碎片
    public static RectTransform RectFragmentPrefab(int fragmentId) 
    {
        // Unlike the other prefab builders, this returns the instance without SetActive(false), so
        // it keeps the active state saved in the prefab. Returns null for an unknown fragment.
        foreach (FragmentIcon icon in fragmentIconList)
        {
            if (icon.fragmentId == fragmentId)
            {
                RectTransform obj=MonoBehaviour.Instantiate(Resources.Load<RectTransform>(icon.url));
                return obj;
            }
        }
        return null;
    }
    //碎片解锁需要数量
    public static FragmentIcon GetFragmentLockCount(int roleId) 
    {
        // Finds a fragment by the role it belongs to, matching lockRole.key, and returns the whole
        // row. 7000004 gives fragment 3000203, whose lockRole was built with 200. Only the first
        // fragment per role is found, and null means no fragment names that role.
        foreach (FragmentIcon icon in fragmentIconList)
        {
            if (icon.lockRole.key == roleId)
            {
                return icon;
            }
        }
        return null;
    }
    //获得bagIcon价格
    public static int GetBagPrice(int _bagId) 
    {
        // Returns 0 for an unknown bagId. Every bundle here has a positive price, so 0 only comes
        // from a miss.
        foreach (BagIcon icon in bagIconList)
        {
            if (icon.bagId == _bagId)
            {
                return icon.price;
            }
        }
        return 0;
    }
    /// <summary>
    /// Returns the stored bundle row, or null for an unknown bagId.
    /// </summary>
    public static BagIcon GetBagIconByBagId(int _bagId)
    {
        foreach (BagIcon icon in bagIconList)
        {
            if (icon.bagId == _bagId)
            {
                return icon;
            }
        }
        return null;
    }
    /// <summary>
    /// Item rows only: fragment ids such as 3000101 and 3000201 are not in itemIconList and give
    /// null.
    /// </summary>
    public static ItemIcon GetItemIconByItemId(int _itemId)
    {
        foreach(ItemIcon icon in itemIconList)
        {
            if (icon.itemId == _itemId)
            {
                return icon;
            }
        }
        return null;
    }
    /// <summary>
    /// Hidden shop icon for an item id, or null when the id has no item row.
    /// </summary>
    public static RectTransform RectItemShopIcon(int itemId) 
    {
        foreach(ItemIcon icon in itemIconList)
        {
            if (itemId == icon.itemId)
            {
                RectTransform newObject = MonoBehaviour.Instantiate(Resources.Load<RectTransform>(icon.shopIconUrl));
                newObject.gameObject.SetActive(false);
                return newObject;
            }
        }
        return null;
    }
    //充值ICON
    public static RechargeIcon GetRechargeIconByRechargeId(int _rechargeId) 
    {
        // Returns the stored recharge row, or null. price, buyItem and buyDesc are all read from
        // it by the caller.
        foreach (RechargeIcon icon in rechargeList)
        {
            if (icon.rechargeId == _rechargeId)
            {
                return icon;
            }
        }
        return null;
    }
    /// <summary>
    /// Finds the purchase whose received item matches and returns its consumeCoin, the stored
    /// SaveItemCount object itself. 3000003 gives item 3000001 with 500. The currencies 3000001 and
    /// 3000002 are never bought here, so they return null.
    /// </summary>
    public static SaveItemCount GetItemPrizeByItemId(int _itemId) 
    {
        foreach (BuyDaoJuIcon icon in buyDaoJuIconList)
        {
            if (icon.buyDaoJu.itemId == _itemId)
            {
                return icon.consumeCoin;
            }
        }
        return null;
    }

    /// <summary>
    /// The box type enum is the key; an enum value with no row returns null.
    /// </summary>
    public static RectTransform RectBoxIconByBoxType(BoxTypeEnum _boxtype) 
    {
        foreach (OpenBoxIcon icon in openBoxIconList)
        {
            if (icon.boxType == _boxtype)
            {
                RectTransform newObject = MonoBehaviour.Instantiate(Resources.Load<RectTransform>(icon.uiUrl));
                newObject.gameObject.SetActive(false);
                return newObject;
            }
        }
        return null;
    }
    /// <summary>
    /// Loads model3Durl as a GameObject. newObject.gameObject is newObject itself, so the hide call
    /// acts on the instance.
    /// </summary>
    public static GameObject CreateBaoXiang3DmodelByBoxType(BoxTypeEnum _boxtype)
    {
        foreach (OpenBoxIcon icon in openBoxIconList)
        {
            if (icon.boxType == _boxtype)
            {
                GameObject newObject = MonoBehaviour.Instantiate(Resources.Load<GameObject>(icon.model3Durl));
                newObject.gameObject.SetActive(false);
                return newObject;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the stored box row for the enum value, or null.
    /// </summary>
    public static OpenBoxIcon GetOpenBoxIconByBoxType(BoxTypeEnum _boxType)
    {
        foreach (OpenBoxIcon icon in openBoxIconList)
        {
            if (icon.boxType == _boxType)
            {
                return icon;
            }
        }
        return null;
    }
    //宝箱抽奖
    public static SaveItemCount LuckDrawPrizeByBoxType(BoxTypeEnum _boxType) 
    {
        // Draws a box reward in two weighted stages, then maps it to an item id. Stage one picks a
        // prize type from openBoxPrizeTypeIconList, and stage two picks an amount from
        // openBoxPrizeCountIconList rows of that box and type. Diamond and star prizes map
        // directly to 3000002 and 3000001. Item prizes choose one of five consumables evenly, and
        // fragment prizes choose a fragment from GameSession answers, with 3000002 as substitute.
        // Each call returns a new SaveItemCount.
        int totleGailvTotle = 0;//总概率
        int currentGailv = 0;//当前概率
        foreach (OpenBoxPrizeTypeIcon icon in openBoxPrizeTypeIconList)
        {
            if (icon.boxType == _boxType)
            {
                totleGailvTotle += icon.gailv;
            }
        }
        // Random.Range with int arguments excludes the upper bound, so the roll runs from 0 to
        // total - 1. With a total of 0, for a box type that has no rows, it returns 0.
        int rangle = UnityEngine.Random.Range(0, totleGailvTotle);
        currentGailv = 0;
        // none is kept when no row of this box type exists. Then the count stage finds no rows,
        // valueNum stays 0, no branch below runs, and the returned object keeps what its
        // parameterless constructor set.
        BoxPrizeType boxprizetype = BoxPrizeType.none;
        foreach (OpenBoxPrizeTypeIcon icon in openBoxPrizeTypeIconList)
        {
            if (icon.boxType == _boxType)
            {
                // Cumulative walk that depends on list order. With weights 10, 50, 20 and 20 and a
                // roll of 45, the running sums are 10 and then 60; 60 >= 45, so the second row's
                // prize type is chosen.
                currentGailv += icon.gailv;
                if (currentGailv >= rangle)
                {
                    boxprizetype = icon.boxPrizeType;
                    break;
                }
            }
        }
        // The total is rebuilt over only the rows for the chosen box and prize type.
        totleGailvTotle = 0;
        foreach (OpenBoxPrizeCountIcon icon in openBoxPrizeCountIconList)
        {
            if (icon.boxType == _boxType && boxprizetype == icon.boxPrizeType)
            {
                totleGailvTotle += icon.gailv;
            }
        }
        rangle = UnityEngine.Random.Range(0, totleGailvTotle);
        int valueNum = 0;
        currentGailv = 0;
        foreach (OpenBoxPrizeCountIcon icon in openBoxPrizeCountIconList)
        {
            if (icon.boxType == _boxType && boxprizetype == icon.boxPrizeType)
            {
                // Same walk for the amount. With weights 5, 10, 50 and 35 and a roll of 40, the
                // sums 5 and 15 pass and 65 stops it, so the third row's count is used.
                currentGailv += icon.gailv;
                if (currentGailv >= rangle)
                {
                    valueNum = icon.count;
                    break;
                }
            }
        }
        SaveItemCount objitem = new SaveItemCount();
        if (boxprizetype == BoxPrizeType.Diamand)
        {
            objitem.itemId = 3000002;
            objitem.count = valueNum;
        }
        else if (boxprizetype == BoxPrizeType.Star)
        {
            objitem.itemId = 3000001;
            objitem.count = valueNum;
        }
        else if (boxprizetype == BoxPrizeType.Item)
        {
            objitem.count = valueNum;
            // Range(0, 5) returns 0 to 4, so each of the five consumables has an equal chance. The
            // count from stage two applies whichever item is picked.
            int idx=UnityEngine.Random.Range(0, 5);
            switch (idx)
            {
                case 0:
                    objitem.itemId = 3000004; break;//活力牛奶
                case 1:
                    objitem.itemId = 3000006; break;//双倍星星
                case 2:
                    objitem.itemId = 3000005; break;//双倍分数
                case 3:
                    objitem.itemId = 3000007; break;//召唤铃铛
                case 4:
                    objitem.itemId = 3000003; break;//能量包子
            }
        }
        else if (boxprizetype == BoxPrizeType.Fragment)
        {
            objitem.count = valueNum;
            // Fragment prizes split 60/40: rolls 0 to 59 take the outfit branch, and rolls 60 to
            // 99 take the pet branch.
            int idx = UnityEngine.Random.Range(0, 100);
            if (idx < 60)
            {
                int rangTen = UnityEngine.Random.Range(0, 100);
                // In the outfit branch, rolls below 65 follow a fixed priority. The first of
                // 2000303, 2000302, 2000801 and 2000201 for which GameSession answers false gets
                // its fragment; if all answer true, the gem id 3000002 is given instead.
                if (rangTen < 65)
                {
                    //特战沸羊羊（2000303）
                    if (!GameSession.IsLockClothesById(2000303))
                    {
                        objitem.itemId = 3000105;
                    }
                    //春节沸羊羊（2000302）
                    else if (!GameSession.IsLockClothesById(2000302))
                    {
                        objitem.itemId = 3000106;
                    }
                    //小香香（2000801）
                    else if (!GameSession.IsLockClothesById(2000801))
                    {
                        objitem.itemId = 3000102;
                    }
                    //村长（2000201）
                    else if (!GameSession.IsLockClothesById(2000201))
                    {
                        objitem.itemId = 3000103;
                    }
                    else
                    {
                        objitem.itemId = 3000002;
                    }
                }
                else
                {
                    //特战喜羊羊碎片 3000104,
                    int idx_ = UnityEngine.Random.Range(0, 6);
                    // Range(0, 6) returns 0 to 5, so each of the six outfit cases below has one
                    // chance in six. Each case gives 3000002 when GameSession answers true for its
                    // outfit.
                    switch (idx_)
                    {
                        case 0:
                            // Only this case can yield 3000104. Outfit 2000103's fragment
                            // therefore comes only through the random path: 0.6 × 0.35 × 1/6,
                            // about 3.5% of fragment draws.
                            if (GameSession.IsLockClothesById(2000103))//2000103:特战喜羊羊
                            {
                                objitem.itemId = 3000002;//解锁了给宝石
                            }
                            else
                            {
                                objitem.itemId = 3000104;
                            }
                            break;
                        //沸羊羊3000101
                        case 1:
                            // Likewise the only source of 3000101, the fragment whose lockRole
                            // names outfit 2000301.
                            if (GameSession.IsLockClothesById(2000301))//2000301:沸羊羊碎片3000101
                            {
                                objitem.itemId = 3000002;//解锁了给宝石
                            }
                            else
                            {
                                objitem.itemId = 3000101;
                            }
                            break;
                        //沸羊羊碎片  2000303（特战沸羊羊）
                        case 2:
                            // 3000105 can also come from the priority order above, so outfit
                            // 2000303's fragment is reachable through both paths.
                            if (GameSession.IsLockClothesById(2000303))//2000303:特战沸羊羊碎片3000105
                            {
                                objitem.itemId = 3000002;//解锁了给宝石
                            }
                            else
                            {
                                objitem.itemId = 3000105;
                            }
                            break;

                        case 3:
                            if (GameSession.IsLockClothesById(2000302))//2000302:新春沸羊羊碎片3000106
                            {
                                objitem.itemId = 3000002;//解锁了给宝石
                            }
                            else
                            {
                                objitem.itemId = 3000106;
                            }
                            break;
                        //小香香3000102
                        case 4:
                            if (GameSession.IsLockClothesById(2000801))//2000801:小香香碎片3000102
                            {
                                objitem.itemId = 3000002;//解锁了给宝石
                            }
                            else
                            {
                                objitem.itemId = 3000102;
                            }
                            break;
                        //村长3000103
                        case 5:
                            if (GameSession.IsLockClothesById(2000201))//2000201:村长碎片
                            {
                                objitem.itemId = 3000002;//解锁了给宝石
                            }
                            else
                            {
                                objitem.itemId = 3000103;
                            }
                            break;
                        default:
                            objitem.itemId = 3000002; break;
                    }
                }
            }
            else
            {
                //宠物
                int idx2 = UnityEngine.Random.Range(0, 100);
                // Pet branch: rolls below 40 follow the priority order 7000002, 7000003, 7000004,
                // 7000005. The fragment goes to the first pet for which IsLockPetById answers
                // false, and 3000002 is given when all answer true.
                if (idx2 < 40)
                {
                    if (!GameSession.IsLockPetById(7000002))
                    {
                        objitem.itemId = 3000201;
                    }
                    else if (!GameSession.IsLockPetById(7000003))
                    {
                        objitem.itemId = 3000202;
                    }
                    else if (!GameSession.IsLockPetById(7000004))
                    {
                        objitem.itemId = 3000203;
                    }
                    else if (!GameSession.IsLockPetById(7000005))
                    {
                        objitem.itemId = 3000204;
                    }
                    else
                    {
                        objitem.itemId = 3000002;
                    }
                }
                else
                {
                    // Range(0, 4) returns 0 to 3, one case per pet. A case whose pet answers true
                    // gives 3000002.
                    int idx_ = UnityEngine.Random.Range(0, 4);
                    switch (idx_)
                    {
                        case 0:
                            if (!GameSession.IsLockPetById(7000002))
                            {
                                objitem.itemId = 3000201;
                            }
                            else
                            {
                                objitem.itemId = 3000002;
                            }
                            break;
                        case 1:
                            if (!GameSession.IsLockPetById(7000003))
                            {
                                objitem.itemId = 3000202;
                            }
                            else
                            {
                                objitem.itemId = 3000002;
                            }
                            break;
                        case 2:
                            if (!GameSession.IsLockPetById(7000004))
                            {
                                objitem.itemId = 3000203;
                            }
                            else
                            {
                                objitem.itemId = 3000002;
                            }
                            break;
                        case 3:
                            if (!GameSession.IsLockPetById(7000005))
                            {
                                objitem.itemId = 3000204;
                            }
                            else
                            {
                                objitem.itemId = 3000002;
                            }
                            break;
                        default:
                            objitem.itemId = 3000002;
                            break;
                    }
                }
            }
        }
        // count is set in the item and fragment branches before the id is chosen. A fallback to
        // 3000002 therefore gives gems in the amount drawn for fragments; for example, 18 from a
        // fragment draw becomes 18 of item 3000002.
        return objitem;
    }

    //每日任务
    public static TaskLevelIcon GetTaskLevelIconByLevel(int _level) 
    {
        // Matches the level field, not the list index, so level 1 is at index 0. Returns null for
        // levels outside 1 to 49.
        foreach (TaskLevelIcon icon in taskLevelIconList)
        {
            if (icon.level == _level)
            {
                return icon;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the stored task row, or null for an unknown task id.
    /// </summary>
    public static TaskIcon GetTaskIconByTaskId(int _taskId) 
    {
        foreach (TaskIcon icon in taskIconList)
        {
            if (icon.taskId == _taskId)
            {
                return icon;
            }
        }
        return null;
    }

    /// <summary>
    /// Inserts the progress text into the task's {0} placeholder with string.Format. For example,
    /// 9000401 with "15" gives the per-run jump text with 15. Returns null, not string.Empty, for
    /// an unknown task.
    /// </summary>
    public static string GetTaskDesc(int _taskId,string _progrss) 
    {
        foreach (TaskIcon icon in taskIconList)
        {
            if (icon.taskId == _taskId)
            {
                return string.Format(icon.desc,_progrss);
            }
        }
        return null;
    }
    /// <summary>
    /// Resolves a level's InLerpTask entries to their TaskIcon rows in taskArray order, so result
    /// index i describes taskArray[i] as long as every id resolves. An id with no TaskIcon is
    /// dropped, which shifts later indices. Targets and rewards stay on the InLerpTask entries,
    /// reachable through GetTaskLevelIconByLevel.
    /// </summary>
    public static List<TaskIcon> GetTaskIconListByLevel(int _level) 
    {
        List<TaskIcon> taskList = new List<TaskIcon>();
        foreach (TaskLevelIcon icon in taskLevelIconList)
        {
            if (icon.level == _level)
            {
                foreach (InLerpTask _task in icon.taskArray)
                {
                    // No break in this loop, so several TaskIcon rows sharing one id would all be
                    // added for a single task entry.
                    foreach (TaskIcon icon2 in taskIconList)
                    {
                        if (icon2.taskId == _task.taskId)
                        {
                            taskList.Add(icon2);
                        }
                    }
                }
                break;
            }
        }
        return taskList;
    }
    /// <summary>
    /// Count of level rows, 49 here. It equals the highest level only while levels run from 1 to N
    /// with no gaps or repeats.
    /// </summary>
    public static int GetTaskLevelMax() 
    {
        return taskLevelIconList.Count;
    }
    #endregion
    #region 角色道具
    //当前成长的角色道具
    public static BasicItemIcon GetBasicItemIconByItemId(int _basicItemId) 
    {
        // Returns the stored power-up row, or null for an unknown id.
        foreach (BasicItemIcon icon in basicItemIconList)
        {
            if (_basicItemId == icon.basicItemId)
            {
                return icon;
            }
        }
        return null;
    }
    /// <summary>
    /// Hidden UI icon for the power-up from uiUrl, or null for an unknown id.
    /// </summary>
    public static RectTransform RectBasicItemIconByBasicItemId(int _basicItemId) 
    {
        foreach (BasicItemIcon icon in basicItemIconList)
        {
            if (icon.basicItemId == _basicItemId)
            {
                RectTransform newObject = MonoBehaviour.Instantiate(Resources.Load<RectTransform>(icon.uiUrl));
                newObject.gameObject.SetActive(false);
                return newObject;
            }
        }
        return null;
    }
    /// <summary>
    /// Number of upgrade entries, which is 10 for each power-up here. An unknown id reports 1.
    /// </summary>
    public static int GetBasicItemFullLevelByBasicItemId(int _basicItemId) 
    {
        foreach (BasicItemIcon icon in basicItemIconList)
        {
            if (icon.basicItemId == _basicItemId)
            {
                return icon.lifeArray.Length;
            }
        }
        return 1;
    }
    /// <summary>
    /// Reads the entry for the player's current level as reported by GameSession, with levels
    /// counted from 1, so level 1 reads lifeArray[0]. The level must lie between 1 and
    /// lifeArray.Length, or the index throws IndexOutOfRangeException. An unknown id returns 1.
    /// </summary>
    public static int GetBasicItemLifeByBasicItemId(int _basicItemId)
    {
        foreach (BasicItemIcon icon in basicItemIconList)
        {
            if (icon.basicItemId == _basicItemId)
            {
                return icon.lifeArray[GameSession.GetBasicItemLevelByBasicItemId(_basicItemId)-1].life;
            }
        }
        return 1;
    }
    /// <summary>
    /// Difference in life between the next level and the current one, asking GameSession twice for
    /// the same level. It needs a level below lifeArray.Length, because it reads index level; at
    /// level 10 of these ten-entry arrays that index does not exist. An unknown id returns 1.
    /// </summary>
    public static int GetBasicItemNextAddLifeByBasicItemId(int _basicItemId)
    {
        foreach (BasicItemIcon icon in basicItemIconList)
        {
            if (icon.basicItemId == _basicItemId)
            {
                return icon.lifeArray[GameSession.GetBasicItemLevelByBasicItemId(_basicItemId)].life
                    -icon.lifeArray[GameSession.GetBasicItemLevelByBasicItemId(_basicItemId) - 1].life;
            }
        }
        return 1;
    }
    /// <summary>
    /// Same as the icon builder above but for cdUrl, the power-up's cooldown prefab under UIGame.
    /// </summary>
    public static RectTransform RectBasicItemCDIconByBasicItemId(int _basicItemId)
    {
        foreach (BasicItemIcon icon in basicItemIconList)
        {
            if (icon.basicItemId == _basicItemId)
            {
                RectTransform newObject = MonoBehaviour.Instantiate(Resources.Load<RectTransform>(icon.cdUrl));
                newObject.gameObject.SetActive(false);
                return newObject;
            }
        }
        return null;
    }
    #endregion

    #region 天降道具
    //召唤天降物品
    public static RectTransform RectThrowItemIconByThrowItemId(int _throwItemId) 
    {
        // Hidden icon for a drop item, or null for an unknown id, including 0.
        foreach (ThrowItemIcon icon in throwItemIconList)
        {
            if (icon.throwItemId == _throwItemId)
            {
                RectTransform newObject = MonoBehaviour.Instantiate(Resources.Load<RectTransform>(icon.uiUrl));
                newObject.gameObject.SetActive(false);
                return newObject;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns string.Empty for an unknown drop item, so outfits with throwItemId 0 get an empty
    /// description.
    /// </summary>
    public static string DescThrowItemByThrowItemId(int _throwItemId) 
    {
        foreach (ThrowItemIcon icon in throwItemIconList)
        {
            if (icon.throwItemId == _throwItemId)
            {
                return icon.desc;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// Returns the stored drop-item row with cdTime, gailv and sceneItem, or null.
    /// </summary>
    public static ThrowItemIcon GetThrowItemIconByThrowItemId(int _throwItemId)
    {
        foreach (ThrowItemIcon icon in throwItemIconList)
        {
            if (icon.throwItemId == _throwItemId)
            {
                return icon;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the outfit's throwItemId. The result is 0 both for outfits with no drop item and for
    /// unknown outfits.
    /// </summary>
    public static int GetClothesThrowItemIdByClothesId(int _clothesId) 
    {
        foreach (ClothesIcon icon in clothesIconList)
        {
            if (icon.clothesId == _clothesId)
            {
                return icon.throwItemId;
            }
        }
        return 0;
    }
    #endregion
    #region 幸运奖设置
    /// <summary>
    /// Takes a prefab path directly instead of an id. Any exception from loading or instantiating
    /// is swallowed, and the method then returns whatever newObject held before the try.
    /// </summary>
    public static RectTransform RectXingYunPrizeIconByUrl(string _url) 
    {

        RectTransform newObject  = new RectTransform();
        try
        {
            newObject = MonoBehaviour.Instantiate(Resources.Load<RectTransform>(_url));
            newObject.gameObject.SetActive(false);
        }
        catch { };
        return newObject;
    }
    /// <summary>
    /// Returns the rows whose qudaoId matches, in list order. When none match it returns the
    /// channel-0 rows, so an unknown channel behaves like 0. The list is new, but its rows are the
    /// stored objects.
    /// </summary>
    public static List<XingYunPrizeIcon> GetXingYunPrizeIconListByQuDaoId(int _qudaoId) 
    {
        List<XingYunPrizeIcon> result=new List<XingYunPrizeIcon>();
        foreach (XingYunPrizeIcon icon in xingYunPrizeIconList)
        {
            if (icon.qudaoId == _qudaoId)
            {
                result.Add(icon);
            }
        }
        if (result.Count == 0)
        {
            foreach (XingYunPrizeIcon icon in xingYunPrizeIconList)
            {
                if (icon.qudaoId == 0)
                {
                    result.Add(icon);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Builds the same channel-filtered list with the channel-0 fallback as
    /// GetXingYunPrizeIconListByQuDaoId, logs the prize item id of the row it returns, and returns
    /// that row.
    /// </summary>
    public static XingYunPrizeIcon GetXingYunPrizeIconByQuDaoIdForTest(int _qudaoId) 
    {
        List<XingYunPrizeIcon> result = new List<XingYunPrizeIcon>();
        foreach (XingYunPrizeIcon icon in xingYunPrizeIconList)
        {
            if (icon.qudaoId == _qudaoId)
            {
                result.Add(icon);
            }
        }
        if (result.Count == 0)
        {
            foreach (XingYunPrizeIcon icon in xingYunPrizeIconList)
            {
                if (icon.qudaoId == 0)
                {
                    result.Add(icon);
                }
            }
        }
        int indexValue=0;
        int gailvTotle=0;
        foreach (XingYunPrizeIcon icon in result)
        {
            gailvTotle +=10;
        }
        int gailvValue = UnityEngine.Random.Range(0, gailvTotle);

        int temp = 0;
        foreach(XingYunPrizeIcon icon in result)
        {
            temp += 10;
            if (temp > gailvValue)
            {
                break;
            }
            indexValue++;
        }
        indexValue = 1;
        Debug.Log("实物奖励id：" + result[indexValue].prize.itemId);
        return result[indexValue];
    }
    /// <summary>
    /// Weighted draw over the channel's rows. It sums gailv, rolls Range(0, total), which excludes
    /// the total, and returns the first row whose running sum is greater than the roll. With 100000
    /// and 30 as the first two weights, a roll of 100010 passes the first row and stops at the
    /// second. A row with gailv 0 is never chosen, and at least one row must exist.
    /// </summary>
    public static XingYunPrizeIcon GetXingYunPrizeIconByQuDaoId(int _qudaoId)
    {

        List<XingYunPrizeIcon> result = new List<XingYunPrizeIcon>();
        foreach (XingYunPrizeIcon icon in xingYunPrizeIconList)
        {
            if (icon.qudaoId == _qudaoId)
            {
                result.Add(icon);
            }
        }
        if (result.Count == 0)
        {
            foreach (XingYunPrizeIcon icon in xingYunPrizeIconList)
            {
                if (icon.qudaoId == 0)
                {
                    result.Add(icon);
                }
            }
        }
        int indexValue = 0;
        int gailvTotle = 0;
        foreach (XingYunPrizeIcon icon in result)
        {
            gailvTotle += icon.gailv;
        }
        // The roll is below the total, so by the last row the running sum always exceeds it and
        // the walk cannot run off the end.
        int gailvValue = UnityEngine.Random.Range(0, gailvTotle);

        int temp = 0;
        foreach (XingYunPrizeIcon icon in result)
        {
            temp += icon.gailv;
            if (temp > gailvValue)
            {
                break;
            }
            // indexValue counts the rows passed, so after the break it indexes the chosen row.
            indexValue++;
        }
        return result[indexValue];
    }


    /// <summary>
    /// Repeats the channel-0 weighted draw until it lands on a row whose isShiWuJiangLi is 1, then
    /// logs how many draws that took and returns the row. The loop has no other exit.
    /// </summary>
    public static XingYunPrizeIcon GetXingYunPrizeIconByQuDaoId_tttttt()
    {

        int _qudaoId = 0;
        List<XingYunPrizeIcon> result = new List<XingYunPrizeIcon>();
        foreach (XingYunPrizeIcon icon in xingYunPrizeIconList)
        {
            if (icon.qudaoId == _qudaoId)
            {
                result.Add(icon);
            }
        }
        if (result.Count == 0)
        {
            foreach (XingYunPrizeIcon icon in xingYunPrizeIconList)
            {
                if (icon.qudaoId == 0)
                {
                    result.Add(icon);
                }
            }
        }
        int indexValue = 0;
        int gailvTotle = 0;
        foreach (XingYunPrizeIcon icon in result)
        {
            gailvTotle += icon.gailv;
        }
        int index = 0;
        while (true)
        {
            index++;
            indexValue = 0;
            int gailvValue = UnityEngine.Random.Range(0, gailvTotle);

            int temp = 0;
            foreach (XingYunPrizeIcon icon in result)
            {
                temp += icon.gailv;
                if (temp > gailvValue)
                {
                    break;
                }
                indexValue++;
            }
            if (result[indexValue].isShiWuJiangLi == 1)
            {
                Debug.Log("第" + index + "次抽中" + result[indexValue].tips);
                break;
            }
        }

        return result[indexValue];
    }
    #endregion
    #region 礼包
    /// <summary>
    /// Returns the stored pop-up row for any popId, including the 12000001 to 12000004 power-up
    /// ids, or null.
    /// </summary>
    public static NewPopIcon GetNewPopIconByPopId(int _popId) 
    {
        foreach (NewPopIcon icon in newPopIconList)
        {
            if (icon.popId == _popId)
            {
                return icon;
            }
        }
        return null;
    }
    /// <summary>
    /// Tries christmasPopUrl first. When that prefab is missing, Resources.Load gives null and
    /// Instantiate throws, the empty catch leaves newObject null, and the url prefab is loaded
    /// instead. The fallback load is not guarded, and unlike most builders the result is returned
    /// active. Returns null for an unknown popId.
    /// </summary>
    public static RectTransform RectNewPopPrefab(int _popId)
    {
        foreach (NewPopIcon icon in newPopIconList)
        {
            if (icon.popId == _popId)
            {
                RectTransform newObject =null;
                try
                {
                    newObject = MonoBehaviour.Instantiate(Resources.Load<RectTransform>(icon.christmasPopUrl));
                }
                catch { }
                if (newObject == null)
                {
                    newObject = MonoBehaviour.Instantiate(Resources.Load<RectTransform>(icon.url));
                }
                return newObject;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns a fixed not-found text rather than null or empty, so the caller always gets a
    /// displayable string.
    /// </summary>
    public static string GetNewPopName(int _popId) 
    {
        foreach (NewPopIcon icon in newPopIconList)
        {
            if (icon.popId == _popId)
            {
                return icon.name;
            }
        }
        return "礼包不存在";
    }
    #endregion
}
