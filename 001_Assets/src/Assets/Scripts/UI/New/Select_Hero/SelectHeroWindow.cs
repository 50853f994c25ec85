/*
 * Drives the hero and outfit selection panel: a scrolling strip of hero icons, the outfits of the
 * chosen hero, and a detail view of the outfit under consideration. The panel reacts to
 * GameSession events: a hero event rebuilds the outfit list, an outfit event rebuilds the model,
 * skills, level icon, name, HP and try-play button, and a lock event regrays icons and drops
 * try-play marks. GameSession.TempSelectClothesId holds the pending choice. It is copied from
 * CurSelectClothesId on enable and copied back only when the select or try-play button commits it,
 * after which the parent popup is closed. When the lock checks fail, the select button instead
 * starts one of several unlock flows chosen by the outfit's unlock-condition key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DKPro;

public class SelectHeroWindow : MonoBehaviour
{
    public HeroSelectPop parentHeroSelectPop;
    public GameObject selectBtn;
    public GameObject tryPlayBtn;
    public Text unLockText;
    public GameObject diamandIcon;
    public GameObject roleFragmentIcon;
    public Text itemCount;
    public Text heroNameText;
    public Text fragmentCountText;
    public GameObject fragmentTips;
    public Text duandaiText;

    public Transform heroDisplayParent;
    public Transform clothesDisplayParent;
    public Transform skillDisplayParent;
    public Transform hpDisplayParent;
    public Transform levelIconDisplayParent;
    public Transform uiSelectIconDisplayParent;
    public Transform tryPlayTips;

    /// <summary>
    /// Filled once by CreateDisplayUISelectIcon and reused on later enables; ChangeGrayMaterial,
    /// ChangeTryPlayTips and DisplayUISelectIconRedPoint walk it, and they match each icon to game
    /// data through itemId, which they use as a hero id.
    /// </summary>
    public List<Lanrivio_ScrollFlow_Item> uiSelectIconList = new List<Lanrivio_ScrollFlow_Item>();
    /// <summary>
    /// Last outfit and hero ids rebuilt, so that repeated events for the same id skip the rebuild;
    /// both start at 0, so an event carrying id 0 is skipped as well.
    /// </summary>
    int preClothesId;
    int preHeroId;
    /// <summary>
    /// Model currently on display, kept so that its audio can be stopped before the next model
    /// replaces it.
    /// </summary>
    HeroInfo heroInfo;
    /// <summary>
    /// Target outfit of the unlock flow in progress, stored because callBackSuccessed runs later
    /// from a purchase callback and needs it.
    /// </summary>
    int unlockClothesId;

    /// <summary>
    /// Subscribing here and unsubscribing in OnDestroy means the panel keeps reacting to
    /// GameSession events while disabled, for as long as the object exists.
    /// </summary>
    void Awake()
    {
        GameSession.RefreshTempSelectHero += RefreshHeroId;
        GameSession.RefreshTempSelectClotehs += RefreshClothesId;
        GameSession.RefreshLockClothes += ChangeGrayMaterial;
        GameSession.RefreshLockClothes += ChangeTryPlayTips;
    }

    void OnDestroy()
    {
        GameSession.RefreshTempSelectHero -= RefreshHeroId;
        GameSession.RefreshTempSelectClotehs -= RefreshClothesId;
        GameSession.RefreshLockClothes -= ChangeGrayMaterial;
        GameSession.RefreshLockClothes -= ChangeTryPlayTips;

        // Destroys the generated strip icons, level badge, model and HP markers under these
        // containers.
        foreach (Transform child in uiSelectIconDisplayParent)
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in levelIconDisplayParent)
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in heroDisplayParent)
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in hpDisplayParent)
        {

            Destroy(child.gameObject);
        }
    }

    void Start()
    {
        // Handlers are added once in Start, so re-enabling the panel does not add them a second
        // time.
        EventTriggerListener.Get(selectBtn).onClick += SelectEvent;
        EventTriggerListener.Get(tryPlayBtn).onClick += TryPlayEvent;

        preClothesId = 0;
        preHeroId = 0;
    }

    void OnEnable()
    {
        // The pending choice starts from the committed outfit, so it is the committed outfit that
        // TempSelectClothesId holds until the player changes it.
        GameSession.TempSelectClothesId = GameSession.CurSelectClothesId;
        CreateDisplayUISelectIcon();
    }

    void RefreshHeroId(int _heroId)
    {
        // Rebuilding destroys and recreates every outfit icon, so an unchanged hero id returns
        // early.
        if (_heroId == preHeroId)
        {
            return;
        }
        preHeroId = _heroId;
        CreateDisplayClothes(_heroId);
    }

    void RefreshClothesId(int _clotehsId)
    {
        // These three steps run on every event, even for the same outfit id, because lock and
        // red-point state can change while the id stays the same.
        ShowUnLockText(_clotehsId);
        ViewUnLockCondiction(_clotehsId);
        DisplayUISelectIconRedPoint();

        // Everything below rebuilds scene objects, so it runs only when the outfit id differs from
        // the last one handled.
        if (preClothesId == _clotehsId)
        {
            return;
        }
        preClothesId = _clotehsId;

        CreateDisplaySkills(_clotehsId);
        CreateDisplayHero(_clotehsId);
        UnLockClothesConditions(_clotehsId);
        CreateLevelIcon(_clotehsId);
        ShowName(_clotehsId);
        CreateDisplayHP(_clotehsId);
        TryPlayBtnView(_clotehsId);
    }

    void TryPlayBtnView(int _clothesId)
    {
        if (GameSession.IsTryPlayByClothesId(_clothesId) && !GameSession.IsLockClothesById(_clothesId))
        {
            tryPlayBtn.gameObject.SetActive(true);
        }
        else
        {
            tryPlayBtn.gameObject.SetActive(false);
        }
    }

    void ShowName(int _clothesId)
    {
        heroNameText.text = HeroLoader.GetClothesIconByClothesId(_clothesId).name;
    }

    void CreateDisplayHero(int _clotehsId)
    {
        // The previous model's audio is stopped before its object is destroyed below and a new
        // model is made.
        if (heroInfo != null)
        {
            heroInfo.DestoryAudio();
        }
        foreach (Transform child in heroDisplayParent)
        {
            Destroy(child.gameObject);
        }
        // The new model is placed at the container origin, scaled by 350 on each axis and turned
        // 180 degrees about Y before it is shown.
        heroInfo = HeroLoader.CreateUIHeroByClothesId(_clotehsId);
        heroInfo.transform.parent = heroDisplayParent;
        heroInfo.transform.localPosition = Vector3.zero;
        heroInfo.transform.localScale = new Vector3(350f, 350f, 350f);
        heroInfo.transform.localEulerAngles = new Vector3(0, 180f, 0);
        heroInfo.gameObject.SetActive(true);

        // The DKHero data is looked up through the RoleController module by the hero id stored on
        // the outfit entry, then bound to the view before its audio plays.
        DKHero hero = Facade.getInstance().GetModule<RoleController>().getModelById(HeroLoader.GetClothesIconByClothesId(_clotehsId).heroId);
        heroInfo.InitDkHero(hero);
        heroInfo.PlayHeroAudio();
    }

    void CreateDisplayClothes(int _heroId)
    {
        foreach (Transform child in clothesDisplayParent)
        {
            Destroy(child.gameObject);
        }

        // Each outfit icon HeroLoader builds for the hero is reparented with unit scale so it
        // follows the container's layout.
        List<ClothesIconDisplay> clothesList = HeroLoader.CreateClothesListByHeroId(_heroId);
        foreach (var item in clothesList)
        {
            item.transform.SetParent(clothesDisplayParent);
            item.transform.localScale = Vector3.one;
            item.gameObject.SetActive(true);
        }
    }

    void CreateDisplaySkills(int _clothesId)
    { 
        foreach (Transform child in skillDisplayParent)
        {
            Destroy(child.gameObject);
        }

        // Only the first entry whose clothesId matches is used; the break ends the scan there.
        foreach (ClothesIcon item in HeroLoader.clothesIconList)
        {
            if (item.clothesId == _clothesId)
            {
                // Each skill gets a 90 by 90 layout element and a SkillTips component carrying its
                // id and description, so the row lays out evenly and each icon can show its tip.
                // For an outfit with two skill ids and a non-zero throw item id, three icons
                // result.
                foreach (int skillId in item.skillIdArray)
                {
                    var prefab = HeroLoader.RectClotheSkillIconByClotheSkillId(skillId);
                    var layoutElement = prefab.gameObject.AddComponent<LayoutElement>();
                    layoutElement.preferredHeight = 90;
                    layoutElement.preferredWidth = 90;
                    var skillTips = prefab.gameObject.AddComponent<SkillTips>();
                    skillTips.skillId = skillId;
                    skillTips.tips = HeroLoader.DescClothesSkillDescByClothesSkillId(skillId);
                    prefab.SetParent(skillDisplayParent);
                    prefab.localPosition = Vector3.zero;
                    prefab.localScale = Vector3.one;
                    prefab.gameObject.SetActive(true);
                }
                break;
            }
        }
        // With a throw item id of 0 no extra icon is added; otherwise one more icon is made in the
        // same format as the skills, using the throw item's own description.
        int throwItemId = HeroLoader.GetClothesIconByClothesId(_clothesId).throwItemId;
        if (throwItemId != 0)
        {
            var prefab = HeroLoader.RectThrowItemIconByThrowItemId(throwItemId);
            var layoutElement = prefab.transform.gameObject.AddComponent<LayoutElement>();
            layoutElement.preferredHeight = 90;
            layoutElement.preferredWidth = 90;
            var skillTips = prefab.gameObject.AddComponent<SkillTips>();
            skillTips.skillId = throwItemId;
            skillTips.tips = HeroLoader.DescThrowItemByThrowItemId(throwItemId);
            prefab.SetParent(skillDisplayParent);
            prefab.localPosition = Vector3.zero;
            prefab.localScale = Vector3.one;
            prefab.gameObject.SetActive(true);
        }
    }

    void CreateDisplayHP(int _clothesId)
    {
        foreach (Transform child in hpDisplayParent)
        {
            Destroy(child.gameObject);
        }

        int temp = HeroLoader.GetClothesIconByClothesId(_clothesId).HP;
        // One HP prefab is created per HP point: HP 3 gives three markers, and zero or a negative
        // value gives none.
        while (temp > 0)
        {
            --temp;
            RectTransform go = Instantiate(Resources.Load<RectTransform>("UIMainMenu/HPPrefab/HPPrefab"));
            go.SetParent(hpDisplayParent);
            go.localPosition = Vector3.zero;
            go.localScale = Vector3.one;
            go.gameObject.SetActive(true);
        }
    }

    void CreateLevelIcon(int _clothesId)
    {
        foreach (Transform child in levelIconDisplayParent)
        {
            Destroy(child.gameObject);
        }

        // The level icon is picked by the outfit's clotheLevel and sized to 190 by 190.
        var prefab = HeroLoader.RectLevelIcon(HeroLoader.GetClothesIconByClothesId(_clothesId).clotheLevel);
        prefab.SetParent(levelIconDisplayParent);
        prefab.sizeDelta = new Vector2(190, 190);
        prefab.localPosition = Vector2.zero;
        prefab.localScale = Vector2.one;
        prefab.gameObject.SetActive(true);
    }

    void CreateDisplayUISelectIcon()
    {
        // Icons are built only on the first enable; later enables just scroll the existing strip
        // to the pending hero.
        if (uiSelectIconList.Count > 0)
        {
            uiSelectIconDisplayParent.GetComponent<Lanrivio_ScrollFlow>().Refresh(GameSession.TempSelectHeroId);
            return;
        }
        List<Lanrivio_ScrollFlow_Item> HeroList = HeroLoader.CreateUISelectHeroIconList();
        foreach (var item in HeroList)
        {
            uiSelectIconList.Add(item);
            item.transform.SetParent(uiSelectIconDisplayParent);
            item.transform.localScale = Vector3.one;
            item.gameObject.SetActive(true);
            // A hero's icon gets a copy of the tryPlayTips template when its save entry has
            // tryPlay equal to 1; only the first matching entry is used.
            foreach (SaveHeroInfo heroInfoItem in XmlSaveGameData.gameData.saveHeroInfoList)
            {
                if (heroInfoItem.tryPlay == 1 && heroInfoItem.heroId == item.itemId)
                {
                    Transform tryPlaytips = Instantiate(tryPlayTips);
                    tryPlaytips.SetParent(item.transform);
                    tryPlaytips.localPosition = Vector3.zero;
                    tryPlaytips.localScale = Vector3.one;
                    tryPlaytips.gameObject.SetActive(true);
                    break;
                }
            }
        }
        // After building, the strip is scrolled to the pending hero, then icon materials and red
        // points are applied; ChangeGrayMaterial does not read the 0 it is passed.
        uiSelectIconDisplayParent.GetComponent<Lanrivio_ScrollFlow>().Refresh(GameSession.TempSelectHeroId);
        ChangeGrayMaterial(0);
        DisplayUISelectIconRedPoint();
    }

    void DisplayUISelectIconRedPoint()
    {
        // Any exception inside the try is swallowed: icons already handled keep their update and
        // the rest stay as they were.
        try
        {
            // Icons with no matching save entry are left unchanged. For a matched icon every child
            // except try-play markers is removed first, then a red point sized to the icon is
            // added when GameSession reports one for that hero, so repeated calls do not stack red
            // points.
            foreach (Lanrivio_ScrollFlow_Item item in uiSelectIconList)
            {
                foreach (var saveHeroInfo in XmlSaveGameData.gameData.saveHeroInfoList)
                {
                    if (saveHeroInfo.heroId == item.itemId)
                    {
                        foreach (Transform child in item.transform)
                        {
                            // Unity names an instantiated copy after its source plus a suffix such
                            // as (Clone), so StartsWith keeps the try-play markers made from the
                            // template.
                            if (child.name.StartsWith(tryPlayTips.name)) continue;
                            Destroy(child.gameObject);
                        }
                        if (GameSession.GetHeroRedPointByHeroId(saveHeroInfo.heroId))
                        {
                            RectTransform itemRedpoint = Instantiate(Resources.Load<RectTransform>("UIMainMenu/PlayerInfo/RedPointForSelectHero"));
                            itemRedpoint.SetParent(item.transform);
                            itemRedpoint.localPosition = Vector3.zero;
                            itemRedpoint.localScale = Vector3.one;
                            itemRedpoint.sizeDelta = item.GetComponent<RectTransform>().sizeDelta;
                            itemRedpoint.gameObject.SetActive(true);
                        }
                        break;
                    }
                }
            }
        }
        catch { }
    }

    void ChangeGrayMaterial(int _clothesId)
    {
        foreach (Lanrivio_ScrollFlow_Item item in uiSelectIconList)
        {
            // The check uses each hero's default outfit: when IsLockClothesById returns true the
            // icon's Image gets no material, otherwise it gets the shared gray material from
            // _setup.
            if (GameSession.IsLockClothesById(HeroLoader.GetDefaultClothesIdByHeroId(item.itemId)))
            {
                item.transform.GetComponent<Image>().material = null;
            }
            else
            {
                item.transform.GetComponent<Image>().material = _setup.GetInstance().grayMaterial;
            }
        }
    }

    void ChangeTryPlayTips(int _clothesId)
    {
        foreach (Lanrivio_ScrollFlow_Item item in uiSelectIconList)
        {
            // An icon whose hero's default outfit is no longer try-play loses all its children,
            // which removes its try-play marker and any red point; the try-play button is hidden
            // if any icon falls in this case.
            if (!GameSession.IsTryPlayByClothesId(HeroLoader.GetDefaultClothesIdByHeroId(item.itemId)))
            {
                foreach (Transform child in item.transform)
                {
                    Destroy(child.gameObject);
                }
                tryPlayBtn.gameObject.SetActive(false);
            }
        }
    }

    void SelectEvent(GameObject sender)
    {
        // The choice is committed only when IsLockClothesById returns true both for the pending
        // outfit and for the outfit GetUnLockClothesId gives for it. Committing saves that
        // outfit's red-point state, sets CurSelectClothesId and closes the parent popup. Any other
        // result starts the unlock flow.
        if (GameSession.IsLockClothesById(GameSession.TempSelectClothesId) && GameSession.IsLockClothesById(HeroLoader.GetUnLockClothesId(GameSession.TempSelectClothesId)))
        {
            GameSession.SaveClothesRedPointByClothesId(GameSession.TempSelectClothesId);
            GameSession.CurSelectClothesId = GameSession.TempSelectClothesId;
            parentHeroSelectPop.DestroyWindow();
        }
        else
        {
            UnLockClothesId();
        }
    }

    void TryPlayEvent(GameObject sender)
    {
        // Commits the pending outfit without lock checks; TryPlayBtnView only shows this button
        // when its own checks pass.
        GameSession.CurSelectClothesId = GameSession.TempSelectClothesId;
        parentHeroSelectPop.DestroyWindow();
    }

    void ShowUnLockText(int _clothesId)
    {
        string text = string.Empty;
        // When both lock checks pass the label shows the fixed select text; otherwise HeroLoader
        // supplies the outfit's unlock tip.
        if (GameSession.IsLockClothesById(_clothesId) && GameSession.IsLockClothesById(HeroLoader.GetUnLockClothesId(GameSession.TempSelectClothesId)))
        {
            text = "选用";
        }
        else
        {
            text = HeroLoader.GetUnLockTips(_clothesId);
        }
        unLockText.text = text;
    }

    void UnLockClothesId()
    {
        // The unlock target comes from GetUnLockClothesId and may differ from the pending outfit;
        // it is kept in the field for the purchase callbacks.
        unlockClothesId = HeroLoader.GetUnLockClothesId(GameSession.TempSelectClothesId);
        foreach (ClothesIcon item in HeroLoader.clothesIconList)
        {
            if (item.clothesId == unlockClothesId)
            {
                // The condition key picks the flow: a diamond purchase priced by value, a
                // two-button alert, an event popup, an UnLockClothesByDuanDai purchase with
                // success and failure callbacks, or a tips popup. A key matching none of these
                // does nothing.
                if (item.unLockContionals.key == 3000002)
                {
                    RechargeAndBuy.UnLockClothesByDiamand(unlockClothesId, item.unLockContionals.value, callBackSuccessed);
                }
                else if (item.unLockContionals.key == 5300001)
                {
                    UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo()
                    {
                        btns = "确定|取消",
                        content = "碎片不足前往开宝箱界面",
                        callback = callBackFragment
                    });
                }
                else if (item.unLockContionals.key == 4001001)
                {
                    UIPopManager.ShowWindow(WindowID.WindowID_NewPopEventSingle, 4001001);
                }
                else if (item.unLockContionals.key == 1111)
                {
                    RechargeAndBuy.UnLockClothesByDuanDai(unlockClothesId, item.unLockContionals.value, callBackSuccessed, callBackFail);
                }
                else if (item.unLockContionals.key == 5300002)
                {
                    UIPopManager.ShowWindow(WindowID.WindowID_TipsPop, new MessageBoxInfo()
                    {
                        content = "请签到解锁"
                    });
                }
                break;
            }
        }
    }

    void callBackFragment(int i, params object[] args)
    {
        // Index 0 is the first of the alert's two buttons and opens the luck draw popup; any other
        // index does nothing here.
        if (i == 0)
        {
            UIPopManager.ShowWindow(WindowID.WindowID_LuckDrawBoxPop);
        }
    }

    void callBackSuccessed()
    {
        // Records the unlock, then makes the unlocked outfit the pending choice.
        GameSession.SaveClothesLock(unlockClothesId);
        GameSession.TempSelectClothesId = unlockClothesId;
    }

    void callBackFail()
    {
        Debug.Log("解锁失败");
    }

    void UnLockClothesConditions(int _clothesId)
    {
        // Every condition widget is hidden first, so only the branch for the current key shows
        // anything; if IsLockClothesById returns true for the outfit, nothing is shown.
        diamandIcon.SetActive(false);
        roleFragmentIcon.SetActive(false);
        itemCount.gameObject.SetActive(false);
        roleFragmentIcon.SetActive(false);
        fragmentTips.SetActive(false);
        duandaiText.gameObject.SetActive(false);
        fragmentCountText.gameObject.SetActive(false);
        if (GameSession.IsLockClothesById(_clothesId))
        {
            return;
        }
        foreach (ClothesIcon item in HeroLoader.clothesIconList)
        {
            if (item.clothesId == _clothesId)
            {
                if (item.unLockContionals.key == 3000002) 
                {
                    diamandIcon.SetActive(true);
                    itemCount.text = item.unLockContionals.value.ToString();
                    itemCount.gameObject.SetActive(true);
                }
                else if (item.unLockContionals.key == 5300001)
                {
                    // The fragment row shows one fragment icon and an owned-over-required count,
                    // such as 12/30 when 12 are held and lockRole.value is 30; old fragment icons
                    // are destroyed first so only one remains.
                    FragmentIcon fragment = HeroLoader.GetFragmentLockCount(item.clothesId);
                    fragmentTips.SetActive(true);
                    roleFragmentIcon.SetActive(true);
                    foreach (Transform child in roleFragmentIcon.transform)
                    {
                        Destroy(child.gameObject);
                    }
                    RectTransform go = HeroLoader.RectFragmentPrefab(fragment.fragmentId);
                    go.parent = roleFragmentIcon.transform;
                    go.localPosition = Vector3.zero;
                    go.localScale = Vector3.one;
                    go.sizeDelta = new Vector2(80, 80);
                    fragmentCountText.text = GameSession.GetItemCount(fragment.fragmentId) + "/" + fragment.lockRole.value;
                    fragmentCountText.gameObject.SetActive(true);
                }
                else if (item.unLockContionals.key == 4001001)
                {
                    duandaiText.text = "购买美羊羊礼包" + HeroLoader.GetBagPrice(4001001) + "元\n<color=#eac100>免费赠送特战队服装</color>";
                    duandaiText.gameObject.SetActive(true);
                }
                else if (item.unLockContionals.key == 1111)
                {
                    // For this key, outfit 2000401 gets the wording with its price on the first
                    // line, while other outfits get just the price in large yellow text.
                    if (item.clothesId == 2000401)
                    {
                        duandaiText.text = item.unLockContionals.value + "元\n<color=#eac100>免费赠送特战队服装</color>";
                    }
                    else
                    {
                        duandaiText.text = "<color=yellow><size=40>" + item.unLockContionals.value + "</size></color> 元";
                    }
                    duandaiText.gameObject.SetActive(true);
                }
                else if (item.unLockContionals.key == 5300002)
                {
                    duandaiText.text = "签到第" + item.unLockContionals.value + "天免费领取" + item.name;
                    duandaiText.gameObject.SetActive(true);
                }
                else if (item.unLockContionals.key == 5323001)
                {
                    // Only outfits 2000503 and 2000403 get new text in this branch.
                    if (item.clothesId == 2000503)
                    {
                        duandaiText.text = "<size=25>购买美羊羊礼包赠送特战队服装</size>";
                    }
                    else if (item.clothesId == 2000403)
                    {
                        duandaiText.text = "购买懒羊羊赠送特战队服装";
                    }
                    duandaiText.gameObject.SetActive(true);
                }
                break;
            }
        }

    }

    void ViewUnLockCondiction(int _clothesId)
    {
        UnLockClothesConditions(_clothesId);
    }
}
