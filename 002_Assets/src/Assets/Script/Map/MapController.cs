/*
 * Builds and recycles the ground a runner moves along. Four MapTile slots hold the tile behind,
 * the current tile, the next tile and one more ahead, and each new tile is placed at
 * mapTotalDistance, which then grows by that tile's length. Tile ids come from route tables whose
 * entries list tiles to emit in order and the route ids that may follow, so NextMapTileId walks
 * one route and SetCurrentMapTileLineId chooses the next. FuBen, award moment and victory tables
 * hold special sequences: EnterFuBen, CreateAwardMomentMapTile and CreateVectoryMapTile splice
 * them into the slots, and flags make ReturnNextMapTile keep drawing from them until their line
 * ends, when they hand back a normal route. Awake must run first to set the singleton; Start then
 * fetches the other singletons and asks GameAssetPool to load, only its callback fills slots 1 to
 * 3, and afterwards CreateNextMapTile shifts the window each time it is called.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace lanrivio
{
public class MapController : MonoBehaviour
{

    /// <summary>
    /// Set by Awake to the most recent instance; GetInstance returns null until an Awake has run.
    /// </summary>
    private static MapController _instance;
    private InGameScript inGameScript;
    private GameAssetPool gameAssetPool;
    private CheckPointsMain checkPointsMain;
    private PlayerSession playerSession;

    /// <summary>
    /// Static, so shared by every instance. InitParameter starts mapTotalDistance at minus this
    /// value, so the door tile in slot 0 is placed at z -50 and, if the door reports a length of
    /// 50, the first generated tile starts at z 0.
    /// </summary>
    private static float currentMapTileLength = 50f;
    private static int totalMapCount = 0;//总共生成地面次数
    /// <summary>
    /// Number of slots in mapTileArray: slot 0 is the tile behind, slot 1 the current tile, slot 2
    /// the next tile, slot 3 the newest. EnterFuBen, CreateVectoryMapTile and
    /// CreateAwardMomentMapTile copy two or three special tiles into slots counted from 1 or 2, so
    /// they assume exactly four slots.
    /// </summary>
    private static int mapTileCount = 4;
    /// <summary>
    /// Z coordinate where the next tile will be placed; SetMapTotalDiatance adds each placed tile's
    /// length, so it marks the far edge of the ground built so far. Victory and award moment tiles
    /// are placed behind it without advancing it.
    /// </summary>
    public float mapTotalDistance;//地面总长
    /// <summary>
    /// Accumulated by SetMapCurrentDistance, which adds rather than assigns; InitParameter resets
    /// it to 0.
    /// </summary>
    public float mapCurrentDistance;//当前地面长度
    /// <summary>
    /// This class only ever sets it to 0, in Start and InitParameter; GetCoveredDistance returns
    /// it.
    /// </summary>
    private float fPreviousTotalDistance;//已覆盖距离

    public MapTile mapDoor;//第一张地图
    public MapTile[] mapTileArray;//可显示地图集合
    public MapTile currentMapTile;//当前地面
    private MapTile nextMapTile;
    private int[] startMapTileArray = { 1000000 };//起始地面数组
    /// <summary>
    /// Each value is the id of an entry in mapTileLineArry. InitParameter copies newTileType into
    /// currentMapTileLineId, so it picks the route the run opens with; for Normal the chain runs
    /// 10000, then 15001, then 10231.
    /// </summary>
    public enum NewTileType
    {
        Normal = 10000,
        Water = 99000,
        XuanYa = 44000,
        NewObstruct = 11000,
    };
    public NewTileType newTileType = NewTileType.Normal;

    public MapTileLineEnum testMapTileLineId = MapTileLineEnum.none;
    /// <summary>
    /// When nonzero, SetCurrentMapTile gives the player this speed instead of the tile's own
    /// fSpeed.
    /// </summary>
    public float fTestSpeed = 0f;

    /// <summary>
    /// Values are route ids; SetCurrentMapTileLineId uses normal_10201 and hard_10303, and the
    /// water entries are reused as ids inside mapTileLineArry.
    /// </summary>
    public enum MapTileLineEnum
    {
        none = 0,
        easy_10101 = 10101,
        easy_10104 = 10104,
        easy_10121 = 10121,
        easy_10122 = 10122,
        easy_10123 = 10123,
        easy_10401 = 10401,
        easy_10402 = 10402,
        easy_10403 = 10403,

        normal_10201 = 10201,
        normal_10202 = 10202,
        hard_10303 = 10303,
        hard_10305 = 10305,

        suidao_30101=30201,

        water_ = 11111,
        water_ShangPo1 = 90000,
        water_XiaPo = 90001,
        water_ShangPo2 = 90002,
    }
    /// <summary>
    /// Id of the mapTileLineArry entry whose line NextMapTileId is walking. It changes through
    /// SetCurrentMapTileLineId, except that InitParameter assigns it directly and so skips the
    /// pathId overrides and the type check.
    /// </summary>
    private int currentMapTileLineId = (int)MapTileLineEnum.easy_10101;//当前路段Id
    /// <summary>
    /// Last nonzero route type accepted by SetCurrentMapTileLineId. Type 0 routes leave it alone,
    /// so two type 1 routes separated by type 0 routes still count as consecutive. InitParameter
    /// does not reset it.
    /// </summary>
    private int iBeforeMapLineType = 0;

    /// <summary>
    /// Read only by SetCurrentMapTileLineId: 3 sends every route choice other than 10000 and 15001
    /// to guideLineId; 2 does so for the first three such choices and then picks normal_10201 or
    /// hard_10303.
    /// </summary>
    public int pathId = 0;
    /// <summary>
    /// Counts route choices redirected under pathId 2. InitParameter does not reset it, so the
    /// three guide routes happen once per controller, not once per restart.
    /// </summary>
    private int zhongjiCount = 0;

    public const int boxTileId_01 = 4010101;
    /// <summary>
    /// When a route's line starts with either box id, NextMapTileId treats that first slot as an
    /// optional box tile and fills it with boxTileId_01 or boxTileId_02 at random when the player
    /// session allows it.
    /// </summary>
    public const int boxTileId_02 = 4010102;//宝箱地面
    /// <summary>
    /// Route id that the pathId overrides and the one-time guide-tile redirect switch to.
    /// </summary>
    public const int guideLineId = 10101;

    /// <summary>
    /// Normal route table, searched linearly by id, so the first entry with a given id wins, and a
    /// current id with no entry leaves NextMapTileId returning 0. Entries are read through id,
    /// type, fSpeed, difficult, line, postLineId, postDifficultLineId, fubenMapTileLineId and
    /// awardMomentMapTileLineId. Type 1 and type 2 entries are the ones SetCurrentMapTileLineId
    /// keeps from running twice in a row; entry 12345 is only walked while bSceneGuide is set.
    /// </summary>
    private MapTileLine[] mapTileLineArry = new MapTileLine[] {
        new MapTileLine(12345, 0, 0.15f, 10000, new int[] { 8010251, 8010252, 8010253, 8010254, 8010255, 8010256, 8010257, 8010258, 7000001 }
            ,new int[]{10104, 10401}, new int[]{10121, 10122, 10123, 10401, 10402, 10403}, new int[]{15011001, 15011002, 15011003, 15021101, 15021102, 15021103}, new int[] { 615001 }),

        new MapTileLine((int)NewTileType.XuanYa, 0, 0.15f, 0, new int[] { 1000000 }, new int[]{44100}, new int[]{}, new int[]{}, new int[]{}),
        new MapTileLine(44100, 0, 0.15f, 0, new int[] { 1500101 ,1500102}, new int[]{40000}, new int[]{}, new int[]{}, new int[]{}),
        new MapTileLine(40000, 0, 0.15f, 0, new int[] { 4000000,4000010, 4000020,4000030,4000031,4000032,4000033,4000034},new int[]{40000}, new int[]{}, new int[]{}, new int[]{}),

        new MapTileLine((int)NewTileType.NewObstruct, 0, 0.15f, 0, new int[]{1000000}, new int[]{11100}, new int[]{}, new int[]{}, new int[]{}),
        new MapTileLine(11100,0,0.15f, 0, new int[]{1500101,1500102}, new int[]{11111}, new int[]{}, new int[]{}, new int[]{}),
        new MapTileLine(11111, 0, 0.15f, 0, new int[] { 1111111}, new int[] { 11111}, new int[]{}, new int[]{}, new int[]{}),

        new MapTileLine((int)NewTileType.Water,0,0.15f,0,new int[]{1000000},new int[]{99100},new int[]{},new int[]{},new int[]{}),
        new MapTileLine(99100,0,0.15f,0,new int[]{1500101,1500102},new int[]{90000},new int[]{},new int[]{},new int[]{}),
        new MapTileLine( (int)MapTileLineEnum.water_ShangPo1,0,0.15f,0,new int[]{9000000,9000010,9000011},new int[]{90001},new int[]{},new int[]{},new int[]{}),
        new MapTileLine( (int)MapTileLineEnum.water_XiaPo,0,0.35f,0,new int[]{9000020,9000021, 9000022,9000023},new int[]{90002},new int[]{},new int[]{},new int[]{}),
        new MapTileLine( (int)MapTileLineEnum.water_ShangPo2,0,0.21f,0,new int[]{9000030,9000031, 9000032,9000033},new int[]{90003},new int[]{},new int[]{},new int[]{}),
        new MapTileLine( 90003,0,0.15f,0,new int[]{9000040,9000041},new int[]{90004},new int[]{},new int[]{},new int[]{}),
        new MapTileLine( 90004,0,0.15f,0,new int[]{9000050,9000060},new int[]{90000},new int[]{},new int[]{},new int[]{}),

        new MapTileLine(15001, 0, 0.15f, 0, new int[] { 1500101, 1500102 }, new int[]{10231}, new int[]{}, new int[]{}, new int[]{}),
        new MapTileLine(10000, 0, 0.15f, 0, new int[] { 1000000}, new int[]{15001}, new int[]{}, new int[]{}, new int[]{}),
        new MapTileLine(10231,0,0.15f,0,new int[]{1010101,1010102,1010103,1010104,1010401,1010402,1010403,1010404},new int[]{10104, guideLineId} ,new int[]{10401, 10402, 10403, 30201, 30202, 30203}, new int[]{15011001, 15011002, 15011003, 15021101, 15021102, 15021103}, new int[] { 615001}),

        new MapTileLine(guideLineId,0,0.15f,400,new int[]{boxTileId_01,1010101,1010102,1010103,1010104},new int[]{10104,10401},
                        new int[]{10401,10402,10403,30201,30202,30203},new int[]{15011001,15011002,15011003,15021101,15021102,15021103},new int[]{615001}),
        
        new MapTileLine(10104,0,0.15f,400, new int[]{boxTileId_01,1010401,1010402,1010403,1010404},new int[]{guideLineId,10401},
                        new int[]{10401,10402,10403,30201,30202,30203},new int[]{15011001,15011002,15011003,15021101,15021102,15021103},new int[]{615001}),
        
        new MapTileLine(10401,1,0.15f,600, new int[] { boxTileId_01,2010101,2010102,2010103,2010104},new int[]{},
                        new int[] {10201, 10202, 10203, 10204}, new int[]{}, new int[]{}),

        new MapTileLine(10402,1,0.15f,600,new int[]{boxTileId_01,2010104,2010102,2010103,2010101},new int[]{},
                        new int[]{ 10201, 10202, 10203, 10204}, new int[]{}, new int[]{}),

        new MapTileLine(10403,1,0.15f,600,new int[]{boxTileId_01,2010104,2010102,2010101},new int[]{},
                        new int[]{10201, 10202, 10203, 10204}, new int[]{}, new int[]{}),


        new MapTileLine(30201,2,0.15f,600,new int[]{boxTileId_01,3010101,3010102,3010103},new int[]{},
                        new int[]{10201, 10202, 10203, 10204}, new int[]{}, new int[]{}),

        new MapTileLine(30202,2,0.15f,600,new int[]{boxTileId_01,3010101,3010102,3010103},new int[]{},
                        new int[]{10201, 10202, 10203, 10204}, new int[]{}, new int[]{}),

        new MapTileLine(30203,2,0.15f,600,new int[]{boxTileId_01,3010101,3010103},new int[]{},
                        new int[]{10201, 10202, 10203, 10204}, new int[]{}, new int[]{}),


        new MapTileLine(10201,0,0.18f,1800,new int[]{boxTileId_01,1020101,1020102,1020103,1020104,1020105,1020106}, 
                        new int[]{10202,10203,10204},new int[]{20401,20402,20403,30301,30302,30303},
                        new int[]{20011004,20011005,20011006,20021104,20021105,20021106},new int[] { 620001 }),

        new MapTileLine(10202,0,0.18f,1800,new int[]{boxTileId_01,1020201,1020202,1020203,1020204,1020205,1020206},
                        new int[]{10201,10203,10204},new int[]{20401,20402,20403,30301,30302,30303},
                        new int[]{20011004,20011005,20011006,20021104,20021105,20021106},new int[] { 620001 }),

        new MapTileLine(10203,0,0.18f,1800,new int[]{boxTileId_01,1030301,1030302,1030303,1030304,1030305,1030306},
                        new int[]{10201,10202,10204},new int[]{20401,20402,20403,30301,30302,30303},
                        new int[]{20011004,20011005,20011006,20021104,20021105,20021106},new int[] { 620001 }),

        new MapTileLine(10204,0,0.18f,1800,new int[]{boxTileId_01,1030501,1030502,1030503,1030504,1030505,1030506},
                        new int[]{10201,10202,10203},new int[]{20401,20402,20403,30301,30302,30303},
                        new int[]{20011004,20011005,20011006,20021104,20021105,20021106},new int[] { 620001 }),


        new MapTileLine(10303,0,0.21f,0,new int[]{boxTileId_01,1030301,1030302,1030303,1030304,1030305,1030306},
                        new int[]{10305,10311,10312},new int[]{20401,20402,20403,30301,30302,30303},
                        new int[]{25011007,25011008,25011009,25021107,25021108,25021109},new int[] { 625001 }),

        new MapTileLine(10305,0,0.21f,0,new int[]{boxTileId_01,1030501,1030502,1030503,1030504,1030505,1030506},
                        new int[]{10303,10311,10312},new int[]{20401,20402,20403,30301,30302,30303},
                        new int[]{25011007,25011008,25011009,25021107,25021108,25021109},new int[] { 625001 }),


        new MapTileLine(10311,0,0.21f,0,new int[]{boxTileId_01,1020101,1020102,1020103,1020104,1020105,1020106},
                        new int[]{10303,10305,10312},new int[]{20401,20402,20403,30301,30302,30303},
                        new int[]{25011007,25011008,25011009,25021107,25021108,25021109},new int[] { 625001 }),

        new MapTileLine(10312,0,0.21f,0,new int[]{boxTileId_01,1020201,1020202,1020203,1020204,1020205,1020206},
                        new int[]{10303,10305,10311},new int[]{20401,20402,20403,30301,30302,30303},
                        new int[]{25011007,25011008,25011009,25021107,25021108,25021109},new int[] { 625001 }),


        new MapTileLine(20401,1,0.21f,2000,new int[]{boxTileId_01,2010101,2010102,2010103,2010104},new int[]{},
                        new int[]{10303,10305,10311,10312}, new int[]{}, new int[]{}),

        new MapTileLine(20402,1,0.21f,2000,new int[]{boxTileId_01,2010104,2010102,2010103,2010101},new int[]{},
                        new int[]{ 10303,10305,10311,10312}, new int[]{}, new int[]{}),

        new MapTileLine(20403,1,0.21f,2000,new int[]{boxTileId_01,2010104,2010102,2010101},new int[]{},
                        new int[]{10303,10305,10311,10312}, new int[]{}, new int[]{}),


        new MapTileLine(30301,2,0.21f,2000,new int[]{boxTileId_01,3010101,3010102,3010103},new int[]{},
                        new int[]{10303,10305,10311,10312}, new int[]{}, new int[]{}),

        new MapTileLine(30302,2,0.21f,2000,new int[]{boxTileId_01,3010101,3010102,3010103},new int[]{},
                        new int[]{10303,10305,10311,10312}, new int[]{}, new int[]{}),

        new MapTileLine(30303,2,0.21f,2000,new int[]{boxTileId_01,3010101,3010103},new int[]{},
                        new int[]{10303,10305,10311,10312}, new int[]{}, new int[]{}),
    };

    /// <summary>
    /// Values match ids in fuBenMapTileLineArry; setting fuBenItemLine to anything but None makes
    /// NextMapTileId schedule that FuBen route at the start of every normal route instead of a
    /// random one.
    /// </summary>
    public enum FuBenItemLineEnum
    {
        None=0,

        Plan_HS_1501_1001=15011001,Plan_HS_1501_1002=15011002,Plan_HS_1501_1003=15011003,
        Plan_SJ_1502_1101=15021101,Plan_SJ_1502_1102=15021102,Plan_SJ_1502_1103=15021103,

        Plan_HS_2001_1004=20011004,Plan_HS_2001_1005=20011005,Plan_HS_2001_1006=20011006,
        Plan_SJ_2002_1104=20021104,Plan_SJ_2002_1105=20021105,Plan_SJ_2002_1106=20021106,

        Plan_HS_2501_1007=25011007,Plan_HS_2501_1008=25011008,Plan_HS_2501_1009=25011009,
        Plan_SJ_2502_1107=25021107,Plan_SJ_2502_1108=25021108,Plan_SJ_2502_1109=25021109,
    };

    public FuBenItemLineEnum fuBenItemLine = FuBenItemLineEnum.None;

    /// <summary>
    /// Cleared to 0 when a FuBen line finishes and when an award moment starts; other code reads it
    /// through GetPostItemId.
    /// </summary>
    private int postItemId = 0;//下一张图的物品id

    /// <summary>
    /// Makes the IsGuideTile redirect in SetCurrentMapTileLineId fire at most once; ReStart clears
    /// it, InitParameter does not.
    /// </summary>
    private bool isGuideMapFlag=false;//引导地面已经加入运输的标志
    /// <summary>
    /// 1 until NextMapTileId has run once, then 2 for the rest of the run; InitParameter sets it
    /// back to 1.
    /// </summary>
    private int iFirstTile = 1;//首张地面
    /// <summary>
    /// Position within the current route's line; reset to 0 when the line ends and whenever a
    /// special sequence hands a new route back.
    /// </summary>
    private int iCurrentMapTileLineIndex = 0;
    /// <summary>
    /// Position in the line of entry 12345 during the scene guide; it wraps to 0 so that line
    /// repeats for as long as the guide lasts.
    /// </summary>
    private int iCurrentGuideMapTileLineIndex = 0;
    /// <summary>
    /// Chosen 50/50 at the start of each normal route and passed to BImageMap on every normal tile
    /// placed while that route runs.
    /// </summary>
    private bool bImage = false;

    /// <summary>
    /// Speed of the current normal route, stamped on each normal tile by ReturnNextMapTile;
    /// SetCurrentMapTile later hands it to PlayerController.
    /// </summary>
    private float fCurrentNormalMapSpeed=0f;//当前正常地面速度

    /// <summary>
    /// Distance threshold checked when a route ends: once mapTotalDistance plus 50 passes it, the
    /// next route comes from postDifficultLineId and the threshold moves ahead by 600 to 799.
    /// </summary>
    private int iHardDistance = 2100;//较长间隔地图

//--------------------------------------------------三种地面组件------------------------------------------------
    /// <summary>
    /// 副本
    /// </summary>
    #region FuBen

    private MapTile[] fuBenMapTileArray = new MapTile[2];
    /// <summary>
    /// Positions computed by CreateFuBenMapTile for the two buffered FuBen tiles, indexed like
    /// fuBenMapTileArray.
    /// </summary>
    private Vector3[] fuBenStoreValue = new Vector3[2];

    /// <summary>
    /// Number of tiles in the chosen FuBen line, set by SetFuBenData; SceneGuideTrue sets it to the
    /// guide line length minus one. EnterFuBen multiplies it by 50 to place the next box.
    /// </summary>
    private int iFuBenLength = 0;//副本地面数量

    /// <summary>
    /// If strictly between 0 and 110, CreateFuBenMapTile uses it as the z of the first FuBen tile
    /// instead of mapTotalDistance.
    /// </summary>
    private float fuBenCreateDistance = 0f;//延时创造副本的距离

    /// <summary>
    /// FuBen route table, searched linearly by id; ids equal the FuBenItemLineEnum values. Entries
    /// are read through type, id, fSpeed, iItemDifficult, iCondition, line, victoryLineId and
    /// mapTileLineId, the last listing the normal routes that may resume after the FuBen line ends.
    /// </summary>
    FuBenMapTileLine[] fuBenMapTileLineArry = {
        
        new FuBenMapTileLine(1,15011001,1501,0.15f,1001,new FuBenCondition[]{new FuBenCondition(52012,0,1)},
                new int[]{8010201,8010202,8010203,8010205,8010204,7000001},new int[]{715001},
                new int[]{10101,10104,10401,10402,10403,30201,30202,30203}),

        new FuBenMapTileLine(1,15011002,1501,0.15f,1002,new FuBenCondition[]{new FuBenCondition(52002,20,1)},
                new int[]{8010201,8010202,8010203,8010205,8010204,7000001},new int[]{715001},
                new int[]{10101,10104,10401,10402,10403,30201,30202,30203}),

        new FuBenMapTileLine(1,15011003,1501,0.15f,1003,new FuBenCondition[]{new FuBenCondition(52006,20,1)},
                new int[]{8010201,8010202,8010205,8010203,8010204,7000001},new int[]{715001},
                new int[]{10101,10104,10401,10402,10403,30201,30202,30203}),
        



        new FuBenMapTileLine(2,15021101,1502,0.15f,1101,new FuBenCondition[]{new FuBenCondition(52012,0,1)},
                new int[]{5010201,5010202,5010203,5010206,5010204,7000001},new int[]{715001},
                new int[]{10101,10104,10401,10402,10403,30201,30202,30203}),

        new FuBenMapTileLine(2,15021102,1502,0.15f,1102,new FuBenCondition[]{new FuBenCondition(52003,20,1)},
                new int[]{5010201,5010202,5010203,5010205,5010204,7000001},new int[]{715001},
                new int[]{10101,10104,10401,10402,10403,30201,30202,30203}),

        new FuBenMapTileLine(2,15021103,1502,0.15f,1103,new FuBenCondition[]{new FuBenCondition(52006,20,1)},
                new int[]{5010201,5010202,5010203,5010209,5010204,7000001},new int[]{715001},
                new int[]{10101,10104,10401,10402,10403,30201,30202,30203}),
        


        new FuBenMapTileLine(1,20011004,2001,0.18f,1004,new FuBenCondition[]{new FuBenCondition(52012,0,2)},
                new int[]{8010201,8010205,8010202,8010206,8010204,7000001},new int[]{720001},
                new int[]{10201, 10202, 10203, 10204}),

        new FuBenMapTileLine(1,20011005,2001,0.18f,1005,new FuBenCondition[]{new FuBenCondition(52004,25,2)},
                new int[]{8010201,8010205,8010202,8010206,8010204,7000001},new int[]{720001},
                new int[]{ 10201, 10202, 10203, 10204}),

        new FuBenMapTileLine(1,20011006,2001,0.18f,1006,new FuBenCondition[]{new FuBenCondition(52012,0,2)},
                new int[]{8010201,8010205,8010207,8010206,8010204,7000001},new int[]{720001},
                new int[]{10201, 10202, 10203, 10204}),



        new FuBenMapTileLine(2, 20021104, 2002, 0.18f, 1104, new FuBenCondition[]{ new FuBenCondition(52012, 0, 2)},
                new int[]{5010201,5010202,5010205,5010206,5010203,5010204,7000001},new int[]{720001},
                new int[]{10201, 10202, 10203, 10204}),

        new FuBenMapTileLine(2, 20021105, 2002, 0.18f, 1105, new FuBenCondition[]{ new FuBenCondition(52012, 0, 2)},
                new int[]{5010201,5010202,5010205,5010206,5010203,5010204,7000001},new int[]{720001},
                new int[]{10201, 10202, 10203, 10204}),

        new FuBenMapTileLine(2, 20021106, 2002, 0.18f, 1106, new FuBenCondition[]{ new FuBenCondition(52012, 0, 2)},
                new int[]{5010201,5010208,5010210,5010202,5010207,5010204,7000001},new int[]{715001},
                new int[]{10201, 10202, 10203, 10204}),
        


        new FuBenMapTileLine(1,25011007,2501,0.21f,1007,new FuBenCondition[]{new FuBenCondition(52012,0,3)},
                new int[]{8010201,8010203,8010207,8010208,8010202,8010204,7000001},new int[]{725001},
                new int[]{10303,10305,10311,10312,20401,20403,30301,30302,30303}),

        new FuBenMapTileLine(1,25011008,2501,0.21f,1008,new FuBenCondition[]{new FuBenCondition(52012,0,3)},
                new int[]{8010201,8010208,8010203,8010207,8010206,8010202,8010205,8010204,7000001},new int[]{725001},
                new int[]{10303,10305,10311,10312,20401,20403,30301,30302,30303}),

        new FuBenMapTileLine(1,25011009,2501,0.21f,1009,new FuBenCondition[]{new FuBenCondition(52012,0,3)},
                new int[]{8010201,8010203,8010206,8010207,8010205,8010202,8010208,8010204,7000001},new int[]{725001},
                new int[]{10303,10305,10311,10312,20401,20403,30301,30302,30303}),



        new FuBenMapTileLine(2, 25021107, 2502, 0.21f, 1107, new FuBenCondition[]{ new FuBenCondition(52012, 0, 3)},
                new int[]{5010201,5010207,5010208,5010209,5010210,5010203,5010204,7000001},new int[]{725001},
                new int[]{10303,10305,10311,10312,20401,20403,30301,30302,30303}),

        new FuBenMapTileLine(2, 25021108, 2502, 0.21f, 1108, new FuBenCondition[]{ new FuBenCondition(52012, 0, 3)},
                new int[]{5010201, 5010202, 5010205, 5010206, 5010208, 5010210,5010203,5010204,7000001},new int[]{725001},
                new int[]{10303,10305,10311,10312,20401,20403,30301,30302,30303}),

        new FuBenMapTileLine(2, 25021109, 2502, 0.21f, 1109, new FuBenCondition[]{ new FuBenCondition(52012, 0, 3)},
                new int[]{5010201,5010207,5010205,5010208,5010209,5010210,5010203,5010204,7000001},new int[]{725001},
                new int[]{10303,10305,10311,10312,20401,20403,30301,30302,30303}),
        
    };

    /// <summary>
    /// Position in the FuBen line being emitted; the two buffered tiles take indices 0 and 1, and
    /// ReturnNextMapTile continues from 2 after EnterFuBen.
    /// </summary>
    private int iCurrentFuBenMapTileLineIndex = 0;//当前副本路段index

    /// <summary>
    /// Set from outside through SetBReadyEnterFuBen; EnterFuBen clears it.
    /// </summary>
    private bool bReadyEnterFuBen = false;
    /// <summary>
    /// While true, ReturnNextMapTile draws from the FuBen line ahead of everything else; EnterFuBen
    /// sets it and CreateNextFuBen clears it at the end of the line.
    /// </summary>
    private bool bCreateFuBen = false;//是否生产副本地面

    /// <summary>
    /// FuBen route picked at the start of a normal route. InitFuBenData copies it into
    /// currentFuBenMapTileLineIdUseNow, so later picks do not change a FuBen already being built.
    /// The starting value 815001 matches no FuBen entry.
    /// </summary>
    private int currenFuBenMapTileLineId = 815001;

    /// <summary>
    /// Recorded by EnterFuBen; NextMapTileId retries its FuBen pick so the next FuBen has a
    /// different type from this one.
    /// </summary>
    private int beforeFuBenMapTileLineId = 0;
    private int beforeFuBenMapTileLineType = 0;

    /// <summary>
    /// One-shot flag set by EnterFuBen so the next CreateNextMapTile fills its last slot half a
    /// second later instead of at once.
    /// </summary>
    private bool bDelayCreateMapTile = false;

    /// <summary>
    /// FuBen route actually in use; CreateNextFuBen, SetFuBenData and EnterFuBen all look entries
    /// up by this id.
    /// </summary>
    private int currentFuBenMapTileLineIdUseNow = 815001;

    /// <summary>
    /// Type of the FuBen in use, copied from its entry by InitFuBenData; EnterFuBen switches
    /// materials when it is 1.
    /// </summary>
    private int iFuBenType = 0;

    #endregion


    //胜利地面
    #region VictoryMapTile
    VectoryMapTileLine[] victoryMapTileLineArry = { 
        new VectoryMapTileLine(715001,0.15f,new int[]{ 7000001}, new int[]{ guideLineId,10104}),
        new VectoryMapTileLine(720001,0.18f,new int[]{ 7000001}, new int[]{ 10201, 10202}),
        new VectoryMapTileLine(725001,0.21f,new int[]{ 7000001}, new int[]{ 10303,10305})
    };

    /// <summary>
    /// The two tiles CreateVectoryMapTile puts into slots 2 and 3.
    /// </summary>
    private MapTile[] vectoryMapTileArray = new MapTile[2];

    private List<int> vectoryPostTileIdList = new List<int>();

    /// <summary>
    /// Chosen by CreateNextFuBen from the FuBen entry's victoryLineId when a FuBen line starts.
    /// </summary>
    private int currenVictoryMapTileLineId = 715001;//当前胜利路段Id
    private int iCurrentVictoryMapTileLineIndex = 0;//当前胜利路段index
    /// <summary>
    /// True from the start of CreateVectoryMapTile until CreateNextVictory reaches the end of the
    /// victory line.
    /// </summary>
    private bool bCreateVictory = false;//是否创建胜利地面
    #endregion


    //奖励时刻地面
    #region AwardMomentMapTile
    AwardMomentMapTileLine[] awardMomentMapTileLineArry = new AwardMomentMapTileLine[]{
        new AwardMomentMapTileLine(615001,0.15f,new int[]{6000001,6000001,6000001,6000099},new int[]{guideLineId,10104,10401,10402}),

        new AwardMomentMapTileLine(620001,0.18f,new int[]{6000001,6000001,6000001,6000099},new int[]{10201,10202,10203,10204}),

        new AwardMomentMapTileLine(625001,0.21f,new int[]{6000001,6000001,6000001,6000099},new int[]{10303,10305,10311,10312,20401,20403})
    };

    /// <summary>
    /// Tiles that replace slots 1 to 3 when an award moment starts.
    /// </summary>
    private MapTile[] awardMomentMapTileArray = new MapTile[3];//奖励时刻地面数组

    private List<int> awardMomentPostTileIdList = new List<int>();//地面信息检查缓存

    /// <summary>
    /// Tiles removed from slots 1 to 3 by CreateAwardMomentMapTile, destroyed one per frame by the
    /// coroutine and then cleared.
    /// </summary>
    private List<MapTile> replaceByAwardMomentList = new List<MapTile>();//被奖励时刻替换的地图

    /// <summary>
    /// Set at the start of a normal route whose entry lists award moment routes; the starting value
    /// 715001 matches no award moment entry.
    /// </summary>
    private int currenAwardMomentMapTileLineId = 715001;//当前奖励时刻路段Id
    private int iCurrentAwardMomentMapTileLineIndex = 0;//当前奖励时刻路段index
    /// <summary>
    /// True while CreateAwardMomentMapTile's batch is still drawing award tiles;
    /// CreateNextAwardMoment clears it when the line ends.
    /// </summary>
    private bool bCreateAwardMoment = false;//是否创建奖励时刻地面
    /// <summary>
    /// Set when the batch ends before the award line does; ReturnNextMapTile then keeps drawing
    /// award tiles until CreateNextAwardMoment clears it.
    /// </summary>
    private bool bCreateAwardMomentRemain = false;
    #endregion

    //引导
    #region Guide
    private bool bSceneGuide = false;
    /// <summary>
    /// Shown by SceneGuideTrue and hidden by SceneGuideFalse.
    /// </summary>
    public Transform guideItemLineTrans;

    /// <summary>
    /// Set by every ViewGuideScene call; ReStartCreateMapTile checks it to switch the door back
    /// from its Guide child to its Road child.
    /// </summary>
    private bool bSceneGuideStartMapView = false;
    #endregion

//-------------------------------------------------------------------------------------------------------------

    public static MapController GetInstance()
    {
        return _instance;

    }

    void Awake()
    {
        // If several controllers exist, the last one to wake becomes the instance.
        _instance = this;
    }

    private void SetCurrentMapTileLineId(int id)
    {
        // Sets the next normal route but may replace the requested id in two steps. First, unless
        // the id is 10000 or 15001, pathId 3, pathId 2 or a pending guide tile can swap it for
        // guideLineId or a fixed route. Then, if the resulting entry has a nonzero type equal to
        // the previous one, a random entry of the other nonzero type with the same speed is taken
        // instead. An id with no entry is kept unchanged.
        currentMapTileLineId = id;

        if (pathId == 3)
        {
            if (currentMapTileLineId != (int)NewTileType.Normal
                && currentMapTileLineId != 15001)
            {
                currentMapTileLineId = guideLineId;
            }
        }
        else if (pathId == 2)
        {
            if (currentMapTileLineId != (int)NewTileType.Normal && currentMapTileLineId != 15001)
            {
                // Post-increment: counts 0, 1 and 2 give guideLineId, and from the fourth redirect
                // onward a coin flip picks the route.
                if (zhongjiCount++ < 3)
                {
                    currentMapTileLineId = guideLineId;
                }
                else
                {
                    int rand = UnityEngine.Random.Range(0, 2);
                    if (rand == 1)
                        currentMapTileLineId = (int)MapTileLineEnum.normal_10201;
                    else
                        currentMapTileLineId = (int)MapTileLineEnum.hard_10303;
                }
            }
        }
        else if (playerSession.IsGuideTile&&!isGuideMapFlag) {
            // Fires once per run, because the flag set here stops later route choices from being
            // redirected.
            if (currentMapTileLineId != (int)NewTileType.Normal && currentMapTileLineId != 15001) {
                isGuideMapFlag = true;
                currentMapTileLineId = guideLineId;
            }
        }

        for (int i = 0; i < mapTileLineArry.Length; i++)
        {
            if (mapTileLineArry[i].id == currentMapTileLineId)
            {
                if(mapTileLineArry[i].type!=0)
                {
                    // First typed route of the controller's life: its type is only remembered.
                    if (iBeforeMapLineType ==0)
                    {
                        iBeforeMapLineType = mapTileLineArry[i].type;
                    }
                    else{
                        if(iBeforeMapLineType ==mapTileLineArry[i].type)
                        {
                            // Example: if the last typed route had type 1 and a type 1 route with
                            // speed 0.15 is requested, every type 2 route with speed 0.15 becomes
                            // a candidate, one replaces the request, and the remembered type
                            // becomes 2.
                            List<int> tempList=new List<int>();
                            List<int> tempTypeList=new List<int>();
                            for (int j = 0; j < mapTileLineArry.Length; j++)
                            {
                                if(mapTileLineArry[j].type!=0&&mapTileLineArry[j].type!=iBeforeMapLineType
                                   &&mapTileLineArry[j].fSpeed==mapTileLineArry[i].fSpeed)
                                {
                                    tempList.Add(mapTileLineArry[j].id);
                                    tempTypeList.Add(mapTileLineArry[j].type);
                                }
                            }

                            int tempRand=UnityEngine.Random.Range(0,tempList.Count);
                            currentMapTileLineId =tempList[tempRand];
                            iBeforeMapLineType=tempTypeList[tempRand];
                        }
                    }
                }
                // The first matching entry ends the search, so the type check looks at one entry
                // only.
                return;
            }
        }
    }
    private int GetCurrentMapTileLineId()
    {
        return currentMapTileLineId;
    }

    public MapTile GetCurrentMapTile()
    {
        return currentMapTile;
    }
    public void SetCurrentMapTile(MapTile mapTile)
    {
        // Called whenever the current tile changes, so the player's speed follows each tile's
        // fSpeed as stamped when the tile was created.
        currentMapTile = mapTile;

        if (fTestSpeed != 0)
        {
            PlayerController.GetInstance().SetSpeed(fTestSpeed);
        }
        else
        {
            PlayerController.GetInstance().SetSpeed(mapTile.fSpeed);
        }
    }

    public MapTile GetNextMapTile()
    {
        return nextMapTile;
    }

    public float GetCoveredDistance()
    {
        return fPreviousTotalDistance;
    }

    public void SetTotalMapCount(int count)
    {
        totalMapCount = count;
    }

    public float GetMapTotalDistance()
    {
        return mapTotalDistance;
    }
    public void SetMapTotalDiatance(float diatance)
    {
        // Adds the length rather than assigning it; SetMapTilePosition calls it after placing each
        // tile so the next tile starts where this one ends.
        mapTotalDistance += diatance;
    }

    public float GetMapCurrentDistance()
    {
        return mapCurrentDistance;
    }
    public void SetMapCurrentDistance(float distance)
    {
        // Adds to the value rather than assigning it.
        mapCurrentDistance += distance;
    }
    public float GetCurrentMapTileLength()
    {
        return currentMapTileLength;
    }

    public void SetPostItemId(int id)
    {
        postItemId = id;
    }
    public int GetPostItemId()
    {
        return postItemId;
    }

//-------------------------------------------------------------------重新开始时的地面操作---------------------------------------------------------

    public void ReStart()
    {
        // InitParameter restarts distance at -50 and the route at newTileType before the ground is
        // rebuilt, and SceneGuideFalse clears bSceneGuide first so the rebuild draws from normal
        // routes rather than the guide line. FuBen tiles and the FuBen and award moment skies are
        // removed after the new ground exists.
        isGuideMapFlag = false;
        InitParameter();
        SceneGuideFalse();
        ReStartCreateMapTile();
        playerSession.DoShowStartEvent();
        DestoryFuBen();//销毁副本
        gameAssetPool.SetFuBenActiveFalse();//销毁副本天空缓存镜面反射
        gameAssetPool.DestoryAwardMomentSky();
    }

    private void ReStartCreateMapTile()
    {
        // Deactivates items and destroys every occupied slot, including whatever slot 0 holds,
        // then destroys every item the pool tracks and empties that list.
        for (int i = 0; i < mapTileArray.Length; i++)
        {
            if (mapTileArray[i] != null)
            {
                mapTileArray[i].SetItemAcitveFalse();
                mapTileArray[i].DestroyThisMapTile();
            }
        }
        for (int i = 0; i < gameAssetPool.itemList.Count; i++)
        {
            if (gameAssetPool.itemList[i] != null)
            {
                Destroy(gameAssetPool.itemList[i].gameObject);
            }
        }
        gameAssetPool.itemList.Clear();
        // The door goes back into slot 0 and is placed first, so it takes z -50 and the three
        // rebuilt tiles follow it in order.
        mapTileArray[0] = mapDoor;

        if (bSceneGuideStartMapView)
        {//引导还未真正开始时，调用重新开始地面
            bSceneGuideStartMapView = false;
            ViewGuideScene(false);
        }

        SetMapTilePosition(mapTileArray[0]);
        // Unlike startup, the three slots are refilled synchronously within this call.
        for (int i = 1; i < mapTileCount; i++)
        {
            mapTileArray[i] = ReturnNextMapTile();
            SetMapTilePosition(mapTileArray[i]);
        }
        // Slot 1 becomes current and slot 2 next, the layout CreateNextMapTile keeps; checkpoints
        // are set only after all slots are filled.
        SetCurrentMapTile(mapTileArray[1]);
        nextMapTile = mapTileArray[2];

        checkPointsMain.SetCurrentPatchCPs();
    }

    private void Start()
    {
        // InitParameter only touches fields, so it can run before the singletons are fetched. The
        // slot array is allocated here, so ReStart or CreateNextMapTile called before Start would
        // find no array.
        InitParameter();
        inGameScript = InGameScript.GetInstance();
        gameAssetPool = GameAssetPool.GetInstance();
        checkPointsMain = CheckPointsMain.GetInstance();
        playerSession = PlayerSession.GetInstance();
        mapTileArray = new MapTile[mapTileCount];
        InitMapTile();
        fPreviousTotalDistance = 0;
    }
    private void InitParameter()
    {
        // Resets per-run state. Not reset here: zhongjiCount, iBeforeMapLineType, the previous
        // FuBen id and type, isGuideMapFlag and bSceneGuide, so callers that need those cleared do
        // it themselves, as ReStart does for the last two.
        mapTotalDistance = 0f-currentMapTileLength;
        mapCurrentDistance = 0f;
        fPreviousTotalDistance = 0;
        currentMapTileLineId = (int)newTileType;//当前路段Id
        postItemId = 0;
        iFirstTile = 1;
        iCurrentMapTileLineIndex = 0;
        iCurrentGuideMapTileLineIndex = 0;
        bImage = false;
        iHardDistance = 2100;

        fuBenCreateDistance = 0f;
        bReadyEnterFuBen = false;
        bCreateFuBen = false;
        bDelayCreateMapTile = false;
        currenFuBenMapTileLineId = 815001;
        currentFuBenMapTileLineIdUseNow = 815001;
        iFuBenType = 0;
        iCurrentFuBenMapTileLineIndex = 0;

        currenVictoryMapTileLineId = 715001;
        iCurrentVictoryMapTileLineIndex = 0;
        bCreateVictory = false;

        currenAwardMomentMapTileLineId = 715001;
        iCurrentAwardMomentMapTileLineIndex = 0;
        bCreateAwardMoment = false;
        bCreateAwardMomentRemain = false;
    }

//---------------------------------------------------------------------------------------------------------------------------

    private void InitMapTile()
    {
        // Only the door is placed now; the pool calls CreateMapTile once its tile list is ready,
        // and that fills the other slots.
        mapTileArray[0] = mapDoor;

        SetMapTilePosition(mapTileArray[0]);

        gameAssetPool.InitMapTileList(new GameAssetPool.InitMapTileFinish(CreateMapTile));
    }
//------------------------------------------------分帧创建地图---------------------------------------------------------
    private void CreateMapTile()
    {
        // Starts the coroutine by name, so the string must match the coroutine method's name
        // exactly.
        StartCoroutine("CreateMaptileIEnumerator");
    }

    private IEnumerator CreateMaptileIEnumerator()
    {
        // The loop has no yield, so all three tiles are built in the frame the coroutine starts;
        // SetFinishLoadMapTile is reported only after the slots and checkpoints are ready.
        for (int i = 1; i < mapTileCount; i++)
        {
            mapTileArray[i] = ReturnNextMapTile();
            SetMapTilePosition(mapTileArray[i]);
        }
        SetCurrentMapTile(mapTileArray[1]);
        nextMapTile = mapTileArray[2];

        checkPointsMain.SetCurrentPatchCPs();
        playerSession.SetFinishLoadMapTile(true);
        yield return null;
    }
//-------------------------------------------------------------------------------------------------------------------------------
    private MapTile ReturnNextMapTile()
    {
        // Priority: an active FuBen line beats a remaining award moment line, and only when
        // neither is active is a normal tile built. Victory tiles never come through here;
        // CreateVectoryMapTile requests them itself.
        int mapId = 0;

        if (bCreateFuBen)//生产副本地面
        {
            return CreateNextFuBen();
        }
        else if (bCreateAwardMomentRemain)//生产奖励时刻地面
        {
            return CreateNextAwardMoment();
        }
        else//生产正常地面
        {
            // NextMapTileId updates fCurrentNormalMapSpeed as a side effect, so it must run before
            // the speed is stamped on the tile.
            mapId = NextMapTileId();
            MapTile tempTile = gameAssetPool.CreateTileById(mapId);
            tempTile.fSpeed = fCurrentNormalMapSpeed;
            return tempTile;
        }
    }

    private int NextMapTileId()
    {
        // Returns the next normal tile id and advances route state in three phases: during the
        // scene guide it cycles the line of entry 12345; on the first call it takes the opening
        // route and moves on to that route's successor; afterwards it walks the current route one
        // tile at a time and picks a successor when the line ends.
        int mapId = 0;
        if (bSceneGuide)
        {
            for (int i = 0; i < mapTileLineArry.Length; i++)
            {
                if (mapTileLineArry[i].id == 12345)
                {
                    mapId = mapTileLineArry[i].line[iCurrentGuideMapTileLineIndex++];
                    fCurrentNormalMapSpeed = mapTileLineArry[i].fSpeed;
                    if (iCurrentGuideMapTileLineIndex == mapTileLineArry[i].line.Length)
                    {
                        iCurrentGuideMapTileLineIndex = 0;
                    }
                }
            }
            return mapId;
        }
        // This branch falls through into the next block in the same call, so the random id picked
        // here is replaced by the first tile of the successor route; only the route change carries
        // over. A route with an empty postLineId uses postDifficultLineId instead.
        if (iFirstTile == 1)//首张地面
        {
            iFirstTile++;
            for (int i = 0; i < mapTileLineArry.Length; i++)
            {
                if (mapTileLineArry[i].id == GetCurrentMapTileLineId())
                {
                    mapId = mapTileLineArry[i].line[UnityEngine.Random.Range(0, mapTileLineArry[i].line.Length)];
                    fCurrentNormalMapSpeed = mapTileLineArry[i].fSpeed;
                    if (mapTileLineArry[i].postLineId.Length == 0)
                    {
                        SetCurrentMapTileLineId(mapTileLineArry[i].postDifficultLineId[UnityEngine.Random.Range(0, mapTileLineArry[i].postDifficultLineId.Length)]);
                    }
                    else
                        SetCurrentMapTileLineId(mapTileLineArry[i].postLineId[UnityEngine.Random.Range(0, mapTileLineArry[i].postLineId.Length)]);

                    break;
                }
            }
        }

        if (iFirstTile == 2)
        {
            for (int i = 0; i < mapTileLineArry.Length; i++)
            {
                if (mapTileLineArry[i].id == GetCurrentMapTileLineId())
                {
                    // Route start: schedule the award moment and FuBen routes this route offers,
                    // and decide bImage for its whole length.
                    if (iCurrentMapTileLineIndex == 0)
                    {
                        if (mapTileLineArry[i].awardMomentMapTileLineId.Length > 0)
                        {//奖励时刻设置
                            SetCurrentAwardMomentMapTileLineId(mapTileLineArry[i].awardMomentMapTileLineId[UnityEngine.Random.Range(0, mapTileLineArry[i].awardMomentMapTileLineId.Length)]);
                        }

                        if (fuBenItemLine != FuBenItemLineEnum.None)
                        {
                            SetCurrentFuBenMapTileLineId((int)fuBenItemLine);//测试
                        }
                        else
                        {
                            if (mapTileLineArry[i].fubenMapTileLineId.Length > 0)//副本地图设置
                            {
                                // With no earlier FuBen, any offered FuBen is taken. Otherwise up
                                // to four picks (num 0 to 3) look for one whose type differs from
                                // the last FuBen entered; after four misses the last pick stays,
                                // and a pick matching no FuBen entry counts as a miss.
                                if (beforeFuBenMapTileLineId == 0)
                                    SetCurrentFuBenMapTileLineId(mapTileLineArry[i].fubenMapTileLineId[UnityEngine.Random.Range(0, mapTileLineArry[i].fubenMapTileLineId.Length)]); 
                                else
                                {
                                    bool bGetFuben = false;

                                    for (int num = 0; num <= 3; num++)
                                    {
                                        SetCurrentFuBenMapTileLineId(mapTileLineArry[i].fubenMapTileLineId[UnityEngine.Random.Range(0, mapTileLineArry[i].fubenMapTileLineId.Length)]);

                                        for (int num2 = 0; num2 < fuBenMapTileLineArry.Length; num2++ )
                                        {
                                            if (fuBenMapTileLineArry[num2].id == currenFuBenMapTileLineId)
                                            {
                                                if (fuBenMapTileLineArry[num2].type != beforeFuBenMapTileLineType)
                                                {
                                                    bGetFuben = true;
                                                }
                                                break;
                                            }

                                        }

                                        if (bGetFuben)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (UnityEngine.Random.Range(0, 2) == 0)
                        {//是否使用随机路面
                            bImage = false;
                        }
                        else
                        {
                            bImage = true;
                        }
                    }
                    // Example: a route of 5 tiles starting with boxTileId_01, at mapTotalDistance
                    // 300 with NextBoxPos 400, gives 300 + 25 × 5 = 425 > 400, so the session is
                    // told to allow a box. If it then allows one, RealBoxTilePos becomes 275 and a
                    // random box id is emitted with index 1; if not, the box slot is skipped and
                    // line[1] is emitted, leaving index 2.
                    if (iCurrentMapTileLineIndex == 0 && (mapTileLineArry[i].line[0] == boxTileId_01 || mapTileLineArry[i].line[0] == boxTileId_02))
                    {
                        if (GetMapTotalDistance() + 25 * mapTileLineArry[i].line.Length > playerSession.NextBoxPos)
                            playerSession.SetIsAllowCreateBoxTile();
                        bool isAllow=playerSession.IsAllowCreateBoxTile();
                        if (isAllow)
                        {
                            playerSession.RealBoxTilePos = (int)GetMapTotalDistance() - 25;
                            iCurrentMapTileLineIndex++;
                            if (UnityEngine.Random.Range(0, 2) == 0)
                                mapId = boxTileId_01;
                            else
                                mapId = boxTileId_02;
                        }
                        else
                        {
                            iCurrentMapTileLineIndex++;
                            mapId = mapTileLineArry[i].line[iCurrentMapTileLineIndex++];
                        }
                    }
                    else
                    {
                        mapId = mapTileLineArry[i].line[iCurrentMapTileLineIndex++];
                    }

                    fCurrentNormalMapSpeed = mapTileLineArry[i].fSpeed;

                    // End of line: choose the next route. Example: at mapTotalDistance 2080, 2080
                    // + 50 = 2130 passes 2100, so iHardDistance becomes 2700 to 2899 (integer
                    // Random.Range excludes 800) and postDifficultLineId is used if it has
                    // entries.
                    if (iCurrentMapTileLineIndex == mapTileLineArry[i].line.Length)
                    {
                        iCurrentMapTileLineIndex = 0;

                        if (GetMapTotalDistance() + 50 > iHardDistance)//较长间隔
                        {
                            iHardDistance += UnityEngine.Random.Range(600, 800);
                            if (mapTileLineArry[i].postDifficultLineId.Length > 0)
                            {
                                SetCurrentMapTileLineId(mapTileLineArry[i].postDifficultLineId[UnityEngine.Random.Range(0, mapTileLineArry[i].postDifficultLineId.Length)]);
                            }
                            else
                            {
                                SetCurrentMapTileLineId(mapTileLineArry[i].postLineId[UnityEngine.Random.Range(0, mapTileLineArry[i].postLineId.Length)]);
                            }
                        }
                        else
                        {
                            // Otherwise the harder list is used when there is no normal successor
                            // or the route's difficult distance is reached: difficult 1800 ended
                            // at mapTotalDistance 1760 gives 1810 ≥ 1800. A difficult of 0 turns
                            // this distance check off.
                            if (mapTileLineArry[i].postLineId.Length == 0 || (GetMapTotalDistance() + 50 >= mapTileLineArry[i].difficult && mapTileLineArry[i].difficult > 0))
                            {
                                SetCurrentMapTileLineId(mapTileLineArry[i].postDifficultLineId[UnityEngine.Random.Range(0, mapTileLineArry[i].postDifficultLineId.Length)]);
                            }
                            else
                                SetCurrentMapTileLineId(mapTileLineArry[i].postLineId[UnityEngine.Random.Range(0, mapTileLineArry[i].postLineId.Length)]);
                        }
                    }

                    break;
                }
            }
        }

        return mapId;
    }

    public void DestroyMapTile()
    {
        // Destroys only the tile in slot 0 and leaves the reference in place; CreateNextMapTile's
        // shift then overwrites that slot.
        mapTileArray[0].DestroyThisMapTile();
    }

    public void CreateNextMapTile()
    {
        // Moves the window forward one tile: slots shift down, slot 1 becomes current and slot 2
        // next, and the last slot gets a new tile now or, after EnterFuBen, half a second later.
        // Until that delayed call runs, slots 2 and 3 reference the same tile.
        for (int i = 0; i < mapTileCount - 1; i++)
        {
            mapTileArray[i] = mapTileArray[i + 1];
        }
        SetCurrentMapTile(mapTileArray[1]);
        nextMapTile = mapTileArray[2];

        if (bDelayCreateMapTile)
        {
            bDelayCreateMapTile = false;//副本延时创建
            
            Invoke("InvokeDelayCreateMapTile", 0.5f);
        }
        else
        {
            mapTileArray[mapTileCount - 1] = ReturnNextMapTile();
            SetMapTilePosition(mapTileArray[mapTileCount - 1]);
        }
    }

    private void InvokeDelayCreateMapTile()
    {
        // Same fill as the immediate branch of CreateNextMapTile; with bCreateFuBen set it
        // continues the FuBen line.
        mapTileArray[mapTileCount - 1] = ReturnNextMapTile();
        SetMapTilePosition(mapTileArray[mapTileCount - 1]);
    }

    /// <summary>
    /// 副本相关操作
    /// </summary>
    #region FuBenManager

    public int GetFuBenLength()
    {
        return iFuBenLength;

    }

    public void InitFuBenData()
    {
        // Locks in the FuBen picked at the last route start, records its type, schedules the two
        // buffered tiles and passes the item plan and condition to InGameScript. It must run
        // before EnterFuBen, which splices those buffered tiles into the slots.
        currentFuBenMapTileLineIdUseNow = currenFuBenMapTileLineId;

        for (int i = 0; i < fuBenMapTileLineArry.Length; i++)
        {
            if (fuBenMapTileLineArry[i].id == currentFuBenMapTileLineIdUseNow)
            {
                SetCurrentFuBenFuBenType(fuBenMapTileLineArry[i].type);
                break;
            }
        }

        CreateFuBenMapTile();
        SetFuBenData();
    }

    private void SetFuBenData()
    {
        for (int i = 0; i < fuBenMapTileLineArry.Length; i++)
        {
            if (fuBenMapTileLineArry[i].id == currentFuBenMapTileLineIdUseNow)
            {
                InGameScript.GetInstance().SetFuBenItemConfigPlanId(fuBenMapTileLineArry[i].iItemDifficult);

                // Every entry in the table has a single condition, so num is 0 there; integer
                // Random.Range never returns its upper bound.
                int num = UnityEngine.Random.Range(0,fuBenMapTileLineArry[i].iCondition.Length);

                InGameScript.GetInstance().SetFuBenCondition(fuBenMapTileLineArry[i].iCondition[num].id);
                InGameScript.GetInstance().SetFuBenConditionValue(fuBenMapTileLineArry[i].iCondition[num].conditionValue);
                InGameScript.GetInstance().SetFuBenConditionDifficult(fuBenMapTileLineArry[i].iCondition[num].difficult);

                iFuBenLength = fuBenMapTileLineArry[i].line.Length;
                break;
            }
        }
    }

    public void SetFuBenCreateDistance(float distance)
    {
        fuBenCreateDistance = distance;
    }

    public void CreateFuBenMapTile()
    {
        // Example: fuBenCreateDistance 60 gives z 60 and 110; with 0, or 110 and above,
        // mapTotalDistance 900 gives z 900 and 950. x and y come from InGameScript's FuBen
        // position either way, and the tiles themselves are created one second later.
        if (fuBenCreateDistance>0&&fuBenCreateDistance<110) {
            fuBenStoreValue[0] = new Vector3(InGameScript.GetInstance().GetFuBenPos().x, InGameScript.GetInstance().GetFuBenPos().y, fuBenCreateDistance + 0);
            fuBenStoreValue[1] = new Vector3(InGameScript.GetInstance().GetFuBenPos().x, InGameScript.GetInstance().GetFuBenPos().y, fuBenCreateDistance + 50);
        } else {
            fuBenStoreValue[0] = new Vector3(InGameScript.GetInstance().GetFuBenPos().x, InGameScript.GetInstance().GetFuBenPos().y, GetMapTotalDistance() + 0);
            fuBenStoreValue[1] = new Vector3(InGameScript.GetInstance().GetFuBenPos().x, InGameScript.GetInstance().GetFuBenPos().y, GetMapTotalDistance() + 50);
        }

        Invoke("InvokeCreateFuBenMaptileBuffer", 1);
    }
    private void InvokeCreateFuBenMaptileBuffer() {
        StartCoroutine("IEnumeratorCreateFuBenMapTileBuffer");
    }
    private IEnumerator IEnumeratorCreateFuBenMapTileBuffer()
    {
        // Creates the two tiles one per frame; this consumes indices 0 and 1 of the FuBen line
        // and, at index 0, picks the victory route.
        for (int i = 0; i < fuBenMapTileArray.Length; i++)
        {
            fuBenMapTileArray[i] = CreateNextFuBen();
            yield return null;
        }
        yield return 1;
        StartCoroutine("IEnumeratorCreateFuBenMapTileActive");
        yield return null;
    }

    private IEnumerator IEnumeratorCreateFuBenMapTileActive()
    {
        // Waits a frame, then positions and activates one tile per frame.
        yield return null;

        for (int i = 0; i < fuBenMapTileArray.Length; i++)
        {
            SetFuBenPosition(fuBenMapTileArray[i], i);
            yield return null;
        }
    }

    public void DestoryFuBen() {
        // Clears InGameScript's FuBen flag even when there is nothing to destroy. Array entries
        // are not set to null afterwards, so a later call sees the same references again.
        InGameScript.GetInstance().SetBHasCreateFuBen(false);
        if (fuBenMapTileArray[0] == null) {
            return;
        }
        for (int i=0; i<fuBenMapTileArray.Length; i++) {
            if (fuBenMapTileArray[i]==null) {
                continue;
            }
            fuBenMapTileArray[i].SetItemAcitveFalse();
            fuBenMapTileArray[i].DestroyThisMapTile();
        }
        gameAssetPool.SetFuBenActiveFalse();
    }

    public void DestoryFuBenAfterVictory() {
        // Unlike DestoryFuBen, it does not check each slot for null, clear InGameScript's flag or
        // tell the pool to deactivate FuBen objects.
        if (fuBenMapTileArray[0]==null) {
            return ;
        }
        for (int i=0; i<fuBenMapTileArray.Length; i++) {
            fuBenMapTileArray[i].SetItemAcitveFalse();
            fuBenMapTileArray[i].DestroyThisMapTile();
        }
    }

    public bool GetBReadyEnterFuBen()
    {
        return bReadyEnterFuBen;
    }
    public void SetBReadyEnterFuBen(bool b)
    {
        bReadyEnterFuBen = b;
    }

    public void EnterFuBen()
    {
		
		#region Effect Control
		// Switches the run into the FuBen: effects, task count, box position, flags, then the
		// splice of the two buffered tiles into slots 2 and 3.
		if (VolumetricCloudsParticleController.GetInstance() != null) VolumetricCloudsParticleController.GetInstance().SetFogActive(false);
        AudioController.Instance.PlayMusic(13000122);
		#endregion

        playerSession.AddTaskCount(TaskType.TASK_FuBenEnterTimes, 1);
        playerSession.SetIsAllowCreateBoxTile();
        // Pushes the next box past the FuBen: player distance 1200 with 6 FuBen tiles gives 1200 +
        // 6 × 50 = 1500.
        playerSession.NextBoxPos = (int)(PlayerController.GetInstance().GetPlayerDistance() + GetInstance().GetFuBenLength() * 50);
        playerSession.RealBoxTilePos = 0;
        // From here on ReturnNextMapTile continues the FuBen line at index 2, after the two
        // buffered tiles.
        bCreateFuBen = true;
        InGameScript.GetInstance().SetLevelType(LevelTypeEnum.FuBen);

        // The first FuBen tile becomes current at once although slot 1 still holds the old tile;
        // the next CreateNextMapTile moves that FuBen tile from slot 2 into slot 1.
        SetCurrentMapTile(fuBenMapTileArray[0]);
        InGameScript.GetInstance().SetBInFuBen(true);
        playerSession.SetEnterFuBen(true);
        bDelayCreateMapTile = true;

        // Remembered so the next route start can prefer a FuBen of another type.
        beforeFuBenMapTileLineId = currentFuBenMapTileLineIdUseNow;
        for (int i = 0; i < fuBenMapTileLineArry.Length; i++)
        {
            if (fuBenMapTileLineArry[i].id == currentFuBenMapTileLineIdUseNow)
            {
                beforeFuBenMapTileLineType = fuBenMapTileLineArry[i].type;
                break;
            }
        }
        playerSession.ResetFuBenItemAndObstructCollectCount();//每次开启副本时重置副本过程中物品拾取数与障碍物收集数

        insteadMapTileList.Clear();
        // Old tiles in slots 2 and 3 lose their items now and are destroyed half a second later by
        // SetMapTileActiveFalse.
        for (int i = 2; i < mapTileArray.Length; i++)
        {
            mapTileArray[i].SetItemAcitveFalse();
            insteadMapTileList.Add(mapTileArray[i]);
            mapTileArray[i] = fuBenMapTileArray[i - 2];
        }

        SetBReadyEnterFuBen(false);
        Invoke("SetMapTileActiveFalse",0.5f);
        Invoke("ViewFuBenUI", 1f);
        if (GetCurrentFuBenFuBenType() == 1)
        {
            MaterialController.GetInstance().HuoShanLangMaterial();
        }
    }

    private void ViewFuBenUI() {
        playerSession.DoEnterFuBenViewUI();
    }

    private List<MapTile> insteadMapTileList = new List<MapTile>();
    private void SetMapTileActiveFalse()
    {
        // Runs half a second after EnterFuBen, once the FuBen tiles have taken the replaced tiles'
        // slots.
        for(int i=0;i<insteadMapTileList.Count;i++)
        {
            insteadMapTileList[i].DestroyThisMapTile();
        }
        insteadMapTileList.Clear();
    }

    public void SetCurrentFuBenFuBenType(int id)
    {
        iFuBenType = id;
    }
    public int GetCurrentFuBenFuBenType()
    {
        return iFuBenType;
    }

    public void SetCurrentFuBenMapTileLineId(int id)
    {
        currenFuBenMapTileLineId = id;
    }

    public MapTile CreateNextFuBen()
    {
        // Emits the next tile of the FuBen in use. At the line's start it picks the victory route;
        // at the line's end it clears postItemId and bCreateFuBen and hands back a normal route
        // from mapTileLineId, starting that route at index 0. With no matching entry, id 0 goes to
        // the pool.
        int mapId = 0;
        float fFuBenSpeed = 0f;
        for (int i = 0; i < fuBenMapTileLineArry.Length; i++)
        {
            if (fuBenMapTileLineArry[i].id == currentFuBenMapTileLineIdUseNow)
            {
                if (iCurrentFuBenMapTileLineIndex == 0)
                {
                    SetCurrentVictoryMapTileLineId(fuBenMapTileLineArry[i].victoryLineId[UnityEngine.Random.Range(0,fuBenMapTileLineArry[i].victoryLineId.Length)]);
                }
                mapId = fuBenMapTileLineArry[i].line[iCurrentFuBenMapTileLineIndex++];
                fFuBenSpeed = fuBenMapTileLineArry[i].fSpeed;
                if (iCurrentFuBenMapTileLineIndex == fuBenMapTileLineArry[i].line.Length)
                {
                    SetPostItemId(0);
                    iCurrentFuBenMapTileLineIndex = 0;
                    bCreateFuBen = false;

                    if (fuBenMapTileLineArry[i].mapTileLineId.Length > 0)
                    {
                        if (fuBenMapTileLineArry[i].mapTileLineId.Length >= 2)
                        {
                            // With two or more exits the current route is left out: exits 10201,
                            // 10202, 10203 and 10204 with current route 10202 leave three
                            // candidates.
                            List<int> mapTempList = new List<int>();
                            for (int j = 0; j < fuBenMapTileLineArry[i].mapTileLineId.Length; j++)
                            {
                                if (fuBenMapTileLineArry[i].mapTileLineId[j] != GetCurrentMapTileLineId())
                                    mapTempList.Add(fuBenMapTileLineArry[i].mapTileLineId[j]);
                            }
                            SetCurrentMapTileLineId(mapTempList[UnityEngine.Random.Range(0, mapTempList.Count)]);
                        }
                        else
                        {
                            SetCurrentMapTileLineId(fuBenMapTileLineArry[i].mapTileLineId[UnityEngine.Random.Range(0, fuBenMapTileLineArry[i].mapTileLineId.Length)]);
                        }
                        iCurrentMapTileLineIndex = 0;
                    }
                    else
                    {
                        Debug.Log("without exit");
                    }
                }
                break;
            }
        }
            
        MapTile tempMapTile = gameAssetPool.CreateTileById(mapId);
        tempMapTile.fSpeed = fFuBenSpeed;
        return tempMapTile;
    }

    private void SetFuBenPosition(MapTile mapTile, int index)
    {

        // Places a buffered FuBen tile at its stored position: non-normal tiles at the FuBen x and
        // y, normal ones at x 0, y 0. It does not advance mapTotalDistance, and it sets
        // bDontCreateItem, which SetMapTilePosition clears.
        if (mapTile.mapTileType != MapTileType.NORMALL)
            mapTile.transform.position = new Vector3(fuBenStoreValue[index].x, fuBenStoreValue[index].y, fuBenStoreValue[index].z);
        else
            mapTile.transform.position = new Vector3(0, 0, fuBenStoreValue[index].z);
        mapTile.gameObject.SetActive(true);
        mapTile.bDontCreateItem = true;
        mapTile.InitDataFuBen(fuBenStoreValue[index].z);
    }

    #endregion


    /// <summary>
    /// 普通地面管理
    /// </summary>
    #region NormalMap
    private void SetMapTilePosition(MapTile mapTile)
    {
        // Places a tile at the current mapTotalDistance and only then advances that distance by
        // the tile's length; reading the distance after the advance would leave a gap. FuBen and
        // award moment tiles take x and y from InGameScript, others sit at x 0, y 0 and get
        // bImage.
        if (mapTile.mapTileType == MapTileType.FUBEN||mapTile.mapTileType==MapTileType.AWARDMOMENT)
        {
            if (mapTile.mapTileType == MapTileType.FUBEN)
            {
                mapTile.transform.position = new Vector3(InGameScript.GetInstance().GetFuBenPos().x, InGameScript.GetInstance().GetFuBenPos().y, GetMapTotalDistance());
            }
            if (mapTile.mapTileType == MapTileType.AWARDMOMENT)
            {
                mapTile.transform.position = new Vector3(InGameScript.GetInstance().GetAwardMomentPos().x, InGameScript.GetInstance().GetAwardMomentPos().y, GetMapTotalDistance());
            }
        }
        else
        {
            mapTile.BImageMap(bImage);
            mapTile.transform.position = new Vector3(0, 0, GetMapTotalDistance());
        }
        mapTile.gameObject.SetActive(true);
        mapTile.bDontCreateItem = false;
        mapTile.InitData();
        SetMapTotalDiatance(mapTile.GetMapTileLength());
    }
    #endregion
    
    /// <summary>
    /// 胜利地面
    /// </summary>
    #region VictoryMap
    public void CreateVectoryMapTile()
    {
        // Victory lines hold one tile, so the first slot comes from CreateNextVictory, which
        // clears bCreateVictory and picks the next normal route, and the second from
        // ReturnNextMapTile. The pair replaces slots 2 and 3, whose old tiles are destroyed at
        // once, and the first victory tile becomes current.
        bCreateVictory = true;
        int i = 0;
        for (i = 0; i < vectoryMapTileArray.Length; i++)
        {
            //一次创建两个
            if (bCreateVictory)
                vectoryMapTileArray[i] = CreateNextVictory();
            else
                vectoryMapTileArray[i] = ReturnNextMapTile();

            SetVectoryPosition(vectoryMapTileArray[i], i);
        }
        SetCurrentMapTile(vectoryMapTileArray[0]);

        for (i = 2; i < mapTileArray.Length; i++)
        {
            mapTileArray[i].SetItemAcitveFalse();
            mapTileArray[i].DestroyThisMapTile();
            mapTileArray[i] = vectoryMapTileArray[i - 2];
        }
    }

    // 胜利路段设置
    public void SetCurrentVictoryMapTileLineId(int id)
    {
        currenVictoryMapTileLineId = id;
    }
    //创建下一个胜利图
    public MapTile CreateNextVictory()
    {
        // Same walk as CreateNextFuBen over victoryMapTileLineArry, clearing bCreateVictory and
        // handing back a normal route when the line ends.
        int mapId = 0;
        float fVictorySpeed = 0f;
        for (int i = 0; i < victoryMapTileLineArry.Length; i++)
        {
            if (victoryMapTileLineArry[i].id == currenVictoryMapTileLineId)
            {
                mapId = victoryMapTileLineArry[i].line[iCurrentVictoryMapTileLineIndex++];
                fVictorySpeed = victoryMapTileLineArry[i].fSpeed;
                if (iCurrentVictoryMapTileLineIndex == victoryMapTileLineArry[i].line.Length)
                {
                    bCreateVictory = false;
                    iCurrentVictoryMapTileLineIndex = 0;
                    if (victoryMapTileLineArry[i].mapTileLineId.Length > 0)
                    {
                        if (victoryMapTileLineArry[i].mapTileLineId.Length >= 2)
                        {
                            List<int> mapTempList = new List<int>();
                            for (int j = 0; j < victoryMapTileLineArry[i].mapTileLineId.Length; j++)
                            {
                                if (victoryMapTileLineArry[i].mapTileLineId[j] != GetCurrentMapTileLineId())
                                    mapTempList.Add(victoryMapTileLineArry[i].mapTileLineId[j]);
                            }
                            SetCurrentMapTileLineId(mapTempList[UnityEngine.Random.Range(0, mapTempList.Count)]);
                        }
                        else
                        {
                            SetCurrentMapTileLineId(victoryMapTileLineArry[i].mapTileLineId[UnityEngine.Random.Range(0, victoryMapTileLineArry[i].mapTileLineId.Length)]);
                        }
                        iCurrentMapTileLineIndex = 0;
                    }
                    else
                    {
                        Debug.Log("without exit");
                    }
                }
                break;
            }
        }
        
        MapTile tempMapTile = gameAssetPool.CreateTileById(mapId);
        tempMapTile.fSpeed = fVictorySpeed;
        return tempMapTile;
    }

    private void SetVectoryPosition(MapTile mapTile,int index)
    {
        // Z is mapTotalDistance minus (2 - index) × 50: at total 1000 the tiles go to 900 and 950,
        // the range slots 2 and 3 held if tiles are 50 long, and mapTotalDistance is not advanced.
        // Both kinds sit at x 0.
        if (mapTile.mapTileType != MapTileType.NORMALL)
            mapTile.transform.position = new Vector3(0, inGameScript.GetFuBenPos().y - inGameScript.GetFuBenPos().y, GetMapTotalDistance() - (2 - index) * 50);
        else
            mapTile.transform.position = new Vector3(0, 0, GetMapTotalDistance() - (2 - index) * 50);

        if (mapTile.mapTileType == MapTileType.NORMALL)
        {
            mapTile.BImageMap(bImage);
        }

        mapTile.gameObject.SetActive(true);
        mapTile.bDontCreateItem = false;
        mapTile.InitDataFuBen(GetMapTotalDistance() - (2 - index) * 50);
    }
    #endregion

    /// <summary>
    /// 奖励时刻地面
    /// </summary>
    #region AwardMomentMap
    public void CreateAwardMomentMapTile()
    {
        // Starts an award moment: FuBen tiles are destroyed now and again a second later, the sky
        // is placed 50 behind mapTotalDistance, and three award tiles replace slots 1 to 3.
        DestoryFuBen();
        Invoke("DestoryFuBen", 1);
        CameraController.GetInstance().SetAwardMomentFog();
        bCreateAwardMoment = true;
        SetPostItemId(0);
        gameAssetPool.CreateAwardMomentSky("Map/AwardMoment/AwardMoment_Sky", new Vector3(InGameScript.GetInstance().GetAwardMomentPos().x, InGameScript.GetInstance().GetAwardMomentPos().y, GetMapTotalDistance() - 50));

        int i = 0;
        for (i = 0; i < awardMomentMapTileArray.Length; i++)
        {
            if (bCreateAwardMoment)
                awardMomentMapTileArray[i] = CreateNextAwardMoment();
            else
                awardMomentMapTileArray[i] = ReturnNextMapTile();

            SetAwardMomentPosition(awardMomentMapTileArray[i], i);
        }

        // Award lines have four tiles, so after three the flag is still set and Remain makes
        // ReturnNextMapTile deliver the fourth.
        if (bCreateAwardMoment)
        {
            bCreateAwardMomentRemain = true;
        }

        // The second award tile becomes current while the first sits in slot 1.
        SetCurrentMapTile(awardMomentMapTileArray[1]);

        for (i = 1; i < mapTileArray.Length; i++)
        {
            mapTileArray[i].SetItemAcitveFalse();
            replaceByAwardMomentList.Add(mapTileArray[i]);
            mapTileArray[i] = awardMomentMapTileArray[i - 1];
        }

        // Replaced tiles lose their items now and are destroyed starting 0.2 s later, one per
        // frame.
        Invoke("InvokeDestoryMapTileReplaceByAwardMoment", 0.2f);
    }

    private void InvokeDestoryMapTileReplaceByAwardMoment()
    {
        StartCoroutine("DestoryMaptileReplaceByAwardMomentIEnumerator");
    }

    private IEnumerator DestoryMaptileReplaceByAwardMomentIEnumerator()
    {
        // Waits a frame before destroying, then yields after each tile to spread the cost.
        yield return null;
        for(int i=0;i<replaceByAwardMomentList.Count;i++)
        {
            replaceByAwardMomentList[i].SetItemAcitveFalse();
            replaceByAwardMomentList[i].DestroyThisMapTile();
            yield return null;
        }
        replaceByAwardMomentList.Clear();
    }

    // 奖励时刻路段设置
    public void SetCurrentAwardMomentMapTileLineId(int id)
    {
        currenAwardMomentMapTileLineId = id;
    }
    //创建下一个奖励时刻图
    public MapTile CreateNextAwardMoment()
    {
        // Same walk as CreateNextFuBen over awardMomentMapTileLineArry, clearing both award flags
        // when the line ends.
        int mapId = 0;
        float fAwardMomentSpeed = 0f;
        for (int i = 0; i < awardMomentMapTileLineArry.Length; i++)
        {
            if (awardMomentMapTileLineArry[i].id == currenAwardMomentMapTileLineId)
            {
                mapId = awardMomentMapTileLineArry[i].line[iCurrentAwardMomentMapTileLineIndex++];
                fAwardMomentSpeed = awardMomentMapTileLineArry[i].fSpeed;
                if (iCurrentAwardMomentMapTileLineIndex == awardMomentMapTileLineArry[i].line.Length)
                {
                    bCreateAwardMoment = false;
                    bCreateAwardMomentRemain = false;
                    iCurrentAwardMomentMapTileLineIndex = 0;
                    if (awardMomentMapTileLineArry[i].mapTileLineId.Length > 0)
                    {
                        if (awardMomentMapTileLineArry[i].mapTileLineId.Length >= 2)
                        {
                            List<int> mapTempList = new List<int>();
                            for (int j = 0; j < awardMomentMapTileLineArry[i].mapTileLineId.Length; j++)
                            {
                                if (awardMomentMapTileLineArry[i].mapTileLineId[j] != GetCurrentMapTileLineId())
                                    mapTempList.Add(awardMomentMapTileLineArry[i].mapTileLineId[j]);
                            }
                            SetCurrentMapTileLineId(mapTempList[UnityEngine.Random.Range(0, mapTempList.Count)]);
                        }
                        else
                        {
                            SetCurrentMapTileLineId(awardMomentMapTileLineArry[i].mapTileLineId[UnityEngine.Random.Range(0, awardMomentMapTileLineArry[i].mapTileLineId.Length)]);
                        }

                        iCurrentMapTileLineIndex = 0;
                    }
                    else
                    {
                        Debug.Log("without exit");
                    }
                }
                break;
            }
        }
        
        MapTile tempMapTile = gameAssetPool.CreateTileById(mapId);
        tempMapTile.fSpeed = fAwardMomentSpeed;
        return tempMapTile;
    }

    private void SetAwardMomentPosition(MapTile mapTile, int index)
    {
        // Z is mapTotalDistance minus (3 - index) × 50: at total 1000 the three tiles go to 850,
        // 900 and 950, over the range slots 1 to 3 held if tiles are 50 long; mapTotalDistance is
        // not advanced.
        if (mapTile.mapTileType != MapTileType.NORMALL)
        {
            mapTile.transform.position = new Vector3(InGameScript.GetInstance().GetAwardMomentPos().x, InGameScript.GetInstance().GetAwardMomentPos().y, GetMapTotalDistance() - (3 - index) * 50);
        }
        else
        {
            mapTile.BImageMap(bImage);
            mapTile.transform.position = new Vector3(0, 0, GetMapTotalDistance() - (3 - index) * 50);
        }

        mapTile.gameObject.SetActive(true);
        mapTile.bDontCreateItem = false;
        mapTile.InitDataFuBen(GetMapTotalDistance() - (3 - index) * 50);
    }
    #endregion


    /// <summary>
    /// 引导相关
    /// </summary>
    #region Guide
    public bool GetBSceneGuide()
    {
        return bSceneGuide;
    }
    public void SceneGuideEnd() {
        // Stops the player by setting its speed to 0.
        PlayerController.GetInstance().SetSpeed(0);
    }
    public void SceneGuideTrue()
    {
        // bSceneGuide is set before the rebuild so every tile comes from entry 12345's line.
        // iFuBenLength and the FuBen item plan are set before InitParameter and
        // ReStartCreateMapTile run, which leave both alone; then the door switches to its Guide
        // view and the FuBen sky, fog and camera are applied.
        bSceneGuide = true;
        guideItemLineTrans.gameObject.SetActive(true);

        for (int i = 0; i < mapTileLineArry.Length; i++)
        {
            if (mapTileLineArry[i].id == 12345)
            {
                iFuBenLength = mapTileLineArry[i].line.Length - 1;
                InGameScript.GetInstance().SetFuBenItemConfigPlanId(2000);
            }
        }
        InitParameter();
        ReStartCreateMapTile();
        ViewGuideScene(true);
        GameAssetPool.GetInstance().CreateFuBenSky(1,"Map/HuoShan/HuoShan_Sky",new Vector3(0,0,0));
        CameraController.GetInstance().SetFuBenFog(1);
        CameraController.GetInstance().SetCamera_Y_FuBen();
        CameraController.GetInstance().ViewFuBenTrue();
        if (VolumetricCloudsParticleController.GetInstance() != null) VolumetricCloudsParticleController.GetInstance().SetFogPosForGuide();
        CameraController.GetInstance().SceneGuideStartCameraPos();
    }
    public void SceneGuideFalse()
    {
        // Clears the guide state and returns fog and camera to normal; it does not rebuild tiles,
        // so callers pair it with a rebuild as ReStart does.
        bSceneGuide = false;
        guideItemLineTrans.gameObject.SetActive(false);
        CameraController.GetInstance().SetNormalFog();
        CameraController.GetInstance().ViewFuBenFalse();
        CameraController.GetInstance().SetCamera_Y_Normal();
    }

    private void ViewGuideScene(bool bView) {
        // Shows the door's child named Guide and hides Road, or the reverse; both children must
        // exist on the door. bSceneGuideStartMapView is set for either value of bView.
        mapDoor.gameObject.transform.FindChild("Guide").gameObject.SetActive(bView);
        mapDoor.gameObject.transform.FindChild("Road").gameObject.SetActive(!bView);
        bSceneGuideStartMapView = true;
    }

    #endregion
}
}
