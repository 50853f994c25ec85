/*
 * Drives a role screen with a hero tab and a pet tab that share one set of text fields, two price
 * labels and one unlock button. Three scroll lists are kept by slot: 0 for heroes, 1 for the
 * clothes of the current hero and 2 for pets. Selecting a hero rebuilds the clothes list, fills
 * the texts and swaps the 3D model with a short out-and-in tween; selecting clothes or a pet fills
 * the same fields. Each refresh stores an unlockType code that UnlockButtonHandler reads later to
 * decide what a click does.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DKPro;

public class RoleView2 : BaseScrollView
{

    [Space(30)]
    //Layout转动控制器
    public LoopScrollViewController heroIconScrollViewController;
    public LoopScrollViewController petIconScrollViewController;

    //角色或宠物的挂点
    public Transform heroModeParent;
    public Transform petModeParent;

    public Text clotehsNameText;
    public Text heroDescText;
    public Text skillDescText;
    public Text clothesEffectText;
    //五角星类
    public MyHpCountView stars;
    //解锁金额文本类
    public Text unlockPriceText;
    //解锁按钮文本类
    public Text buttonText;
    //解锁的钱数2
    public Text unlockPrice2Text;
    //解锁
    public Button unlockButton;
    //英雄和宠物的选择
    public Button toHeroButton;
    public Button toPetButton;

    public Color selectColor;
    public Color unSelectColor;
    //当前选中的服装
    DKClothes nowClothes;
    //这个界面展示的hero的数据
    DKHero hero;
    DKPet nowPet;
    GameObject nowHeroGameObject;

    //命令，处理不同的钱数或者物品
    int unlockType;

    int nowUiType=1;
    
    //初始化
    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        List<DKHero> heroList = Facade.getInstance().GetModuleModel<RoleController, RoleModel>().GetList<DKHero>();
        // Slot 1, the clothes, is filled for each hero by ChangeClohtesIconList.
        SetViewList(0, heroList);

        List<DKPet> petList = Facade.getInstance().GetModuleModel<PetController, PetModel>().GetList<DKPet>();
        SetViewList(2, petList);
    }
    public override void InitWindowOnStart()
    {

        base.InitWindowOnStart();

        EventTriggerListener.Get(unlockButton.gameObject).onClick += UnlockButtonHandler;
        EventTriggerListener.Get(toHeroButton.gameObject).onClick += ToHeroHandler;
        EventTriggerListener.Get(toPetButton.gameObject).onClick += ToPetHandler;

        //宠物的初始化
        UpdateList<DKPet>(2);
        // Each list is filled before its controller's Init, because Init collects only the
        // LoopScrollViewItem children present at that moment and lays them out with a zero shift;
        // the pet items are hidden afterwards so only the hero tab shows at start.
        petIconScrollViewController.Init();
        HideAll(2);
        petModeParent.gameObject.SetActive(false);

        UpdateList<DKHero>(0);
        heroIconScrollViewController.Init();

        nowUiType = 1;

        toHeroButton.image.color = selectColor;
        toPetButton.image.color = unSelectColor;

    }



    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        UIPopManager.ShowWindow(WindowID.WindowID_MoneyView);

    }

    public void OnClose()
    {
        GlobalEvent.Dispatch(GlobalEventName.CloseMoneyView);
        GlobalEvent.Dispatch(GlobalEventName.ShowMainMenu);
    }

    void ToHeroHandler(GameObject go)
    {
        if (nowUiType == 1)
        {
            return;
        }
        nowUiType = 1;
        HideAll(2);
        // Both hero-side lists are refreshed, and DoChange(0) lays the hero ring out again without
        // shifting it, which runs the centered item's DoClick once more.
        UpdateList<DKHero>(0);
        UpdateList<DKClothes>(1);
        heroIconScrollViewController.DoChange(0);

        petModeParent.gameObject.SetActive(false);

        toHeroButton.image.color = selectColor;
        toPetButton.image.color = unSelectColor;
    }
    void ToPetHandler(GameObject go)
    {

        if (nowUiType == 2)
        {
            return;
        }
        nowUiType = 2;
        // The hero and clothes lists are hidden before the pet list is refreshed and centered
        // again.
        HideAll(0);
        HideAll(1);
        UpdateList<DKPet>(2);
        petIconScrollViewController.DoChange(0);
        petModeParent.gameObject.SetActive(true);
        toHeroButton.image.color = unSelectColor;
        toPetButton.image.color = selectColor;
    }

    #region 角色界面
    //外部调用，切换不同的Hero
    public void ChangeHero(params object[] arges)
    {
        hero = (DKHero)arges[0];
        // The clothes entry is looked up before the panels are filled, because
        // ChangeColthesBaseInfo and ChangeClothesUnlockInfo read nowClothes.
        nowClothes = Facade.getInstance().GetModule<ClothesController>().getModelById(hero.nowClothesId);

        ////更新服装列表
        DoOutAnimation();
        ChangeClohtesIconList(hero.id, hero.clothesList);
        ChangeHeroBaseInfo();
        ChangeColthesBaseInfo();
        ChangeClothesUnlockInfo();

        // The in-animation waits 0.3 s, the length of the out tween; cancelling first means that
        // quick hero changes leave only the last pending call.
        CancelInvoke("DoInAnimation");
        Invoke("DoInAnimation", 0.3f);
      
    }

    void DoOutAnimation()
    {
        if (nowHeroGameObject != null)
        {
            // Lifts the current model to y 5 with an InBack ease; DoInAnimation then starts the
            // new model at that same height and brings it down with an OutExpo ease.
            nowHeroGameObject.transform.DOLocalMove(new Vector3(0, 5, 0), 0.3f).SetEase(Ease.InBack);
        }
    }

    void DoInAnimation()
    {
       
        nowHeroGameObject = ViewBaseData.getInstance().GetHeroMode(hero.nowClothesId, heroModeParent);
        nowHeroGameObject.SetActive(true);
        if (nowHeroGameObject != null)
        {
            
            nowHeroGameObject.transform.localPosition = new Vector3(0, 5, 0);
            nowHeroGameObject.transform.DOLocalMove(Vector3.zero, 0.3f).SetEase(Ease.OutExpo);
        }
    }

    public void ChangeClothesIcon(params object[] arges)
    {
        HideAllBG(1);
        nowClothes = (DKClothes)arges[0];
        bool isUnlock = nowClothes.isUnlock == 1;
        // The model is fetched by clothes id, the same key DoInAnimation uses with
        // hero.nowClothesId.
        GameObject tempGameObject = ViewBaseData.getInstance().GetHeroMode(nowClothes.id, heroModeParent);
        tempGameObject.SetActive(true);

        ChangeColthesBaseInfo();
        ChangeClothesUnlockInfo();

    }


    // 更新服装列表
    void ChangeClohtesIconList(int heroid, List<int> clothesId)
    {
        List<DKClothes> temp = Facade.getInstance().GetModule<ClothesController>().getModelListByIdList(heroid, clothesId);
        // A null result leaves the previous clothes list in place.
        if (temp != null)
        {
            SetViewList(1, temp);
            UpdateList<DKClothes>(1);
        }
    }

    void ChangeHeroBaseInfo()
    {
        stars.setObject(hero.star);
        heroDescText.text = hero.desc;
        skillDescText.text = "天赋技能：TODO";

    }

    void ChangeColthesBaseInfo()
    {
        clotehsNameText.text = nowClothes.showName;

        // The effect line is hidden when the description is null or empty and is written only
        // otherwise.
        bool isEmpty = nowClothes.desc == null || nowClothes.desc.Length <= 0;
        clothesEffectText.gameObject.SetActive(!isEmpty);
        if (!isEmpty)
        {
            clothesEffectText.text = "时装效果：\n" + nowClothes.desc;
        }
      
    }

    //更新解锁信息
    void ChangeClothesUnlockInfo(params object[] arges)
    {

        // Sets unlockType and the button and price texts for nowClothes. Unlocked clothes give 1
        // when they equal the model's selected clothes id and 2 otherwise, with both price texts
        // hidden. Locked clothes give 4 when they are the hero's default clothes, 5 when they are
        // not but the default is unlocked, and 6 when the default is still locked.
        bool isUnlock = nowClothes.isUnlock == 1;
        unlockPriceText.gameObject.SetActive(!isUnlock); //挂载一个解锁图标
        unlockPrice2Text.gameObject.SetActive(!isUnlock);

        if (isUnlock)
        {
            //是否是一个对装扮完成图片了
            bool isNowSelect = Facade.getInstance().GetModuleModel<RoleController, RoleModel>().NowSelectedHeroClotheId == nowClothes.id;

            if (isNowSelect)
            {
                buttonText.text = "已选用";
                unlockType = 1;
            }
            else
            {
                buttonText.text = "选用";
                unlockType = 2;
            }
        }
        else
        {
            // 没有试玩按钮
            bool isHaveTryPlay = false;
            // Both price texts are switched on here and then narrowed: price2 stays visible only
            // in case 6, where it shows this item's cost while the main price shows the default
            // clothes' cost. For example, a locked non-default item whose default is also locked
            // shows both prices and a prompt to unlock the hero first.
            unlockPriceText.gameObject.SetActive(!isHaveTryPlay); //挂载一个解锁图标
            unlockPrice2Text.gameObject.SetActive(!isHaveTryPlay); //挂载一个解锁图标
            if (isHaveTryPlay)
            {
                unlockType = 3;
                buttonText.text = "试玩";
            }
            else
            {

                buttonText.text = "解锁";
                bool isDefaultNot = nowClothes.id != hero.defaultClothesId;
                unlockPrice2Text.gameObject.SetActive(isDefaultNot);
                if (isDefaultNot == false)
                {

                    unlockType = 4;
                    unlockPriceText.text = GetUnlockShowPriceStr(nowClothes.cost);
                }
                else
                {
                    // The default clothes entry is fetched so that its unlock state and cost can
                    // decide between cases 5 and 6.
                    DKClothes temp = Facade.getInstance().GetModule<ClothesController>().getModelById(hero.defaultClothesId);
                    bool isAllUnlock = temp.isUnlock == 1;
                    unlockPrice2Text.gameObject.SetActive(!isAllUnlock);
                    if (isAllUnlock == true)
                    {
                        unlockType = 5;
                        unlockPriceText.text = GetUnlockShowPriceStr(nowClothes.cost);
                    }
                    else
                    {

                        unlockType = 6;
                        buttonText.text = "请先解锁" + hero.showName;
                        unlockPrice2Text.text = GetUnlockShowPriceStr(nowClothes.cost);
                        unlockPriceText.text = GetUnlockShowPriceStr(temp.cost);

                    }
                }
            }
        }

    }

    string GetUnlockShowPriceStr(DKKeyValue<int, float> cost)
    {
        // Returns null for a missing cost. Otherwise the id type comes from the key's millions
        // digits by integer division, e.g. 3000007 / 1000000 = 3. Clothes and unlisted types give
        // an empty string, UseItem gives the item name, amount and 个, and SMS gives the amount and
        // 元.
        if (cost == null)
        {
            return null;
        }
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        switch ((MyParameter.IdType)(cost.key / 1000000))
        {
            case MyParameter.IdType.Clothes:
                
                break;
            case MyParameter.IdType.UseItem:
                // The item is looked up by the full cost key to get its display name.
                DKUseItem dkUseitem = Facade.getInstance().GetModule<UseItemController>().getUseItemById(cost.key);
                sb.Append(dkUseitem.name + cost.value + "个");
                break;
            case MyParameter.IdType.SMS:
                sb.Append(cost.value + "元");
                break;
            default:
  
                break;

        }

        return sb.ToString();

    }




    //解锁按钮被点击的回调，真正的解锁流程
    void UnlockButtonHandler(GameObject go)
    {

        // Reads the code left by the last unlock-info refresh. Choosing unlocked clothes (2) sets
        // them as the hero object's current clothes and moves to 1, and choosing a pet (8) moves
        // to 7, so a repeat click falls into the already-selected case.
        switch (unlockType)
        {     
            case 1:
                //已经选用
                break;
            case 2:
                //没有选用
                //保存到数据
                hero.nowClothesId = nowClothes.id;
                buttonText.text = "已选用";
                unlockType = 1;
                break;
            case 3:
                //试玩
                break;
            case 4:
                //解锁
                break;
            case 5:
                //门票解锁，使用道具解锁
                break;
            case 6:
                //不要解锁
                break;
            case 7:

                break;
            case 8:
                buttonText.text = "已选用";
                unlockType = 7;
                break;
            case 9:
                break;
            case 10:
                break;
            default:
                break;
        }
    }
    #endregion

    #region 宠物界面

    public void ChangePet(params object[] arges)
    {

        // Returns early on the hero tab, so pet selections that arrive while heroes are shown do
        // not overwrite the shared text fields and unlockType.
        if (nowUiType == 1)
        {
            return;
        }


        nowPet = (DKPet)arges[0];
        // Pet models come from the same lookup as hero models, keyed by the pet id and placed
        // under petModeParent; a null result is skipped.
        GameObject go = ViewBaseData.getInstance().GetHeroMode(nowPet.id, petModeParent);
        if (go != null)
        {
            go.SetActive(true);
        }
        ChangePetBaseInfo();
        ChangePetUnlockInfo();
    }

    void ChangePetBaseInfo()
    {
        // Pets reuse the hero and clothes text fields: the clothes name shows the pet name, and
        // the effect line shows the pet's cooldown and other effects.
        stars.setObject(nowPet.star);
        heroDescText.text = nowPet.desc;
        skillDescText.text = "攻击技能:" + nowPet.skillDesc;
        clotehsNameText.text = nowPet.showName;

        clothesEffectText.gameObject.SetActive(true);
        clothesEffectText.text = "CD：" + nowPet.skillCD + "\n其他效果:\n"+ nowPet.otherEffectDesc;
    }

    void ChangePetUnlockInfo(params object[] arges)
    {

        // Pet codes are 7 when the pet is selected in PetModel, 8 when it is unlocked but not
        // selected, and 10 when it is locked, with its cost shown; the second price text is always
        // hidden for pets.
        bool isUnlock = nowPet.isUnlock == 1;

        unlockPrice2Text.gameObject.SetActive(false);
        unlockPriceText.gameObject.SetActive(!isUnlock);


        if (isUnlock)
        {
            //是否是一个对装扮完成图片了
            bool isNowSelect = Facade.getInstance().GetModuleModel<PetController, PetModel>().NowSelectPetId == nowPet.id;
            if (isNowSelect)
            {
                buttonText.text = "已选用";
                unlockType = 7;
            }
            else
            {
                buttonText.text = "选用";
                unlockType = 8;
            }
        }
        else
        {
            // 没有试玩按钮
            bool isHaveTryPlay = false;
            unlockPriceText.gameObject.SetActive(!isHaveTryPlay); 

            if (isHaveTryPlay)
            {
                unlockType = 9;
                buttonText.text = "试玩宠物";
            }
            else
            {
                unlockType = 10;
                buttonText.text = "解锁宠物";
                unlockPriceText.text = GetUnlockShowPriceStr(nowPet.cost);
            }
        }
    }

    #endregion
}
