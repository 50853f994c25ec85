/*
 * Runs game startup in two phases through the Facade module registry. Start registers the modules
 * that need no server data. InitControllersServer starts a coroutine that waits briefly, runs the
 * new-day check, registers the server-dependent modules and starts tasks. That coroutine sets
 * isMainDataSafe only at the very end. Separate coroutines pair each ExpandDKRecharge entry with
 * the recharge controller model of the same id. They then raise the two recharge flags that the
 * IsSafe methods expose for polling. Awake stores the singleton, so GetInstance returns null
 * before it runs.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DKPro;

public class LoadingController : MonoBehaviour, LoadingControllerRemote, IAndroidServerRechargeData
{
    /// <summary>
    /// YD对应的数据已经载入
    /// </summary>
    private bool isMainDataSafe;
    /// <summary>
    /// 礼包对应的充值数据
    /// </summary>
    private bool isBagRechargeDataSafe;
    /// <summary>
    /// 单品对应的充值数据
    /// </summary>
    private bool isNormalItemRechargeDataSafe;

    public LoadingComplete loadcomplete;//加载完成事件

    public delegate void LoadingComplete();

    public LoadingController()
    {
    }

    private LoadingComplete loadOverDoSth;

    private static LoadingController instance = null;

    public static LoadingController GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        InitControllersLocal();
    }

    /// <summary>
    /// 本地的数据载入，这些东西不依赖于服务器
    /// </summary>
    public void InitControllersLocal()
    {
        Facade.getInstance().AddModule<AlertBoxController>();  //初始化生成消息提示框
        Facade.getInstance().AddModule<MoneyViewController>(); //货币栏
        Facade.getInstance().AddModule<RoleController>();      //玩家角色相关
        Facade.getInstance().AddModule<ClothesController>();   //服装相关
        Facade.getInstance().AddModule<PetController>();       //伙伴相关
        Facade.getInstance().AddModule<UnlockShowViewController>();      //三色球解锁界面
        Facade.getInstance().AddModule<MYYBagViewController>();          //萌娱礼包初始化
        Facade.getInstance().AddModule<MeiRiBagViewController>();        //美瑞礼包初始化
        Facade.getInstance().AddModule<HaoHuaBagViewController>();       //豪华礼包初始化
        Facade.getInstance().AddModule<DaoJuBagViewController>();        //道具礼包初始化
        Facade.getInstance().AddModule<XinShouBagViewController>();      //新手礼包初始化
        Facade.getInstance().AddModule<MainMenuController>();            //主界面相关
        Facade.getInstance().AddModule<PlayerInfoController>();          //玩家扩展信息相关
        Facade.getInstance().AddModule<PersonController>();              //人脉界面相关        
        Facade.getInstance().AddModule<UseItemController>();             //使用道具相关
        Facade.getInstance().AddModule<BagViewController>();             //背包界面相关、开启和关闭等
        Facade.getInstance().AddModule<SkillViewController>();           //攻略界面相关
        Facade.getInstance().AddModule<MileageBoxController>();          //里程奖励箱初始化
        Facade.getInstance().AddModule<GameMainController>();            //游戏界面相关、主要用于抓娃娃和暂停界面
        Facade.getInstance().AddModule<RankViewController>();            //排行榜界面相关
        Facade.getInstance().AddModule<UserInfoViewController>();        //个人信息界面相关
        Facade.getInstance().AddModule<GameSettingViewController>();     //游戏设置界面相关
        Facade.getInstance().AddModule<FriendsViewController>();         //玩友界面相关
        Facade.getInstance().AddModule<LabViewController>();             //实验室界面相关
        Facade.getInstance().AddModule<NewGuideViewController>();        //新手引导界面相关
    }
    /// <summary>
    /// 依赖于服务器的数据载入
    /// </summary>
    public void InitControllersServer()
    {
        this.StartCoroutine(IEnumeratorInitControllersServer());
    }


    private IEnumerator IEnumeratorInitControllersServer()
    {
        // Waits about 0.1 seconds before reading player and server dates in CheckNewDay. After
        // that, the server-dependent modules are registered.
        yield return new WaitForSeconds(0.1f);
        CheckNewDay();
        Facade.getInstance().AddModule<RechargeController>();     //充值相关
        Facade.getInstance().AddModule<RechargeBagController>();  //充值礼包相关
        Facade.getInstance().AddModule<BuyItemController>();      //购买道具相关
        Facade.getInstance().AddModule<ShopController>();         //商店界面相关
        Facade.getInstance().AddModule<ActivityController>();     //活动界面相关
        Facade.getInstance().AddModule<ActivityDetailController>(); //活动详情界面相关
        Facade.getInstance().AddModule<SignInController>();       //签到界面相关
        Facade.getInstance().AddModule<TaskController>();         //任务相关
        Facade.getInstance().AddModule<TaskTipsController>();     //任务进度提示
        Facade.getInstance().AddModule<TaskDailyTipsController>();//任务未领提示
        Facade.getInstance().AddModule<ItemPowerUpViewController>(); //道具升级相关视图、数据等
        Facade.getInstance().AddModule<GameMainController>();     //游戏界面相关、主要用于抓娃娃和暂停界面
        Facade.getInstance().AddModule<PauseAndResumeViewController>(); //暂停界面 
        Facade.getInstance().AddModule<ResumeTimeViewController>();  //恢复倒计时界面
        Facade.getInstance().AddModule<HeroRebornViewController>();  //复活英雄界面
        Facade.getInstance().AddModule<GameTasksViewController>();   //屏幕下方的任务界面
        Facade.getInstance().AddModule<BuyHaoJiaoViewController>();  //购买豪娇界面
        Facade.getInstance().AddModule<FyysuipianViewController>();  //购买繁樱碎片界面

        // Must come after TaskController has been registered above, since GetModule looks it up.
        Facade.getInstance().GetModule<TaskController>().StartTask();  //任务相关

        ViewBaseData.getInstance().InitOpenRandomPop();    //弹出的宠物意愿界面

        yield return new WaitForSeconds(0.1f);

        SetTaskDelegateUtil.getInstance().OnLoadOverDo();//执行LoadOverDo

        // Set last, so IsMainDataSafe becomes true only after OnLoadOverDo has run.
        isMainDataSafe = true;
    }

    //CheckNewDay and ResetMileageBox
    public void CheckNewDay()
    {

        var playerExpInfo = Facade.getInstance().GetModuleModel<PlayerInfoController, PlayerInfoModel>()
                 .GetT<DKPlayerInfo>();

        string iniDate = playerExpInfo.OldDateStr;
        // Convert.ToDateTime throws on an unparsable string. An exception here or in the server
        // date parse ends the check before anything is reset.
        DateTime iniDateTime = Convert.ToDateTime(iniDate);

        string serverDateStr = DKSocialPlayer.PlayerSelf.GetServerDate();
        DateTime serverDateTime = Convert.ToDateTime(serverDateStr);

        // TimeSpan.Days truncates. A server time 36 hours after the stored date gives 1, and 20
        // hours gives 0. A server date earlier than the stored one gives a negative value, and
        // nothing is reset.
        int diffDays = (serverDateTime - iniDateTime).Days;
        // On any later day, it clears today's sign-in flag, resets task 10000000's progress and
        // status, and stores the server date. It also resets the mileage box, re-enables the
        // 4001004 bag flag and advances LingQuFyySuiPian.
        if (diffDays > 0)
        {


            //Set SignIn 2 Initial
            EncryptedPlayerPrefs.SetInt("xyy2_SignIn_Headxyy2_SignIn_IsTodaySignIn", 0);

            //Set Task 2 Initial
            int taskfinalid = 10000000;
            EncryptedPlayerPrefs.SetInt("xyy2_Task_Headxyy2_Task_Progress" + taskfinalid, 0);

            // The status is read before it is reset below. A status of 0 from the previous day, or
            // a gap longer than one day, clears the total-day count.
            int currentStatus = EncryptedPlayerPrefs.GetInt("xyy2_Task_Headxyy2_Task_Statue" + taskfinalid);
            if (diffDays > 1 || currentStatus == 0)
            {
                EncryptedPlayerPrefs.SetInt("xyy2_Task_Headxyy2_Task_TotalDay", 0);
            }

            EncryptedPlayerPrefs.SetInt("xyy2_Task_Headxyy2_Task_Statue" + taskfinalid, 0);

            Facade.getInstance().GetModule<PlayerInfoController>().ChangeOldData(serverDateStr);

            //Time Across Day ,reset the mileage box 
            Facade.getInstance().GetModule<MileageBoxController>().ResetMileageBox();

            //Reset Bag 2 New Day
            EncryptedPlayerPrefs.SetInt("xyy2_Bag_Headxyy2_Bag_IsShow" + 4001004, 1);


            // Moves the stored state from 0 to 1 or from 1 to 2. At 2 or above, it is left
            // unchanged.
            if (UnityEngine.PlayerPrefs.GetInt("LingQuFyySuiPian") == 0)
            {
                UnityEngine.PlayerPrefs.SetInt("LingQuFyySuiPian", 1);
            }
            else if (UnityEngine.PlayerPrefs.GetInt("LingQuFyySuiPian") == 1)
            {
                UnityEngine.PlayerPrefs.SetInt("LingQuFyySuiPian", 2);
            }
        }

        // A gap of two or more days cuts the sign-in count. Counts below 7 drop to 0 and larger
        // ones are set to 7, so 5 becomes 0 and 9 becomes 7.
        if (diffDays > 1)
        {
            int oldsigndays = EncryptedPlayerPrefs.GetInt("xyy2_SignIn_Headxyy2_SignIn_SignInDays");
            int newsigndays = oldsigndays < 7 ? 0 : 7;
            EncryptedPlayerPrefs.SetInt("xyy2_SignIn_Headxyy2_SignIn_SignInDays", newsigndays);
        }
    }

    public void AddModule<T> () where T:BaseController,new()
    {
        Facade.getInstance().AddModule<T>();
    }

    /// <summary>
    /// 协程，复制充值数据的时候做一个缓冲
    /// </summary>
    /// <returns>The copy recharge data.</returns>
    public IEnumerator PrepareCopyRechargeData()
    {
        // The flags are cleared first so that pollers see the data as not ready. The yield then
        // defers the copying to the next frame.
        isBagRechargeDataSafe = false;
        isNormalItemRechargeDataSafe = false;
        yield return 0;

        if (ExpandDKRecharge.bagList.Count > 0)
        {
            // Registers the controller before GetModule is used below. Each server bag entry is
            // passed to Copy together with that controller's model of the same id.
            Facade.getInstance().AddModule<RechargeBagController>();
            for (int i = 0; i < ExpandDKRecharge.bagList.Count; i++)
            {
                DKRecharge bagRechargeFromServer = ExpandDKRecharge.bagList[i];
                ExpandDKRecharge.Copy(
                    Facade.getInstance().GetModule<RechargeBagController>().getModelById(bagRechargeFromServer.id),
                        bagRechargeFromServer);
            }
        }
        if (ExpandDKRecharge.normalList.Count > 0)
        {
            Facade.getInstance().AddModule<RechargeController>();
            for (int i = 0; i < ExpandDKRecharge.normalList.Count; i++)
            {
                DKRecharge normalFromServer = ExpandDKRecharge.normalList[i];
                ExpandDKRecharge.Copy(
                    Facade.getInstance().GetModule<RechargeController>().getModelById(normalFromServer.id),
                        normalFromServer);
            }
        }
        // Both flags become true after the copy, even when one or both lists were empty.
        isBagRechargeDataSafe = true;
        isNormalItemRechargeDataSafe = true;


    }

    /// <summary>
    /// 连充值单品、充值Bag一起
    /// </summary>
    /// <returns></returns>
    public IEnumerator NoCopyData()
    {
        // Marks both recharge data sets ready at once, without copying anything.
        isBagRechargeDataSafe = true;
        isNormalItemRechargeDataSafe = true;
        yield return 0;
    }


    public bool IsRechargeBagDataSafe()
    {
        return isBagRechargeDataSafe;
    }

    public bool IsRechargeNormalDataSafe()
    {
        return isNormalItemRechargeDataSafe;
    }

    public bool IsMainDataSafe()
    {
        return isMainDataSafe;
    }
}
