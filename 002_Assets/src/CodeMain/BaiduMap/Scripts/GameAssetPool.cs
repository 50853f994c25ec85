/*
 * Pools map tile, item and sky objects loaded from Resources, handing out an idle instance by id
 * or creating a new one when none is free. Awake publishes the singleton. Start resets the pools
 * and copies the typeId 11 entries of mapTileLineArry into preLoadMapTileLineList. InitMapTileList
 * then runs a coroutine that waits for loading progress, asks PlayerSession for a LowPhone tier
 * based on elapsed level time, applies that tier's effects, frame rate and resolution, preloads a
 * tile set matching the tier, and finally calls the caller's callback. CreateTileById and
 * CreateItemById search the live lists first and fall back to the resource tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using lanrivio;
using UnityEngine;



namespace lanrivio
{
    /// <summary>
    /// GetInstance returns the object stored in Awake, so callers that run before this component's
    /// Awake, or in a scene without it, get null.
    /// </summary>
    public class GameAssetPool : MonoBehaviour
    {

        /// <summary>
        /// Parent transform for every tile, FuBenSky and award-moment sky object this class
        /// instantiates.
        /// </summary>
        public Transform mapParent;
        /// <summary>
        /// Parent transform for items made by InstantiateItemByUrl and CreateItemById.
        /// </summary>
        public Transform itemParent;

        /// <summary>
        /// Scratch field that each CreateItemById call overwrites; it keeps the last result between
        /// calls.
        /// </summary>
        private Item returnItem;
        /// <summary>
        /// Scratch field that each CreateTileById call overwrites; it keeps the last result between
        /// calls.
        /// </summary>
        private MapTile returnMapTile;
        /// <summary>
        /// Written with the id requested by each CreateTileById call.
        /// </summary>
        private int iCreateTileId;

        /// <summary>
        /// Counter stamped onto each tile that CreateTileById hands out, then incremented. The
        /// first handout after Start gets 0 and the next gets 1, whether or not the tile was
        /// reused.
        /// </summary>
        private int randomMapTileId = 0;

        /// <summary>
        /// Every tile instance created here, active or not. CreateTileById reuses an entry whose id
        /// matches when that entry is inactive or not in use.
        /// </summary>
        public List<MapTile> mapTileList = new List<MapTile>();
        /// <summary>
        /// Only cleared, in Start, within this class.
        /// </summary>
        public List<int> startMapTileList = new List<int>();
        /// <summary>
        /// Every item instance created here. CreateItemById reuses entries whose id matches and
        /// whose GetBUseNow is false, and TurnOffSceneEffect walks this list.
        /// </summary>
        public List<Item> itemList = new List<Item>();

        /// <summary>
        /// Tile set preloaded by InitMapTile when pathId is 3: the first four entries of
        /// mapTileLineArry, with the same ids, typeIds and paths.
        /// </summary>
        private MapTileResourceURL[] lowPhoneMapTileLineArry_diji = {
			new MapTileResourceURL(1010101, 1, "Map/Map1/Map1_1010101"),
		    new MapTileResourceURL(1010102, 11, "Map/Map1/Map1_1010102"),
		    new MapTileResourceURL(1010103, 11, "Map/Map1/Map1_1010103"),
		    new MapTileResourceURL(1010104, 11, "Map/Map1/Map1_1010104"),
		};

        /// <summary>
        /// Tile set preloaded by InitMapTile when pathId is 2: sixteen entries copied from
        /// mapTileLineArry with the same ids, typeIds and paths.
        /// </summary>
        private MapTileResourceURL[] lowPhoneMapTileLineArry_zhongji = {
			new MapTileResourceURL(1010101, 1, "Map/Map1/Map1_1010101"),
		    new MapTileResourceURL(1010102, 11, "Map/Map1/Map1_1010102"),
		    new MapTileResourceURL(1010103, 11, "Map/Map1/Map1_1010103"),
		    new MapTileResourceURL(1010104, 11, "Map/Map1/Map1_1010104"),
			new MapTileResourceURL(1020101, 11, "Map/Map1/Map1_1020101"),
		    new MapTileResourceURL(1020102, 11, "Map/Map1/Map1_1020102"),
		    new MapTileResourceURL(1020103, 1, "Map/Map1/Map1_1020103"),
		    new MapTileResourceURL(1020104, 11, "Map/Map1/Map1_1020104"),
		    new MapTileResourceURL(1020105, 1, "Map/Map1/Map1_1020105"),
		    new MapTileResourceURL(1020106, 1, "Map/Map1/Map1_1020106"),
			new MapTileResourceURL(1030301, 1, "Map/Map1/Map1_1030301"),
		    new MapTileResourceURL(1030302, 11, "Map/Map1/Map1_1030302"),
		    new MapTileResourceURL(1030303, 11, "Map/Map1/Map1_1030303"),
		    new MapTileResourceURL(1030304, 1, "Map/Map1/Map1_1030304"),
		    new MapTileResourceURL(1030305, 11, "Map/Map1/Map1_1030305"),
		    new MapTileResourceURL(1030306, 1, "Map/Map1/Map1_1030306"),
		};

        /// <summary>
        /// Full table of tile id, typeId and Resources path. Start passes its length to
        /// MapController.SetTotalMapCount and copies the typeId 11 entries into the preload list.
        /// CreateTileById searches this table last and takes the first entry whose id matches.
        /// </summary>
        private MapTileResourceURL[] mapTileLineArry = {
			new MapTileResourceURL(1010101, 1, "Map/Map1/Map1_1010101"),
		    new MapTileResourceURL(1010102, 11, "Map/Map1/Map1_1010102"),
		    new MapTileResourceURL(1010103, 11, "Map/Map1/Map1_1010103"),
		    new MapTileResourceURL(1010104, 11, "Map/Map1/Map1_1010104"),

		    new MapTileResourceURL(1010401, 1, "Map/Map1/Map1_1010401"),
		    new MapTileResourceURL(1010402, 11, "Map/Map1/Map1_1010402"),
		    new MapTileResourceURL(1010403, 11, "Map/Map1/Map1_1010403"),
		    new MapTileResourceURL(1010404, 11, "Map/Map1/Map1_1010404"),

		    new MapTileResourceURL(1020101, 11, "Map/Map1/Map1_1020101"),
		    new MapTileResourceURL(1020102, 11, "Map/Map1/Map1_1020102"),
		    new MapTileResourceURL(1020103, 1, "Map/Map1/Map1_1020103"),
		    new MapTileResourceURL(1020104, 11, "Map/Map1/Map1_1020104"),
		    new MapTileResourceURL(1020105, 1, "Map/Map1/Map1_1020105"),
		    new MapTileResourceURL(1020106, 1, "Map/Map1/Map1_1020106"),

		    new MapTileResourceURL(1020201, 1, "Map/Map1/Map1_1020201"),
		    new MapTileResourceURL(1020202, 11, "Map/Map1/Map1_1020202"),
		    new MapTileResourceURL(1020203, 11, "Map/Map1/Map1_1020203"),
		    new MapTileResourceURL(1020204, 11, "Map/Map1/Map1_1020204"),
		    new MapTileResourceURL(1020205, 11, "Map/Map1/Map1_1020205"),
		    new MapTileResourceURL(1020206, 1, "Map/Map1/Map1_1020206"),

		    new MapTileResourceURL(1030301, 1, "Map/Map1/Map1_1030301"),
		    new MapTileResourceURL(1030302, 11, "Map/Map1/Map1_1030302"),
		    new MapTileResourceURL(1030303, 11, "Map/Map1/Map1_1030303"),
		    new MapTileResourceURL(1030304, 1, "Map/Map1/Map1_1030304"),
		    new MapTileResourceURL(1030305, 11, "Map/Map1/Map1_1030305"),
		    new MapTileResourceURL(1030306, 1, "Map/Map1/Map1_1030306"),

		    new MapTileResourceURL(1030501, 11, "Map/Map1/Map1_1030501"),
		    new MapTileResourceURL(1030502, 11, "Map/Map1/Map1_1030502"),
		    new MapTileResourceURL(1030503, 11, "Map/Map1/Map1_1030503"),
		    new MapTileResourceURL(1030504, 11, "Map/Map1/Map1_1030504"),
		    new MapTileResourceURL(1030505, 11, "Map/Map1/Map1_1030505"),
		    new MapTileResourceURL(1030506, 11, "Map/Map1/Map1_1030506"),


            new MapTileResourceURL(4010101, 11, "Map/JiangLi/JiangLiSuiDao_4010101"),
            new MapTileResourceURL(4010102, 11, "Map/JiangLi/JiangLiSuiDao_4010102"),

		    new MapTileResourceURL(2010101, 1, "Map/Bridge/Bridge_2010101"),
		    new MapTileResourceURL(2010102, 1, "Map/Bridge/Bridge_2010102"),
		    new MapTileResourceURL(2010103, 1, "Map/Bridge/Bridge_2010103"),
		    new MapTileResourceURL(2010104, 1, "Map/Bridge/Bridge_2010104"),

		    new MapTileResourceURL(1111111, 0, "Map/Map1/Map1_1111111"),
		    new MapTileResourceURL(1000000, 0, "Map/Map1/Map1_1000000"),
		    new MapTileResourceURL(1500101, 0, "Map/StartMap/StartMap_1500101"),
		    new MapTileResourceURL(1500102, 0, "Map/StartMap/StartMap_1500102"),

            new MapTileResourceURL(9000000, 9, "Map/Water/Map1_9000000"),
            new MapTileResourceURL(9000010, 9, "Map/Water/Map1_9000010"),
            new MapTileResourceURL(9000011, 9, "Map/Water/Map1_9000011"),
            new MapTileResourceURL(9000020, 9, "Map/Water/Map1_9000020"),
            new MapTileResourceURL(9000021, 9, "Map/Water/Map1_9000021"),
            new MapTileResourceURL(9000022, 9, "Map/Water/Map1_9000022"),
            new MapTileResourceURL(9000023, 9, "Map/Water/Map1_9000023"),
            new MapTileResourceURL(9000030, 9, "Map/Water/Map1_9000030"),
            new MapTileResourceURL(9000031, 9, "Map/Water/Map1_9000031"),
            new MapTileResourceURL(9000032, 9, "Map/Water/Map1_9000032"),
            new MapTileResourceURL(9000033, 9, "Map/Water/Map1_9000033"),
            new MapTileResourceURL(9000040, 9, "Map/Water/Map1_9000040"),
            new MapTileResourceURL(9000041, 9, "Map/Water/Map1_9000041"),
            new MapTileResourceURL(9000050, 9, "Map/Water/Map1_9000050"),
            new MapTileResourceURL(9000060, 9, "Map/Water/Map1_9000060"),

            new MapTileResourceURL(4000000, 4, "Map/Step/Step_4000000"),
		    new MapTileResourceURL(4000010, 4, "Map/Step/Step_4000010"),
		    new MapTileResourceURL(4000020, 4, "Map/Step/Step_4000020"),

		    new MapTileResourceURL(4000030, 4, "Map/Step/Step_4000030"),
		    new MapTileResourceURL(4000031, 4, "Map/Step/Step_4000031"),
		    new MapTileResourceURL(4000032, 4, "Map/Step/Step_4000032"),
		    new MapTileResourceURL(4000033, 4, "Map/Step/Step_4000033"),
		    new MapTileResourceURL(4000034, 4, "Map/Step/Step_4000034"),

            new MapTileResourceURL(3010101, 1, "Map/SuiDao/SuiDao_3010101"),
            new MapTileResourceURL(3010102, 1, "Map/SuiDao/SuiDao_3010102"),
            new MapTileResourceURL(3010103, 1, "Map/SuiDao/SuiDao_3010103"),

		    new MapTileResourceURL(8010201, 1, "Map/HuoShan/HuoShan_8010201"),
		    new MapTileResourceURL(8010202, 1, "Map/HuoShan/HuoShan_8010202"),
		    new MapTileResourceURL(8010203, 1, "Map/HuoShan/HuoShan_8010203"),
		    new MapTileResourceURL(8010204, 1, "Map/HuoShan/HuoShan_8010204"),
		    new MapTileResourceURL(8010205, 1, "Map/HuoShan/HuoShan_8010205"),
		    new MapTileResourceURL(8010206, 1, "Map/HuoShan/HuoShan_8010206"),
		    new MapTileResourceURL(8010207, 1, "Map/HuoShan/HuoShan_8010207"),
		    new MapTileResourceURL(8010208, 1, "Map/HuoShan/HuoShan_8010208"),

        new MapTileResourceURL(8010251, 8, "Map/Guide/HuoShan_8010251"),
		    new MapTileResourceURL(8010252, 8, "Map/Guide/HuoShan_8010252"),
		    new MapTileResourceURL(8010253, 8, "Map/Guide/HuoShan_8010253"),
		    new MapTileResourceURL(8010254, 8, "Map/Guide/HuoShan_8010254"),
		    new MapTileResourceURL(8010255, 8, "Map/Guide/HuoShan_8010255"),
		    new MapTileResourceURL(8010256, 8, "Map/Guide/HuoShan_8010256"),
		    new MapTileResourceURL(8010257, 8, "Map/Guide/HuoShan_8010257"),
		    new MapTileResourceURL(8010258, 8, "Map/Guide/HuoShan_8010258"),

            new MapTileResourceURL(5010201, 1, "Map/Shuijing/ShuiJing_5010201"),
            new MapTileResourceURL(5010202, 1, "Map/Shuijing/ShuiJing_5010202"),
            new MapTileResourceURL(5010203, 1, "Map/Shuijing/ShuiJing_5010203"),
            new MapTileResourceURL(5010204, 1, "Map/Shuijing/ShuiJing_5010204"),
            new MapTileResourceURL(5010205, 1, "Map/Shuijing/ShuiJing_5010205"),
            new MapTileResourceURL(5010206, 1, "Map/Shuijing/ShuiJing_5010206"),
            new MapTileResourceURL(5010207, 1, "Map/Shuijing/ShuiJing_5010207"),
            new MapTileResourceURL(5010208, 1, "Map/Shuijing/ShuiJing_5010208"),
            new MapTileResourceURL(5010209, 1, "Map/Shuijing/ShuiJing_5010209"),
            new MapTileResourceURL(5010210, 1, "Map/Shuijing/ShuiJing_5010210"),

            new MapTileResourceURL(7000001, 7, "Map/Victory/Victory_7000001"),

            new MapTileResourceURL(6000001, 6, "Map/AwardMoment/AwardMoment_6000001"),
            new MapTileResourceURL(6000099, 6, "Map/AwardMoment/AwardMoment_6000099"),
        };

        /// <summary>
        /// Item table of id, count and Resources path. CreateItemById instantiates from the first
        /// entry whose id matches, and InitItem makes count copies of each entry. Several ids point
        /// at the same prefab path.
        /// </summary>
        private ItemResourceURL[] itemLineArry = { 
			new ItemResourceURL (1500101, 1, "Obstruction/Obstruction_zhangaiwu_huitailang_PushDown_Right"),
			new ItemResourceURL (1500102, 1, "Obstruction/Obstruction_zhangaiwu_huitailang_PushDown_Left"),
			new ItemResourceURL (1500103, 1, "Obstruction/Obstruction_zhangaiwu_hongtailang"),
			new ItemResourceURL (1500104, 1, "Obstruction/Obstruction_zhangaiwu_xiahua_jiazi_VerticalMove"),
			new ItemResourceURL (1500105, 1, "Obstruction/Obstruction_zhangaiwu_dandao_DropDown"),
			new ItemResourceURL (1500106, 1, "Obstruction/Obstruction_zhangaiwu_shuangdao_DropDown"),
			new ItemResourceURL (1500107, 1, "Obstruction/Obstruction_zhangaiwu_sandao_DropDown"),
			new ItemResourceURL (1500108, 1, "Obstruction/Obstruction_zhangaiwu_shangtiao01_Jump"),
			new ItemResourceURL (1500109, 1, "Obstruction/Obstruction_zhangaiwu_shangtiao02_Jump"),
            new ItemResourceURL (1500209, 1, "Obstruction/Obstruction_zhangaiwu_shangtiao03_Jump"),
            new ItemResourceURL (1500110, 1, "Obstruction/Obstruction_zhangaiwu_xiong_Jump"),
            new ItemResourceURL (1500111, 1, "Obstruction/Obstruction_zhangaiwu_03_Jump"),
			new ItemResourceURL (1500112, 1, "Obstruction/Obstruction_zhangaiwu_04_Jump"),
			new ItemResourceURL (1500113, 1, "Obstruction/Obstruction_zhangaiwu_Hammer_Left"),
			new ItemResourceURL (1500114, 1, "Obstruction/Obstruction_zhangaiwu_Hammer_Right"),
			new ItemResourceURL (1500115, 2, "Obstruction/Obstruction_zhangaiwu_huitailang_Jump"),
			new ItemResourceURL (1500116, 1, "Obstruction/Obstruction_zhangaiwu_men_UporDown"),
			new ItemResourceURL (1500117, 2, "Obstruction/Obstruction_zhangaiwu_feilang_Foward"),
			new ItemResourceURL (1500118, 2, "Obstruction/Obstruction_zhangaiwu_feilang_Back"),

            new ItemResourceURL(1500121, 2, "Obstruction/Obstruction_zhangaiwu_chuizilang"),
            new ItemResourceURL(1500124, 2, "Obstruction/Obstruction_zhangaiwu_mianbaolang_Forward"),

            new ItemResourceURL(1500125, 2, "Obstruction/Obstruction_zhangaiwu_Stone"),
            new ItemResourceURL(1500128, 2, "Obstruction/Obstruction_zhangaiwu_feilang_Stand"),
            new ItemResourceURL(1500129, 2, "Obstruction/Obstruction_zhangaiwu_dabaichui"),
            new ItemResourceURL(1500130, 2, "Obstruction/Obstruction_zhangaiwu_mianbaolang_Back"),

            new ItemResourceURL(1500131, 2, "Obstruction/Obstruction_zhangaiwu_mianbaolang_Stand"),
            new ItemResourceURL(1500132, 1, "Obstruction/Obstruction_zhangaiwu_chuizilang_Back"),
            new ItemResourceURL(1500133, 1, "Obstruction/Obstruction_zhangaiwu_chuizilang_Foward"),

            new ItemResourceURL(1500134, 1, "Obstruction/Obstruction_zhangaiwu_dandao_DropDown_1"),
            new ItemResourceURL(1500135, 1, "Obstruction/Obstruction_zhangaiwu_dandao_DropDown_2"),
            new ItemResourceURL(1500136, 1, "Obstruction/Obstruction_zhangaiwu_dandao_DropDown_3"),
            new ItemResourceURL(1500137, 1, "Obstruction/Obstruction_zhangaiwu_dandang01"),
            new ItemResourceURL(1500138, 1, "Obstruction/Obstruction_zhangaiwu_dandang02"),
            new ItemResourceURL(1500139, 1, "Obstruction/Obstruction_zhangaiwu_lunzi_Right"),
            new ItemResourceURL(1500140, 1, "Obstruction/Obstruction_zhangaiwu_lunzi_Left"),
            new ItemResourceURL(1500141, 1, "Obstruction/Obstruction_zhangaiwu_rotatechuizi_Right"),
            new ItemResourceURL(1500142, 1, "Obstruction/Obstruction_zhangaiwu_rotatechuizi_Left"),
            new ItemResourceURL(1500143, 1, "Obstruction/Obstruction_zhangaiwu_jiguan"),
            new ItemResourceURL(1500144, 1, "Obstruction/Obstruction_zhangaiwu_quantou"),
            new ItemResourceURL(1500145, 1, "Obstruction/Obstruction_zhangaiwu_luoxuanjiang_Drop"),
            new ItemResourceURL(1500146, 1, "Obstruction/Obstruction_zhangaiwu_luoxuanjiang_Fly"),
            new ItemResourceURL(1500147, 1, "Obstruction/Obstruction_zhangaiwu_tutengzhu"),

            new ItemResourceURL(1500148, 1, "Obstruction/Obstruction_zhangaiwu_penhuolong"),
            new ItemResourceURL(1500149, 1, "Obstruction/Obstruction_zhangaiwu_penhuolong"),
            new ItemResourceURL(1500150, 1, "Obstruction/Obstruction_zhangaiwu_penhuolong"),
            new ItemResourceURL(1500151, 1, "Obstruction/Obstruction_zhangaiwu_qiang02_Left"),
            new ItemResourceURL(1500152, 1, "Obstruction/Obstruction_zhangaiwu_qiang02_Right"),

            new ItemResourceURL(150017, 1, "Obstruction/EnterDoor"),

            new ItemResourceURL(1500119, 2, "Obstruction/Obstruction_zhangaiwu_mianbaolang_Back"),
            new ItemResourceURL(1500120, 2, "Obstruction/Obstruction_zhangaiwu_mianbaolang_Forward"),
            new ItemResourceURL(1500122, 2, "Obstruction/Obstruction_zhangaiwu_mianbaolang_Forward"),
            new ItemResourceURL(1500123, 2, "Obstruction/Obstruction_zhangaiwu_mianbaolang_Stand"),
            new ItemResourceURL(1500126, 2, "Obstruction/Obstruction_zhangaiwu_mianbaolang_Stand"),
            new ItemResourceURL(1500127, 2, "Obstruction/Obstruction_zhangaiwu_mianbaolang_Back"),


            new ItemResourceURL (12005, 3, "Item/defen_yubinggan"),
			new ItemResourceURL (12004, 3, "Item/defen_tiantianquan"),
			new ItemResourceURL (12003, 3, "Item/defen_jiangbing"),
			new ItemResourceURL (12002, 3, "Item/defen_dangao"),
			new ItemResourceURL (12001, 3, "Item/defen_bingqiling"),
			new ItemResourceURL (12006, 3, "Item/defen_baoguo"),

            new ItemResourceURL(12101, 3, "Item/defen_yubinggan_5"),
            new ItemResourceURL(12102, 3, "Item/defen_tiantianquan_5"),
            new ItemResourceURL(12103, 3, "Item/defen_jiangbing_5"),
            new ItemResourceURL(12104, 3, "Item/defen_dangao_5"),
            new ItemResourceURL(12105, 3, "Item/defen_bingqiling_5"),

            new ItemResourceURL(12106, 3, "Item/Jump_15_defen_dangao"),
            new ItemResourceURL(12107, 3, "Item/Jump_15_defen_bingqiling"),
            new ItemResourceURL(12108, 3, "Item/Jump_15_defen_jiangbing"),
            new ItemResourceURL(12109, 3, "Item/Jump_15_defen_tiantianquan"),
            new ItemResourceURL(12110, 3, "Item/Jump_15_defen_yubinggan"),

            new ItemResourceURL(12111, 3, "Item/Jump_18_defen_dangao"),
            new ItemResourceURL(12112, 3, "Item/Jump_18_defen_bingqiling"),
            new ItemResourceURL(12113, 3, "Item/Jump_18_defen_jiangbing"),
            new ItemResourceURL(12114, 3, "Item/Jump_18_defen_tiantianquan"),
            new ItemResourceURL(12115, 3, "Item/Jump_18_defen_yubinggan"),

            new ItemResourceURL(12116, 3, "Item/Jump_21_defen_dangao"),
            new ItemResourceURL(12117, 3, "Item/Jump_21_defen_bingqiling"),
            new ItemResourceURL(12118, 3, "Item/Jump_21_defen_jiangbing"),
            new ItemResourceURL(12119, 3, "Item/Jump_21_defen_tiantianquan"),
            new ItemResourceURL(12120, 3, "Item/Jump_21_defen_yubinggan"),

            new ItemResourceURL (12121, 3, "Item/shape_banyuan"),
			new ItemResourceURL (12122, 3, "Item/shape_dayuanquan"),
			new ItemResourceURL (12123, 3, "Item/shape_sanjiaoxing"),
			new ItemResourceURL (12124, 3, "Item/shape_taoxin"),
			new ItemResourceURL (12125, 3, "Item/shape_zhegnfangxing"),

            new ItemResourceURL(1200101, 1, "Item/daoju_dun"),
            new ItemResourceURL(1200102, 1, "Item/daoju_citie"),
            new ItemResourceURL(1200103, 1, "Item/daoju_shandian"),
            new ItemResourceURL(1200104, 1, "Item/daoju_zhadan"),
            new ItemResourceURL(1200106, 1, "Item/daoju_chuizi"),
            new ItemResourceURL(1200107, 1, "Item/daoju_shitoupai"),
            new ItemResourceURL(1200108, 1, "Item/daoju_mutoupai"),
            new ItemResourceURL(1200109, 1, "Item/daoju_Random"),
            new ItemResourceURL(1200110, 1, "Item/daoju_RandomBox"),

            new ItemResourceURL(1220101, 3, "Item/BigJumpGroup_daoju_jiangbing_03"),
            new ItemResourceURL(1220102, 3, "Item/BigJumpGroup_daoju_jiangbing_05"),
            new ItemResourceURL(1220103, 3, "Item/BigJumpGroup_daoju_jiangbing_08"),
            new ItemResourceURL(1220104, 3, "Item/BigJumpGroup_daoju_jiangbing_10"),



        };

        /// <summary>
        /// Callback stored by InitMapTileList. It is called when preloading ends and then cleared,
        /// so it fires at most once for each call that sets it.
        /// </summary>
        private InitMapTileFinish initMapTileFinsh = null;

        private static GameAssetPool _instance = null;

        public static GameAssetPool GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Starts the coroutine by its string name, which lets StopCoroutine("InitMapTile") stop
        /// it. A second call before the first finishes replaces the callback. Both coroutines then
        /// run, and only the first to finish calls the callback.
        /// </summary>
        public void InitMapTileList(InitMapTileFinish fun)
        {
            initMapTileFinsh = fun;
            StartCoroutine("InitMapTile");
        }

        IEnumerator InitMapTile()
        {
            int iMaxCount = 0;

            iMaxCount = 200 > preLoadMapTileLineList.Count ? preLoadMapTileLineList.Count : 200;

            // Waits about 0.02 s before reading loading progress or the level time.
            yield return new WaitForSeconds(0.02f);


            // Integer Range excludes the upper bound, so the threshold is between 30 and 49.
            int iCalculateCount = UnityEngine.Random.Range(30, 50);

            // In auto-run the wait on loading progress is skipped, so the tier decision below sees
            // a shorter elapsed time.
            if (InGameScript.GetInstance().bAutoRun)
            {
                Resources.UnloadUnusedAssets();
            }
            else
            {
                // Waits one fixed step at a time until progress exceeds the threshold. With a
                // threshold of 42 the loop exits once progress reaches 43. If progress never
                // passes the threshold, nothing below runs and the callback never fires.
                while (PlayerSession.GetInstance().LoadingPrograss <= iCalculateCount)
                {
                    yield return new WaitForFixedUpdate();
                }
                // Frees Resources assets that nothing references before the tile prefabs are
                // loaded.
                Resources.UnloadUnusedAssets();
            }

            

            

            // Time since level load at this point, including the waits above. It alone picks the
            // tier requested below.
            debugTime = Time.timeSinceLevelLoad;


            // 3.5 s requests tier 2 and 4.2 s requests tier 3. Exactly 3.3 s, or anything below
            // it, requests tier 1.
            if (debugTime > 3.3 && debugTime < 4)
            {
                // PlayerPrefs.GetInt returns 0 for a missing key, so a tier is requested only on a
                // first run or while no tier is stored. A tier stored earlier is kept.
                if (PlayerPrefs.GetInt("LowPhone") == 0)
                    PlayerSession.GetInstance().TurnLowPhone(2);
            }
            else if (debugTime >= 4)
            {
                if (PlayerPrefs.GetInt("LowPhone") == 0)
                    PlayerSession.GetInstance().TurnLowPhone(3);
            }
            else
            {
                if (PlayerPrefs.GetInt("LowPhone") == 0)
                    PlayerSession.GetInstance().TurnLowPhone(1);
            }

            // The screen width is stored on the first run and read back afterwards. The 0.75 or
            // 0.6 factor below is then applied to that stored size, not to a resolution already
            // reduced by an earlier run.
            if (PlayerPrefs.GetInt("ScreenWide") > 0)
            {
                screenWide = PlayerPrefs.GetInt("ScreenWide");
            }
            else
            {
                PlayerPrefs.SetInt("ScreenWide", Screen.width);
                screenWide = Screen.width;
            }

            // Same caching as the width, for the screen height.
            if (PlayerPrefs.GetInt("ScreenHigh") > 0)
            {
                screenHigh = PlayerPrefs.GetInt("ScreenHigh");
            }
            else
            {
                PlayerPrefs.SetInt("ScreenHigh", Screen.height);
                screenHigh = Screen.height;
            }

            // Tier 1 keeps effects on. Tier 2 scales the stored size by 0.75; 1920x1080 becomes
            // 1440x810. Any other value, tier 3 included, scales by 0.6; 1920x1080 becomes
            // 1152x648.
            if (PlayerPrefs.GetInt("LowPhone") == 1)
            {
                InGameScript.GetInstance().BStopEffect = false;
            }
            else if (PlayerPrefs.GetInt("LowPhone") == 2)
            {
                InGameScript.GetInstance().BStopEffect = true;

                Application.targetFrameRate = 45;
                Screen.SetResolution((int)(screenWide * 0.75f), (int)(screenHigh * 0.75f), true);

                // pathId selects the 16-entry preload set below and is also copied to
                // MapController.
                pathId = 2;
            }
            else
            {
                InGameScript.GetInstance().BStopEffect = true;

                Application.targetFrameRate = 45;
                Screen.SetResolution((int)(screenWide * 0.6f), (int)(screenHigh * 0.6f), true);

                // pathId 3 selects the four-entry preload set below.
                pathId = 3;
            }

            // Tier 1 leaves pathId at its previous value, which is 0 by default, and so falls
            // through to the last branch.
            if (pathId == 2)
            {
                MapController.GetInstance().pathId = 2;
                //实例化基础地块


                for (int i = 0; i < lowPhoneMapTileLineArry_zhongji.Length; i++)
                {
                    // Waiting 0.1 s per tile spreads instantiation over many frames. The 16 tiles
                    // here take at least 1.6 s.
                    yield return new WaitForSeconds(0.1f);


                    InstantiateMapTileByUrl(lowPhoneMapTileLineArry_zhongji[i].url);
                }

            }
            else if (pathId == 3)
            {
                MapController.GetInstance().pathId = 3;

                for (int i = 0; i < lowPhoneMapTileLineArry_diji.Length; i++)
                {
                    yield return new WaitForSeconds(0.1f);

                    InstantiateMapTileByUrl(lowPhoneMapTileLineArry_diji[i].url);
                }
            }
            else
            {
                // Instantiates every entry of the preload list but leaves the list intact, unlike
                // InitMapTileOnPauseIEnum. Later CreateTileById calls for these ids are then
                // served from mapTileList when the tile is free.
                for (int i = 0; i < preLoadMapTileLineList.Count; i++)
                {
                    yield return new WaitForSeconds(0.1f);

                    InstantiateMapTileByUrl(preLoadMapTileLineList[i].url);
                }
            }

            // The callback runs after the last tile is created, and the field is cleared so it
            // cannot fire again.
            if (initMapTileFinsh != null)
            {
                initMapTileFinsh();
                initMapTileFinsh = null;
            }

            yield return null;
        }

        /// <summary>
        /// Callback stored by InitMapTileAfterStartGame and cleared once it has been called.
        /// </summary>
        private InitMapTileAfterStartGameFinish initMapTileAfterStartGameFinish = null;


        /// <summary>
        /// Both delegates take no arguments and return nothing; the stored fields are invoked
        /// directly.
        /// </summary>
        public delegate void InitMapTileAfterStartGameFinish();
        public delegate void InitMapTileFinish();



        /// <summary>
        /// Time budget, in seconds, for one pause-loading batch. LoadMapTileOnPause sets it.
        /// </summary>
        private float loadingTime = 0.3f;
        /// <summary>
        /// Last time Update_tet saw the game running unpaused. A pause batch is scheduled only more
        /// than 3 s after this.
        /// </summary>
        private float endLoadMapTime = 0;
        /// <summary>
        /// False from the moment a pause batch is scheduled until it finishes, which keeps batches
        /// from overlapping.
        /// </summary>
        private bool bEndLoadMap = true;
        /// <summary>
        /// Cleared once pause batches have emptied the preload list, which stops Update_tet from
        /// scheduling more.
        /// </summary>
        private bool bUpdate = true;

        /// <summary>
        /// Starting the coroutine runs it up to its first yield right away, so the callback fires
        /// before this method returns.
        /// </summary>
        public void InitMapTileAfterStartGame(InitMapTileAfterStartGameFinish fun)
        {
            initMapTileAfterStartGameFinish = fun;
            StartCoroutine("InitMapTileAfterStartGameIEnum");
        }


        /// <summary>
        /// 实例化下一块暂停地图
        /// </summary>
        public void LoadMapTileOnPause(float time)
        {
            // Cleared before the 2 s delay so that Update_tet does not schedule a second batch
            // while this one waits.
            bEndLoadMap = false;
            loadingTime = time;
            Invoke("InvokeLoadMapTileOnPause", 2);
        }
        /// <summary>
        /// Target of the Invoke above. It starts the batch coroutine by name.
        /// </summary>
        private void InvokeLoadMapTileOnPause()
        {
            StartCoroutine("InitMapTileOnPauseIEnum");
        }

        IEnumerator InitMapTileOnPauseIEnum()
        {
            // Loading is skipped while the player's z lies strictly between 0 and 50. At z equal
            // to 0 or 50 the batch runs.
            if (!(PlayerController.GetInstance().GetPlayerPositon().z < 50 && PlayerController.GetInstance().GetPlayerPositon().z > 0))
            {
                // Tiles are taken from the front of the list and removed. Since i rises while
                // Count shrinks, a batch handles at most half of the remaining entries: with 10
                // entries it stops after 5. The next batch continues where this one stopped.
                float startLoadTime = Time.time;
                for (int i = 0; i < preLoadMapTileLineList.Count; i++)
                {
                    yield return new WaitForSeconds(0.1f);

                    InstantiateMapTileByUrl(preLoadMapTileLineList[0].url);
                    preLoadMapTileLineList.RemoveAt(0);

                    // Stops once the batch has used up its budget. With 0.5 s and a 0.1 s wait per
                    // tile that is about five tiles.
                    if (Time.time - startLoadTime > loadingTime)
                        break;
                }

                // With the list empty there is nothing left for pause batches to load.
                if (preLoadMapTileLineList.Count == 0)
                    bUpdate = false;

                // Lets Update_tet schedule the next batch.
                bEndLoadMap = true;
            }
        }



        /// <summary>
        /// Public list of tiles still to preload, filled in Start with the typeId 11 entries, so it
        /// is empty if read before Start. Pause batches and CreateTileById remove entries as they
        /// instantiate them. InitMapTile's tier-1 branch only reads it.
        /// </summary>
        public List<MapTileResourceURL> preLoadMapTileLineList = new List<MapTileResourceURL>();

        /// <summary>
        /// Resets the counter and pools and rebuilds the preload list. MapController's instance
        /// must already exist here.
        /// </summary>
        void Start()
        {
            randomMapTileId = 0;
            mapTileList.Clear();
            startMapTileList.Clear();
            itemList.Clear();


            MapController.GetInstance().SetTotalMapCount(mapTileLineArry.Length);

            // For example, 1010102 (typeId 11) is added and 1010101 (typeId 1) is not. Entries
            // keep their table order.
            for (int i = 0; i < mapTileLineArry.Length; i++)
            {
                if (mapTileLineArry[i].typeId == 11)
                {
                    preLoadMapTileLineList.Add(mapTileLineArry[i]);
                }
            }
            
        }

        /// <summary>
        /// Sets the singleton before any Start runs, so other components can call GetInstance from
        /// their Start.
        /// </summary>
        void Awake()
        {
            _instance = this;
        }


        /// <summary>
        /// Pause-time loader. While the preload list is not yet emptied and the player is running,
        /// a paused game with no batch in progress schedules a 0.5 s batch once more than 3 s have
        /// passed since it was last seen unpaused. If the game was last unpaused at t=10, the first
        /// batch can be scheduled after t=13.
        /// </summary>
        private void Update_tet()
        {
            if (bUpdate)
            {

                if (PlayerController.GetInstance().BInRun)
                {
                    if (InGameScript.GetInstance().IsGamePaused())
                    {
                        if (bEndLoadMap && Time.time - endLoadMapTime > 3)
                        {
                            LoadMapTileOnPause(0.5f);
                        }
                    }
                    else
                    {
                        endLoadMapTime = Time.time;
                    }
                }
            }
        }

        /// <summary>
        /// Preload set chosen by InitMapTile: 2 or 3 for the reduced tiers, otherwise its previous
        /// value, 0 by default.
        /// </summary>
        public int pathId = 0;

        /// <summary>
        /// Level time sampled by InitMapTile for the tier decision, public so it can be inspected.
        /// </summary>
        public float debugTime = 0;

        /// <summary>
        /// The argument is passed straight to SetActive: true shows the particle effects and false
        /// hides them. Destroyed items, which compare equal to null in Unity, and items without an
        /// effect are skipped.
        /// </summary>
        public void TurnOffSceneEffect(bool bStopEffect)
        {
            for(int i = 0;i < itemList.Count;i++)
            {
                if(itemList[i] != null && itemList[i].particleEffect != null)
                {
                    itemList[i].particleEffect.gameObject.SetActive(bStopEffect);
                }
            }
        }

        /// <summary>
        /// Screen size read from or stored into PlayerPrefs by InitMapTile and used as the base for
        /// scaling.
        /// </summary>
        private int screenWide = 0;
        private int screenHigh = 0;

        /// <summary>
        /// The callback runs on the coroutine's first step and is then cleared, so it fires at most
        /// once per stored callback.
        /// </summary>
        IEnumerator InitMapTileAfterStartGameIEnum()
        {
            //执行初始化操作
            if (initMapTileAfterStartGameFinish != null)
            {
                initMapTileAfterStartGameFinish();
                initMapTileAfterStartGameFinish = null;
            }

            yield return null;
        }

        /// <summary>
        /// Positions the tile at x = -1000 before parenting. Because it has no parent yet, that is
        /// its world position, and reparenting keeps it there. The tile stays active, its meshes
        /// are combined, and it joins the pool. An unknown path gives a null prefab, and
        /// Instantiate then throws.
        /// </summary>
        void InstantiateMapTileByUrl(string url)
        {
            GameObject MapTileOBJ = Instantiate(Resources.Load(url)) as GameObject;
            MapTileOBJ.transform.localPosition = new Vector3(-1000, 0, 0);
            MapTileOBJ.SetActive(true);
            MapTileOBJ.transform.parent = mapParent;
            MapTile t = MapTileOBJ.GetComponent<MapTile>();

            t.CombineMesh();


            mapTileList.Add(t);
        }

        /// <summary>
        /// Clones the given prefab at the origin and adds it to the pool inactive, unlike
        /// InstantiateMapTileByUrl, which leaves its tiles active.
        /// </summary>
        void InstantiateMapTile(GameObject tile)
        {

            GameObject MapTileOBJ = Instantiate(tile, Vector3.zero, Quaternion.identity) as GameObject;
            MapTileOBJ.transform.parent = mapParent;
            MapTileOBJ.SetActive(false);
            MapTile t = MapTileOBJ.GetComponent<MapTile>();
            mapTileList.Add(t);
        }

        /// <summary>
        /// Yields one frame per table entry and then creates count copies of that entry. An entry
        /// with count 2 adds two instances.
        /// </summary>
        IEnumerator InitItem()
        {
            for (int i = 0; i < itemLineArry.Length; i++)
            {
                yield return 0;
                for (int j = 0; j < itemLineArry[i].count; j++)
                {
                    InstantiateItemByUrl(itemLineArry[i].url);
                }
            }
            yield return null;
        }

        /// <summary>
        /// Parents the item before setting localPosition, so the -1000 offset is relative to
        /// itemParent, unlike the tile loader.
        /// </summary>
        void InstantiateItemByUrl(string url)
        {
            GameObject itemOBJ = Instantiate(Resources.Load(url)) as GameObject;
            itemOBJ.transform.parent = itemParent;
            itemOBJ.transform.localPosition = new Vector3(-1000, 0, 0);
            itemOBJ.SetActive(true);
            itemList.Add(itemOBJ.GetComponent<Item>());
        }

        /// <summary>
        /// Looks first for a pooled item with this id that is not in use. Otherwise it instantiates
        /// the first table entry with the same id, active under itemParent with no position set,
        /// and adds it to the pool.
        /// </summary>
        public Item CreateItemById(int iCreateItemId)
        {
            try
            {
                returnItem = null;

                for (int i = 0; i < itemList.Count; i++)
                {
                    // Destroyed items compare equal to null in Unity and are dropped from the pool
                    // as they are met.
                    if (itemList[i] == null)
                    {
                        itemList.RemoveAt(i);
                    }
                    else if (itemList[i].GetItemId() == iCreateItemId && itemList[i].GetBUseNow() == false)
                    {
                        returnItem = itemList[i];
                        break;
                    }
                }

                if (returnItem == null)
                {
                    for (int i = 0; i < itemLineArry.Length; i++)
                    {
                        if (itemLineArry[i].id == iCreateItemId)
                        {
                            GameObject itemOBJ = Instantiate(Resources.Load(itemLineArry[i].url)) as GameObject;
                            itemOBJ.SetActive(true);
                            itemOBJ.transform.parent = itemParent;
                            returnItem = itemOBJ.GetComponent<Item>();
                            itemList.Add(returnItem);
                            break;
                        }
                    }
                }
            }
            catch
            {
                // Failures inside the lookup are only logged with the requested id.
                Debug.LogError("without item:" + iCreateItemId);
            }

            // The returned item has its in-use flag set to false here, so it stays eligible for
            // reuse until something else sets the flag.
            returnItem.SetBUseNow(false);

            return returnItem;
        }

        /// <summary>
        /// Collects tiles passed to RemoveAtMapTileList; they remain in mapTileList as well.
        /// </summary>
        List<MapTile> destoryMapTileList = new List<MapTile>();

        public void RemoveAtMapTileList(MapTile maptile)
        {
            destoryMapTileList.Add(maptile);
        }

        public void DestroyMapTile()
        {
        }

        /// <summary>
        /// Three-stage lookup. First a pooled tile with this id that is inactive or not in use.
        /// Then the preload list, whose entry is removed once instantiated. Then the full table.
        /// New instances are created inactive under mapParent, so the caller must activate them.
        /// </summary>
        public MapTile CreateTileById(int tileId)
        {
            iCreateTileId = tileId;
            try
            {
                returnMapTile = null;

                for (int i = 0; i < mapTileList.Count; i++)
                {

                    // Destroyed tiles compare equal to null in Unity and are dropped from the pool
                    // as they are met.
                    if (mapTileList[i] == null)
                    {
                        mapTileList.RemoveAt(i);
                    }
                    else if (mapTileList[i].GetMapTileID() == tileId && (mapTileList[i].gameObject.activeSelf == false || mapTileList[i].BUseNow == false))
                    {
                        returnMapTile = mapTileList[i];
                        break;
                    }
                }

                if (returnMapTile == null)
                {
                    for (int i = 0; i < preLoadMapTileLineList.Count; i++)
                    {
                        if (preLoadMapTileLineList[i].id == tileId)
                        {
                            GameObject MapTileOBJ = Instantiate(Resources.Load(preLoadMapTileLineList[i].url)) as GameObject;
                            MapTileOBJ.SetActive(false);
                            MapTileOBJ.transform.parent = mapParent;
                            returnMapTile = MapTileOBJ.GetComponent<MapTile>();
                            mapTileList.Add(returnMapTile);
                            // Removing the entry keeps later pause batches from instantiating this
                            // tile again.
                            preLoadMapTileLineList.RemoveAt(i);
                            break;
                        }
                    }

                    if (returnMapTile == null)
                    {
                        for (int i = 0; i < mapTileLineArry.Length; i++)
                        {
                            if (mapTileLineArry[i].id == tileId)
                            {
                                GameObject MapTileOBJ = Instantiate(Resources.Load(mapTileLineArry[i].url)) as GameObject;
                                MapTileOBJ.SetActive(false);
                                MapTileOBJ.transform.parent = mapParent;
                                returnMapTile = MapTileOBJ.GetComponent<MapTile>();
                                mapTileList.Add(returnMapTile);
                                break;
                            }
                        }

                    }

                }


                // The counter is stamped and then incremented. With randomMapTileId at 7, the tile
                // gets 7 and the next handout gets 8.
                returnMapTile.randomMapTileId = randomMapTileId++;

                if (returnMapTile == null)
                {
                    Debug.Log("without tileId :" + tileId);
                }
            }
            catch
            {
                // Exceptions are only logged, and the method returns whatever returnMapTile holds
                // at that point.
                Debug.Log("try catch tileId:" + tileId);
            }

            return returnMapTile;
        }

        /// <summary>
        /// Pool of sky objects keyed by the typeId this class assigns to them.
        /// </summary>
        public List<FuBenSky> fuBenSkyList = new List<FuBenSky>();
        /// <summary>
        /// The sky most recently reused or created by CreateFuBenSky; GetFuBenSky returns it.
        /// </summary>
        private FuBenSky fuBenSky;


        public FuBenSky GetFuBenSky()
        {
            return fuBenSky;
        }

        /// <summary>
        /// Hiding every sky makes each one eligible for reuse by CreateFuBenSky.
        /// </summary>
        public void SetFuBenActiveFalse()
        {
            for (int i = 0; i < fuBenSkyList.Count; i++)
            {
                if (fuBenSkyList[i] != null)
                {
                    fuBenSkyList[i].gameObject.SetActive(false);
                }
            }

        }

        /// <summary>
        /// Reuses an inactive sky with the same typeId by moving it, activating it and calling
        /// InitData. Otherwise it instantiates url and tags the new object with typeId. Reuse
        /// matches on typeId alone, so each typeId must always be paired with the same url.
        /// </summary>
        public void CreateFuBenSky(int typeId, string url, Vector3 pos)
        {
            if (fuBenSkyList.Count > 0)
            {
                fuBenSky = null;

                for (int i = 0; i < fuBenSkyList.Count; i++)
                {
                    // The scan stops at the first destroyed entry, so entries after it are not
                    // checked and a new sky is created instead.
                    if (fuBenSkyList[i] == null)
                    {
                        break;
                    }

                    if (fuBenSkyList[i].typeId == typeId && !fuBenSkyList[i].gameObject.activeSelf)
                    {
                        fuBenSky = fuBenSkyList[i];
                        fuBenSky.transform.position = pos;
                        fuBenSky.gameObject.SetActive(true);
                        fuBenSky.InitData();
                        break;
                    }
                }

                if (fuBenSky == null)
                {
                    GameObject fubenOBJ = Instantiate(Resources.Load(url)) as GameObject;
                    fubenOBJ.transform.parent = mapParent;
                    fubenOBJ.transform.position = pos;
                    fubenOBJ.SetActive(true);
                    fuBenSky = fubenOBJ.GetComponent<FuBenSky>();
                    fuBenSky.typeId = typeId;

                    fuBenSkyList.Add(fuBenSky);

                    fuBenSky.InitData();
                }
            }
            else
            {
                GameObject fubenOBJ = Instantiate(Resources.Load(url)) as GameObject;
                fubenOBJ.transform.parent = mapParent;
                fubenOBJ.transform.position = pos;
                fubenOBJ.SetActive(true);
                fuBenSky = fubenOBJ.GetComponent<FuBenSky>();
                fuBenSky.typeId = typeId;

                fuBenSkyList.Add(fuBenSky);

                fuBenSky.InitData();
            }

        }

        /// <summary>
        /// Only one award-moment sky exists at a time; creating a new one destroys the previous
        /// one.
        /// </summary>
        private Transform tAwardMomentSky;

        public void DestoryAwardMomentSky()
        {
            // Unity's Destroy takes effect at the end of the frame. Afterwards the field compares
            // equal to null even though it is not cleared.
            if (tAwardMomentSky != null)
                Destroy(tAwardMomentSky.gameObject);
        }

        public Transform GetAwardMomentSky()
        {
            return tAwardMomentSky;
        }

        /// <summary>
        /// Parenting happens before the position is set, so pos is a world position.
        /// </summary>
        public void CreateAwardMomentSky(string url ,Vector3 pos)
        {
            DestoryAwardMomentSky();

            GameObject fubenOBJ = Instantiate(Resources.Load(url)) as GameObject;
            tAwardMomentSky = fubenOBJ.transform;
            fubenOBJ.transform.parent = mapParent;
            fubenOBJ.transform.position = pos;
            fubenOBJ.SetActive(true);
        }

        /// <summary>
        /// Sorts the array in place by GameObject name, so "b", "a", "c" become "a", "b", "c". If
        /// any two names are equal, it logs and returns with the array unchanged.
        /// </summary>
        public void ResetOrder(GameObject[] goArray)
        {
            // Compares every pair of elements, so the duplicate check grows with the square of the
            // length.
            for (int i = 0; i < goArray.Length - 1; i++)
            {
                for (int j = i + 1; j < goArray.Length; j++)
                {
                    if (goArray[i].name == goArray[j].name)
                    {
                        Debug.Log("repeat");
                        return;
                    }
                }
            }

            List<string> tempList = new List<string>();
            List<GameObject> goList = new List<GameObject>();

            for (int i = 0; i < goArray.Length; i++)
            {
                tempList.Add(goArray[i].name);
            }

            // List<string>.Sort uses the default culture-sensitive string comparison, so order can
            // depend on the current culture.
            tempList.Sort();

            // Because names are unique after the check above, each sorted name matches exactly one
            // element.
            for (int i = 0; i < tempList.Count; i++)
            {
                for (int j = 0; j < goArray.Length; j++)
                    if (tempList[i] == goArray[j].name)
                    {
                        goList.Add(goArray[j]);
                        break;
                    }
            }


            // Writing into the same array makes the new order visible to the caller, who holds
            // that reference.
            for (int i = 0; i < goList.Count; i++)
            {
                goArray[i] = goList[i];
            }
            
        }
    }
}
