/// <summary>
/// Central table of integer ids declared as const fields, so their values are fixed at compile time
/// and can serve as switch case labels. Ids in a group share a leading range, and clothes ids match
/// heroes by their middle digits: HERO_NYY_ID is 1000006 and Clothes_Nyy is 2000601. Some values
/// repeat under different names. BAG_YYMJ_CITIE_XIAO_ID and BasicItem_CiTie are both 12000001, and
/// each of the other three YYMJ bag ids equals one BasicItem id. A value alone cannot tell such
/// names apart, and two names with the same value cannot both be case labels in one switch.
/// </summary>
public static class StaticResourceInfo
{
    public const int DuanDaiUnlockRoleId       = 1111;

    public const int HERO_XYY_ID                                    = 1000001;
    public const int HERO_CZ_ID                                     = 1000002;
    public const int HERO_FYY_ID                                    = 1000003;
    public const int HERO_LYY_ID                                    = 1000004;
    public const int HERO_MYY_ID                                    = 1000005;
    public const int HERO_NYY_ID                                    = 1000006;
    public const int HERO_XHH_ID                                    = 1000007;
    public const int HERO_XXX_ID                                    = 1000008;

    public const int PET_XIXI_ID                                    = 7000001;
    public const int PET_MEIMEI_ID                               = 7000002;
    public const int PET_DANDAN_ID                               = 7000003;
    public const int PET_DADA_ID                                       = 7000004;
    public const int PET_NUANNUAN_ID                             = 7000005;

    public const int Clothes_Xyy                                       = 2000101;
    public const int Clothes_Xyy_cj                                  = 2000102;
    public const int Clothes_Xyy_tz                                  = 2000103;
    public const int Clothes_Cz                                       = 2000201;
    public const int Clothes_Fyy                                       = 2000301;
    public const int Clothes_Fyy_cj                                  = 2000302;
    public const int Clothes_Fyy_tz                                  = 2000303;
    public const int Clothes_Lyy                                       = 2000401;
    public const int Clothes_Lyy_cj                                  = 2000402;
    public const int Clothes_Lyy_tz                                  = 2000403;
    public const int Clothes_Myy                                      = 2000501;
    public const int Clothes_Myy_cj                                 = 2000502;
    public const int Clothes_Myy_tz                                 = 2000503;
    public const int Clothes_Nyy                                      = 2000601;
    public const int Clothes_Xhh                                       = 2000701;
    public const int Clothes_Xhh_cj                                  = 2000702;
    public const int Clothes_Xxx                                       = 2000801;
    public const int Clothes_Xxx_cj                                  = 2000802;

    public const int BAG_MYY_ID                                       = 4001001;
    public const int BAG_DAOJU_ID                                   = 4001002;
    public const int BAG_XINSHOU_ID                               = 4001003;
    public const int BAG_MEIRI_ID                                      = 4001004;
    public const int BAG_CHONGZHI_ID                             = 4001005;
    public const int BAG_LANYY_ID                                      = 4001006;
    public const int BAG_XIAOHH_ID                                   = 4001007;

    public const int BAG_MYY_XIAO_ID                                       = 4001008;
    public const int BAG_LANYY_XIAO_ID                                      = 4001009;
    public const int BAG_XIAOHH_XIAO_ID                                   = 4001010;
    public const int BAG_CHONGZHI_XIAO_ID                             = 4001011;


    public const int BAG_YYMJ_WUDI_XIAO_ID                                   = 12000004;
    public const int BAG_YYMJ_HUDUN_XIAO_ID                                      = 12000002;
    public const int BAG_YYMJ_CITIE_XIAO_ID                                   = 12000001;
    public const int BAG_YYMJ_MEISHI_XIAO_ID                             = 12000003;


    public const int BAG_MEISHIJIANGLI_ID                         = 4001016;
    public const int BAG_SHUANGBEIJIANGLI_ID                            = 4001017;
    public const int BAG_QINLAOJIANGLI_ID                         = 4001018;
    public const int BAG_LINGDANGJIANGLI_ID                     = 4001019;
    public const int BAG_DENGLUYOULI_ID                                 = 4001020;


    public const int CLOTHES_SKILL_HP_ID                             = 14000000;
    public const int CLOTHES_SKILL_ErDuanTiao_ID            = 14000001;
    public const int CLOTHES_SKILL_FuHuo_ID                       = 14000002;
    public const int CLOTHES_SKILL_JieLi_ID                        = 14000003;
    public const int CLOTHES_SKILL_JieLi50_ID                    = 14000004;
    public const int CLOTHES_SKILL_JieLi10_ID                   = 14000005;
    public const int CLOTHES_SKILL_FuHuo50_ID                 = 14000006;

    public const int PET_SKILL_PAODAN_ID                     = 14000010;
    public const int PET_SKILL_JIANDANPAODAN_ID       = 14000011;
    public const int PET_SKILL_LONGJUANFENG_ID        = 14000012;
    public const int PET_SKILL_DADAQUANTOU_ID           = 14000013;
    public const int PET_SKILL_DAODAN_ID                       = 14000014;
    public const int PET_SKILL_HUDUN_ID                         = 14000015;
    public const int PET_SKILL_CITIE_ID                            = 14000016;
    public const int PET_SKILL_ZHADAN_ID                       = 14000017;

