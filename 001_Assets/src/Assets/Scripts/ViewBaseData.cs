/*
 * Acts as the scene-wide UI hub, reached through the static instance that Awake sets. It builds
 * view prefabs either straight from Resources or through two PrefabPoolable pools, and parents
 * them under one of four layer transforms. It also caches 3D model instances by ModeId and reuses
 * them across parents. It runs the return-to-home popup schedule: a visit counter indexes
 * _yRuleList, and random ids are drawn from popList and pointList until ResetYPop refills them.
 * Game-start work is deferred with Invoke, and DelayShowUI runs a callback after a delay. The
 * IDutyChain members only read or toggle isDutyFinish.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DG.Tweening;
using lanrivio;

/// <summary>
/// 管理exportPrefab中view的类
/// </summary>
public class ViewBaseData : MonoBehaviour, IDutyChain,ViewBaseDataRemote
{
    public Camera camer;
    /// <summary>
    /// Read-only access to the Inspector field camer.
    /// </summary>
    public Camera Game2DCamera
    {
        get
        {
            return camer;
        }
    }

    /// <summary>
    /// Every Awake overwrites this, so getInstance returns the most recently awakened component, or
    /// null before any Awake has run.
    /// </summary>
    protected static ViewBaseData instance = null;

    public static ViewBaseData getInstance()
    {
        return instance;
    }

    #region 职责链 踏板
    /// <summary>
    /// String keys for view names; GetView compares its argument against FriendsView and Bag.
    /// </summary>
    private struct ViewBaseEnum
    {

        public const string ALERT_BOX = "AlertBoxView";
        public const string TASKTIPS = "TaskTipsView";
        public const string TASK_DAILY_TIP = "TaskDailyTipView";
        public const string PERSON = "PersonView";
        public const string SHOP = "ShopView";
        public const string MAINMENU = "MainMenuView";
        public const string RankView = "RankView";

        public const string UserInfoView = "UserInfoView";
        public const string ROLE = "RoleView";

        public const string GameSettingView = "GameSettingView";
        public const string FriendsView = "FriendsView";
        public const string LabView = "LabView";
        public const string SIGNIN = "SignInView";
        public const string MONEY = "MoneyView";
        public const string TASK = "TaskView";
        public const string SKILL = "SkillView";
        public const string Activity = "ActivityView";
        public const string ActivityDetail = "ActivityDetailView";

        //主界面四个按钮交互面板

        public const string Bag = "BagView";
        public const string MeiRiBag = "MeiRiBagView";
        public const string HaoHuaBag = "HaoHuaBagView";
        public const string DaoJuBag = "DaoJuBagView";
        public const string MYYBag = "MYYBagView";
        public const string XinShouBag = "XinShouBagView";

        public const string UnlockShow = "UnlockShowView";

        public const string ItemPowerUp = "ItemPowerUpView";
        public const string ResumeTime = "ResumeTimeView";
        public const string PauseAndResume = "PauseAndResumeView";
        public const string HeroReborn = "HeroRebornView";

        public const string GameFinish = "GameFinishView";
        public const string GameMainMenu = "GameMainMenu";

        public const string MileageBox = "MileageBoxView";
        public const string GameTasks = "GameTasksView";
        public const string Expression = "ExpressionView";

        public const string BuyHaoJiao = "BuyHaoJiaoView";
        public const string NewGuideView = "NewGuideView";

        public const string RankOrHistoryScoreUp = "RankOrHisScoreUpView";
        public const string FYYlingquView = "FYYsuipianLingQu";
    }

    public FriendsView friendView
    {
        get
        {
            // isFirstLoad compares through Unity's overloaded null check, so a view that has been
            // destroyed also counts as missing and is created again.
            if (isFirstLoad(_friendViewView))
            {
                _friendViewView = CreateViewInstance<FriendsView>(friendViewPrefab, UI_Parent.negative_500);
            }
            return _friendViewView;
        }
    }
    public BagView bagView
    {
        get
        {
            if (isFirstLoad(_bagView))
            {
                _bagView = CreateViewInstance<BagView>(bagViewPrefab, UI_Parent.negative_500);
            }
            return _bagView;
        }
    }
    /// <summary>
    /// 控制器第一次打开界面时取界面：好友、背包用上面的，其它从 Prefabs/界面名 生成
    /// </summary>
    public BaseView GetView(string viewName)
    {
        if (viewName == ViewBaseEnum.FriendsView) return friendView;
        if (viewName == ViewBaseEnum.Bag) return bagView;
        // Any other name is first loaded from Resources only to check that the prefab exists,
        // returning null if it does not. It is then created through the main pool with the same
        // path under the -500 layer.
        if (Resources.Load<GameObject>("Prefabs/" + viewName) == null) return null;
        return CreateViewInstance<BaseView>("Prefabs/" + viewName, UI_Parent.negative_500);
    }
    #endregion

    /// <summary>
    /// 当场景被删除时，才会显示和隐藏
    /// </summary>
    private bool isDutyFinish = false;

    public bool isShowItemUp = false;//是否显示拾取物品UI
    public bool isUseItemDown = false;//使用物品UI显示..

    /// <summary>
    /// Resources path that the friendView getter hands to CreateViewInstance; it can be edited in
    /// the Inspector.
    /// </summary>
    public string friendViewPrefab = "Prefabs/FriendsView";
    private FriendsView _friendViewView = null;

    public string bagViewPrefab = "Prefabs/BagView";
    private BagView _bagView = null;

    [Space(30)]
    public Transform defaultParent;
    /// <summary>
    /// Every model created by CreateModelByAsset. GetHeroMode reuses entries while they are
    /// inactive, and each entry sits either under a display parent or under defaultParent.
    /// </summary>
    private List<Mode3DInfo> heroModeList = new List<Mode3DInfo>();

    //ui父物体
    [Space(30)]
    public GameObject ui_Main_Parent;
    public GameObject ui_Game_Parent;

    // 0 prefabPool-500 1 prefabPool0 2unityTest-700 3 prefabPool 500
    public Transform ui_Parent_f500;
    public Transform ui_Parent_f700;
    public Transform ui_Parent_0;
    public Transform ui_Parent_500;

    /// <summary>
    /// Both pools are built in Awake from ui_Main_Parent and ui_Game_Parent; CreateViewInstance
    /// picks one by its isMainMenu flag.
    /// </summary>
    private PrefabPoolableRemote prefabPoolableRemote_Mian;
    private PrefabPoolableRemote prefabPoolableRemote_Game;

    /// <summary>
    /// Counts CheckPopRule calls since the last ResetYPop and is used as the index into _yRuleList.
    /// </summary>
    int backHomeTimes = 0;
    /// <summary>
    /// The default schedule has 12 entries; a 0 entry falls to the default case in CheckPopRule.
    /// </summary>
    List<int> _yRuleList = new List<int>
    {
        //1=弹窗 2=激励视频 3=原生广告 4=插屏广告
        2,2,0,2,2,0,2,2,0,2,2,0
    };
    /// <summary>
    /// 限时弹窗
    /// </summary>
    public bool isShowBag_Myy = true;
    public bool isShowBag_XinShou = true;
    public bool isShowBag_MeiRi = true;
    /// <summary>
    /// Candidate ids that OpenRandomPop draws from without repeats until ResetYPop refills the
    /// list.
    /// </summary>
    List<int> popList = new List<int> { 1,2,3,4,5};

    /// <summary>
    /// 限时小红点
    /// </summary>
    List<int> pointList = new List<int> { 1, 2, 3 };

    /// <summary>
    /// 体验英雄
    /// </summary>
    public bool nowIsTryPlayHero = false;
    /// <summary>
    /// 体验衣服
    /// </summary>
    public int nowTryPlayHeroClothesId = 0;
    public int nowTryPlayHeroId = 0;
    /// <summary>
    /// 体验瞎鸡舵时候弹出主界面的UI类型 0 =什么也不显示，1=英雄界面，2 = 宠物界面
    /// </summary>
    public int nowIsTryPlayShowPop = 1;
    /// <summary>
    /// 体验宠物
    /// </summary>
    public bool nowIsTryPlayPet = false;
    public int nowTryPlayPetId = 0;

    /// <summary>
    /// State for DelayShowUI. A second call overwrites these fields, but each running coroutine has
    /// already copied the values it started with.
    /// </summary>
    float delayTime = 0;
    public delegate void DelayCallBack(params object[] arges);
    DelayCallBack delayCallBack;
    object[] _arges;

    /// <summary>
    /// InitPrefabInterface has to run before any view is created, because CreateViewInstance draws
    /// from the pools it builds.
    /// </summary>
    protected virtual void Awake()
    {
        instance = this;

        InitPrefabInterface();
    }


    // Use this for initialization
    protected virtual void Start()
    {
    }

  
    public void CanShowUI()
    {
  

    }

    void OpenSignInCallBack()
    {
        Debug.Log("签到界面");
    }

    public void PreLoadUI()
    {
        // The coroutine is stopped by name before it is restarted, so only one preload runs at a
        // time.
        StopCoroutine("PreLoadUIIenumerator");
        StartCoroutine("PreLoadUIIenumerator");
    }

    IEnumerator PreLoadUIIenumerator()
    {
        yield return new WaitForSeconds(0.05f);

        BaseView view = null;
        // Reading bagView creates and caches the bag view; the local variable exists only to
        // trigger the getter, so a later open finds the view already built.
        view = bagView;

        yield return new WaitForSeconds(0.05f);

        CupUI.FreeCupPRemote();

        view = null;
    }


    public void ReloadMainUI()
    {
        // Dispatches ShowMainMenu, then clears both item UI flags.
        GlobalEvent.Dispatch(GlobalEventName.ShowMainMenu);
        isShowItemUp = false;
        isUseItemDown = false; 

    }

    #region IDutyChain Interface
    public void DutyWhenHeroRebornViewClose()
    {

    }

    public bool HasDutyFinish()
    {
        return isDutyFinish;
    }

    /// <summary>
    /// Waits one frame, then marks the duty done. HasDutyFinish and EnterNextChain both report this
    /// flag until ResetDutyFinish clears it.
    /// </summary>
    public IEnumerator AddressMyDuty()
    {
        yield return null;
        isDutyFinish = true;
    }

    public bool EnterNextChain()
    {
        return isDutyFinish;
    }

    public void ResetDutyFinish()
    {
        isDutyFinish = false;
    }
    #endregion


    /// <summary>
    /// The first pass deactivates every cached model already under parent, moving it back to
    /// defaultParent when is3DScene is set, so at most one cached model under parent stays active.
    /// The second pass reuses any inactive model with the same id, including one just deactivated.
    /// Only when none exists does CreateMode build a new one.
    /// </summary>
    public GameObject GetHeroMode(int modeId, Transform parent, bool is3DScene = false)
    {
        //先处理当前层级的，放回(可能有其他层级的，放在其他层级里面)
        for (int i = 0; i < heroModeList.Count; i++)
        {
            if (heroModeList[i] != null && heroModeList[i].transform.parent == parent)
            {
                heroModeList[i].gameObject.SetActive(false);
                if (is3DScene)
                {
                    heroModeList[i].gameObject.transform.parent = defaultParent;
                }
            }
        }

        for (int i = 0; i < heroModeList.Count; i++)
        {
            if (heroModeList[i] != null && heroModeList[i].ModeId == modeId && heroModeList[i].gameObject.activeSelf == false)
            {
                heroModeList[i].transform.parent = parent;

                heroModeList[i].transform.localPosition = Vector3.zero;
                heroModeList[i].transform.localScale = Vector3.one;
                heroModeList[i].transform.localRotation = Quaternion.identity;

                // A reused model may come from a parent on a different layer, so its mesh layer is
                // switched to match the new parent.
                heroModeList[i].GetComponent<Mode3DInfo>().ChangeMeshLayer(parent.gameObject.layer);

                return heroModeList[i].gameObject;
            }
        }

        return CreateMode(modeId, parent);
    }

    GameObject CreateMode(int modeId, Transform parent)
    {
        string asset;
        // The type comes from integer division by 1000000: modeId 2003005 gives 2. Any type other
        // than Clothes or Pet returns null and nothing is cached.
        MyParameter.IdType type = (MyParameter.IdType)(modeId / 1000000);
        if (MyParameter.IdType.Clothes == type){
            DKPro.DKClothes clothes = Facade.getInstance().GetModule<ClothesController>().getModelById(modeId);
            asset = clothes.assetPath;
        } else if (MyParameter.IdType.Pet == type){
            DKPro.DKPet pet = Facade.getInstance().GetModule<PetController>().getModelById(modeId);
            asset = pet.assetPath;
        } else {
            return null;
        }

        return CreateModelByAsset(modeId,asset, parent);
    }
    /// <summary>
    /// Instantiates the prefab at the Resources path, resets its local transform under parent,
    /// writes the id into its Mode3DInfo and adds it to heroModeList for later reuse.
    /// </summary>
    GameObject CreateModelByAsset(int id,string asset, Transform parent)
    {

        GameObject prefab = Resources.Load(asset, typeof(GameObject)) as GameObject;

        Transform model = (Transform)Instantiate(prefab.transform);

        model.parent = parent;
        model.localPosition = Vector3.zero;
        model.localRotation = Quaternion.identity;
        model.localScale = Vector3.one;
        Mode3DInfo info = model.GetComponent<Mode3DInfo>();
        info.ModeId = id;
        heroModeList.Add(info);

        return model.gameObject;
    }

    public void OnLoadingScene()
    {

        // Only the references are dropped; no model is destroyed, so later GetHeroMode calls
        // create fresh ones.
        if (heroModeList != null)
        {
            //优化时添加了非空判断：在从主界面进入游戏切换场景时会卡主。因为这是heroModeList里面存了3DMode的gameobject，进入场景时，会调用OnLoadingScene，所以加了非空判断。
            if (heroModeList.Count>0)
            {
                for (int i = 0; i < heroModeList.Count; i++)
                {
                    heroModeList[i] = null;
                }
                heroModeList.Clear();
            }
        }
    }

    public void OnStartGame()
    {
        // Restarted by name so that only one destroy pass runs at a time.
        StopCoroutine("DestoryHeroList");
        StartCoroutine("DestoryHeroList");
    }

    /// <summary>
    /// 进入游戏场景之前，销毁UI层的Mode。
    /// </summary>
    /// <returns></returns>
    IEnumerator DestoryHeroList()
    {
        if (heroModeList != null)
        {
            if (heroModeList.Count>0)
            {
                for (int i = 0; i < heroModeList.Count; i++)
                {
                    // Destroys only models parked under defaultParent, one per frame. Destroyed
                    // entries stay in the list, and Unity's null check then reports them as null,
                    // so the other loops skip them.
                    if (heroModeList[i]!=null && heroModeList[i].transform.parent== defaultParent)
                    {
                        Destroy(heroModeList[i].gameObject);
                        yield return null;
                    }
                }
            }
        }
        StopCoroutine("DestoryHeroList");
    }

    void InitPrefabInterface()
    {
        prefabPoolableRemote_Mian = new PrefabPoolable(ui_Main_Parent);
        prefabPoolableRemote_Game = new PrefabPoolable(ui_Game_Parent);
    }

    bool isFirstLoad(BaseView view)
    {
        return view == null ? true : false;
    }

    enum UI_Parent
    {
        negative_500,
        negative_700,
        Zero,
        positive_500
    }

    /// <summary>
    /// When isNotDele is false, the prefab is instantiated straight from Resources outside the
    /// pools; otherwise isMainMenu chooses the main or the game pool. The object is then parented
    /// to the layer for parentType and reset to scale 1, zero sizeDelta and zero anchored position.
    /// The T component is returned after AddMyController.
    /// </summary>
    T CreateViewInstance<T>(string viewPrefabpath, UI_Parent parentType,bool isMainMenu = true,bool isNotDele = true) where T : BaseView
    {
		T view = (T)((object)null);

        GameObject prefabObj;
        if (isNotDele == false) {
            //生成不去池子的
            GameObject prefab = Resources.Load<GameObject>(viewPrefabpath);
            prefabObj = GameObject.Instantiate<GameObject>(prefab);
        } else {
            if (isMainMenu){
                prefabObj = prefabPoolableRemote_Mian.CreatePrefab(viewPrefabpath);
            }else{
                prefabObj = prefabPoolableRemote_Game.CreatePrefab(viewPrefabpath);
            }
        }
        RectTransform prefabRt = prefabObj.GetComponent<RectTransform>();

        switch (parentType)
        {
            case UI_Parent.negative_500:
                prefabRt.SetParent(ui_Parent_f500);
                break;
            case UI_Parent.Zero:
                prefabRt.SetParent(ui_Parent_0);
                break;
            case UI_Parent.positive_500:
                prefabRt.SetParent(ui_Parent_500);
                break;
            case UI_Parent.negative_700:
                prefabRt.SetParent(ui_Parent_f700);
                break;
            default:
                break;
        }
        prefabRt.localScale = Vector3.one;
        prefabRt.sizeDelta = Vector2.zero;
        prefabRt.anchoredPosition3D = Vector3.zero;
       
        view = prefabObj.GetComponent<T>();

        //只是添加，而不是执行Awake Start
        view.AddMyController();

        return view;
    }

    public void DestroyAllMianUI()
    {
        // Walks backward so that RemoveAt does not shift entries that have not been visited yet.
        // SetActive(false) hides each model immediately, since Destroy only takes effect at the
        // end of the frame.
        for (int i = heroModeList.Count - 1; i >= 0; i--)
        {
            if (heroModeList[i] != null && heroModeList[i].transform.parent == defaultParent)
            {
                heroModeList[i].gameObject.SetActive(false);
                Destroy(heroModeList[i].gameObject);
                heroModeList.RemoveAt(i);
            }
        }
    }

    public void DestroyAllGameUI()
    {
    }

    public void DoStartGame()
    {
        // CancelInvoke before each Invoke keeps repeated starts from stacking: music follows after
        // 0.7 s and cache clearing after 1.0 s.
        CancelInvoke("ChangeBgMusic");
        Invoke("ChangeBgMusic", 0.7f);

        CancelInvoke("ClearChacheData");
        Invoke("ClearChacheData", 1.0f);
    }

    private void ChangeBgMusic()
    {
        AudioController.Instance.PlayMusic(13000004);
        //天空保安进入游戏按钮音效
        AudioController.Instance.PlayEffect(13000085);

    }

    /// <summary>
    /// 开始游戏的时候把上个场景没销毁的缓存目标销毁
    /// 大厅的和游戏主界面的。
    /// </summary>
    void ClearChacheData()
    {
        // Both calls go through getInstance, so they act on the current singleton, which need not
        // be this component.
        getInstance().OnStartGame();
        getInstance().DestroyAllMianUI();
    }

    #region 判断是否需要弹窗的方法集合

    /// <summary>
    /// 通过配表，自行配置 弹出 （1 弹窗 2激励视频 3原生广告 4插屏广告）的规则
    /// </summary>
    /// <param name="_list"></param>
    public void ChangeRuleList(List<int> _list)
    {
        _yRuleList = _list;
    }

    public void CheckPopRule()
    { 
        // Each call uses one slot of the schedule. Once backHomeTimes passes the last index (12
        // with the default list), that call only resets. The increment below then leaves the
        // counter at 1, so the next call reads index 1 rather than 0.
        if(backHomeTimes > _yRuleList.Count - 1)
        {
            Debug.Log("reset popList");
            ResetYPop();
        }
        else
        {
            // A 1 opens a random red point and the role view, and a 2 does nothing. A 4 requests
            // an ad, which chapingRequestHandler plays only on success. A 3, a 0 or any other
            // value falls to the default case, which shows the role view.
            switch (_yRuleList[backHomeTimes])
            {
                case 1:
                    OpenRandomPoint();
                    TryPlayOverPopRoleView();
                    break;
                case 2:
                    break;
                case 4:
                    ManageAdRemoteSet.ChoosenOne.RequestAd(chapingRequestHandler);
                    break;
                default:
                    TryPlayOverPopRoleView();
                    break;
            }
        }

        backHomeTimes++;
    }


    void chapingRequestHandler(bool isSuccess)
    {
        if (isSuccess)
        {
            ManageAdRemoteSet.ChoosenOne.PlayAd(null);
        }
    }

    public void ResetYPop()
    {
        // Restores the counter and both random lists to the contents the fields are declared with.
        backHomeTimes = 0;

        popList.Clear();
        popList.Add(1);
        popList.Add(2);
        popList.Add(3);
        popList.Add(4);
        popList.Add(5);

        pointList.Clear();
        pointList.Add(1);
        pointList.Add(2);
        pointList.Add(3);
    }

    public void InitOpenRandomPop()
    {
        DKPro.DKRecharge rch = Facade.getInstance().GetModule<RechargeBagController>().getModelById(4001001);
        // Reads the isShow flag of three recharge records; any value other than 1 disables the
        // matching bag.
        isShowBag_Myy = rch.isShow == 1 ? true : false;
        rch = Facade.getInstance().GetModule<RechargeBagController>().getModelById(4001003);
        isShowBag_XinShou = rch.isShow == 1 ? true : false;
        rch = Facade.getInstance().GetModule<RechargeBagController>().getModelById(4001004);
        isShowBag_MeiRi = rch.isShow == 1 ? true : false;
    }

    public void OpenRandomPop()
    {
        if (popList != null && popList.Count > 0) {
            // Range with int arguments excludes its upper bound, so num is always a valid index:
            // with 5 ids left it runs from 0 to 4.
            int num = UnityEngine.Random.Range(0, popList.Count);
            int id = popList[num];
            popList.RemoveAt(num);

            // Ids 1 to 3 fall back to the role view only when their bag is disabled. Enabled bags,
            // and ids 4 and 5, do nothing beyond being removed from the list.
            switch (id)
            {
                case 1:
                    if (!isShowBag_XinShou)
                    {
                        TryPlayOverPopRoleView();
                        return;
                    }
                    break;
                case 2:
                    if (!isShowBag_MeiRi)
                    {
                        TryPlayOverPopRoleView();
                        return;
                    }
                    break;
                case 3:
                    if (!isShowBag_Myy)
                    {
                        TryPlayOverPopRoleView();
                        return;
                    }
                    break;
                case 4:
                    //三消里弹窗作废
                    break;
                case 5:
                    //三消里弹窗作废
                    break;
            }
        }
    }
    void ShowXinShouCallBack()
    {
        GlobalEvent.Dispatch(GlobalEventName.ShowXinShouBag);
    }
    void ShowMeiRiCallBack()
    {
        GlobalEvent.Dispatch(GlobalEventName.ShowMeiRiBag);
    }

    void ShowMYYCallBack()
    {
        GlobalEvent.Dispatch(GlobalEventName.ShowMYYBag);
    }
    void ShowDaoJuCallBack()
    {
        GlobalEvent.Dispatch(GlobalEventName.ShowDaoJuBag);
    }
    void ShowHaoHuaCallBack()
    {
        GlobalEvent.Dispatch(GlobalEventName.ShowHaoHuaBag);
    }

    /// <summary>
    /// 每日签到、礼包 和 好友 红点
    /// </summary>
    public void OpenRandomPoint()
    {
        // Draws an id without repeats, like OpenRandomPop. The id is removed even when there is no
        // MainMenuView instance to show it on.
        if (pointList != null && pointList.Count > 0) {
            int num = UnityEngine.Random.Range(0, pointList.Count);
            int id = pointList[num];
            pointList.RemoveAt(num);
            if (MainMenuView.GetInstance() != null)
                MainMenuView.GetInstance().ShowRedPoint(id);
        }
    }

    /// <summary>
    /// Any id other than the three mapped recharge records counts as shown.
    /// </summary>
    public bool isShowPop(int id)
    {
        switch (id)
        {
            case 4001001:
                return isShowBag_Myy;
            case 4001003:
                return isShowBag_XinShou;
            case 4001004:
                return isShowBag_MeiRi;
            default:
                return true;

        }
    }

    #endregion

    /// <summary>
    /// 重置体验的数据
    /// </summary>
    public void ResetTryPlayData()
    {
        nowTryPlayHeroClothesId = 0;
        nowTryPlayHeroId = 0;
        nowIsTryPlayShowPop = 1;
        nowTryPlayPetId = 0;
    }

    public void TryPlayOverPopRoleView()
    {
        // ShowRoleCallBack dispatches the current popup type and then sets it to 0. The role view
        // therefore opens at most once until ResetTryPlayData sets the type back to 1.
        if (nowIsTryPlayShowPop != 0)
            ShowRoleCallBack();
    }
    void ShowRoleCallBack()
    {
        GlobalEvent.Dispatch(GlobalEventName.ShowRoleView, nowIsTryPlayShowPop);
        nowIsTryPlayShowPop = 0;
        GlobalEvent.Dispatch(GlobalEventName.ShowMoneyView);
    }

    /// <summary>
    /// 延迟显示ui的方法
    /// </summary>
    /// <param name="time"></param>
    /// <param name="fuc">回掉方法</param>
    public void DelayShowUI(float time, DelayCallBack fuc,params object[] arges)
    {
        delayTime = time;
        delayCallBack = fuc;
        _arges = arges;
        // Each call starts another coroutine rather than replacing one that is already waiting.
        StartCoroutine("DoDelayShowUI");
    }

    IEnumerator DoDelayShowUI()
    {
        // The callback and arguments are copied before the yield because a later DelayShowUI call
        // overwrites the shared fields. delayTime is also read before the first yield, and a null
        // callback simply waits and ends.
        DelayCallBack callBack = delayCallBack;
        object[] callArges = _arges;
        yield return new WaitForSeconds(delayTime);
        if (callBack != null) {
            callBack(callArges);
            delayCallBack = null;
            delayTime = 0;
        }
    }
}