    public const int PrizeId_none_iphone6splus                = 1260001;
    public const int PrizeId_none_huafei100                       = 1260002;
    public const int PrizeId_none_huafei50                        = 1260003;
    public const int PrizeId_none_huafei30                         = 1260004;

    public const int PrizeId_Ali_huafei200                         = 1270001;
    public const int PrizeId_Ali_huafei100                        = 1270002;
    public const int PrizeId_Ali_huafei50                         = 1270003;
    public const int PrizeId_Ali_huafei30                         = 1270004;

    public const int Item_Star_ID                                           = 3000001;
    public const int Item_Diamand_ID                                     = 3000002;
    public const int Item_BaoZi_ID                                           = 3000003;
    public const int Item_NiuNai_ID                                          = 3000004;
    public const int Item_DoubleScore_ID                             = 3000005;
    public const int Item_DoubleStar_ID                                 = 3000006;
    public const int Item_Bell_ID                                           = 3000007;

    public const int BasicItem_CiTie                                   = 12000001;
    public const int BasicItem_HuDun                                   = 12000002;
    public const int BasicItem_WuDi                                   = 12000004;
    public const int BasicItem_ShanDian                            = 12000003;

    public const int IsBuyBasicRoleLockRole                        = 5323001;
    public const int IsFragmentLockRole                               = 5300001;
    public const int IsSignInLockRole                                  = 5300002;

    public const int Fragment_FYY_ID                                = 3000101;
    public const int Fragment_XXX_ID                                = 3000102;
    public const int Fragment_CZ_ID                                  = 3000103;
    public const int Fragment_XYYTZ_ID                            = 3000104;
    public const int Fragment_FYYTZ_ID                             = 3000105;
    public const int Fragment_FYYCJ_ID                             = 3000106;
    public const int Fragment_MEIMEI_ID                              = 3000201;
    public const int Fragment_DANDAN_ID                             = 3000202;
    public const int Fragment_DADA_ID                                   = 3000203;
    public const int Fragment_NUANNUAN_ID                       = 3000204;

    public const int Recharge_XingXingZhong                     = 4002001;
    public const int Recharge_XingXingDa                          = 4002002;
    public const int Recharge_BaoShiZhong                         = 4002003;
    public const int Recharge_BaoShiDa                              = 4002004;

    public const int buyDaoJu_Bell_ID                                   = 5000001;
    public const int buyDaoJu_BaoZi_ID                                 = 5000002;
    public const int buyDaoJu_NiuNai_ID                                = 5000003;
    public const int buyDaoJu_DoubleScore_ID                     = 5000004;
    public const int buyDaoJu_DoubleStar_ID                         = 5000005;

    public const int TASK_onceScore_ID                               = 9000201;
    public const int TASK_totalScore_ID                                = 9000202;
    public const int TASK_onceGetItem_ID                           = 9000301;
    public const int TASK_totalGetItem_ID                              = 9000302;
    public const int TASK_onceMagnet_ID                               = 9000303;
    public const int TASK_totalMagnet_ID                                = 9000304;
    public const int TASK_onceShield_ID                                = 9000305;
    public const int TASK_totalShield_ID                                 = 9000306;
    public const int TASK_onceLightning_ID                          = 9000307;
    public const int TASK_totalLightning_ID                             = 9000308;
    public const int TASK_onceDad_ID                                    = 9000309;
    public const int TASK_totalDad_ID                                   = 9000310;
    public const int TASK_onceJump_ID                                 = 9000401;
    public const int TASK_totalJump_ID                                  = 9000402;
    public const int TASK_onceRoll_ID                                 = 9000501;
    public const int TASK_totalRoll_ID                                  = 9000502;
    public const int TASK_totalDailyTask_ID                       = 9000601;
    public const int TASK_oncePet_ID                                   = 9000901;
    public const int TASK_totalPet_ID                                    = 9000902;
    public const int TASK_onceYangSign_ID                    = 9001201;
    public const int TASK_totalYangSign_ID                     = 9001202;
    public const int TASK_onceCopyIn_ID                         = 9001501;
    public const int TASK_totalCopyIn_ID                          = 9001502;
    public const int TASK_onceCopySuccse_ID               = 9001601;
    public const int TASK_totalCopySuccse_ID                  = 9001602;
    public const int TASK_onceSpace_ID                           = 9001701;
    public const int TASK_totalSpace_ID                            = 9001702;
    public const int TASK_onceStart_ID                              = 9001801;
    public const int TASK_totalStart_ID                              = 9001802;

    public const int ThrowItem_CiTie_ID                          = 36001;
    public const int ThrowItem_ZhaDan_ID                     = 36002;
    public const int ThrowItem_HuDun_ID                        = 36003;
    public const int ThrowItem_RandomItem_ID              = 36004;
    public const int ThrowItem_WuDi_ID                           = 36005;
    public const int ThrowItem_TwoItem_ID                    = 36006;
    public const int ThrowItem_ShanDian_ID                  = 36007;

    public const int SceneItem_WuDi_ID                        = 1200106;
    public const int SceneItem_CiTie_ID                          = 1200102;
    public const int SceneItem_ShanDian_ID                  = 1200103;
    public const int SceneItem_HuDun_ID                        = 1200101;
    public const int SceneItem_ZhaDan_ID                     = 1200104;
}
