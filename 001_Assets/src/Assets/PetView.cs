/*
 * Scroll view listing pets. On awake it fills list 0 with PetModel's pets and initialises the
 * index view and layout. On start it hooks the buttons, and on enable it scrolls to a pending
 * try-play pet or the current selection. PetIconPrefab.OnSelect calls ChangePet, which records the
 * pet and index and then staggers the updates over a few frames: name and stars, then unlock and
 * button state, then the skill list. ChangePetUnlockInfo sets unlockType, which decides what
 * UnlockHandler does.
 */
using System.Collections.Generic;

using UnityEngine;
using DKPro;
using System.Collections;
using UnityEngine.UI;
using System;

public class PetView : BaseScrollView {

    [Space(30f)]
    public Transform heroParent;
    public RoleView parentRoleView;
    public Text clotehsNameText;
    public MyHpCountView stars;
    public My_P_Layout petLayout;
    public MyIndexView indexView;
    public ChangeImageUtil unlockPriceImage;
    public Text unlockPriceText;
    public Text buttonText;
    public Button unlockButton;
    public Button toSkillButton;
    public Button tryPlayButton;
    /// <summary>
    /// 7 means the pet is selected already, 8 means it is unlocked but not selected, 9 is try play,
    /// and 10 means it is locked.
    /// </summary>
    int unlockType;
    DKPet nowPet;
    int nowIndex;
    Sprite costIconSprite;


    public override void InitWindowOnAwake() {
        base.InitWindowOnAwake();
        List<DKPet> list = Facade.getInstance().GetModuleModel<PetController, PetModel>().GetList<DKPet>();
        SetViewList<DKPet>(0, list);
        UpdateList<DKPet>(0);
        indexView.Init(list.Count);
        petLayout.Init();
    }

    public override void InitWindowOnStart() {
        base.InitWindowOnStart();
        // Handlers are added with +=, so every InitWindowOnStart call adds another subscription.
        EventTriggerListener.Get(unlockButton.gameObject).onClick += UnlockHandler;
        EventTriggerListener.Get(toSkillButton.gameObject).onClick += OpenSkillHandler;
        EventTriggerListener.Get(tryPlayButton.gameObject).onClick += TryPlayHandler;
    }

    public override void InitWindowOnEnable() {
        base.InitWindowOnEnable();
        // A pending try-play pet takes priority and is cleared after use, so the next enable falls
        // back to the current selection.
        if (ViewBaseData.getInstance().nowTryPlayPetId != 0) {
            parent[0].GetComponent<UI_Control_ScrollFlow>().Refresh(petLayout.GetHeroIndexByHeroId(ViewBaseData.getInstance().nowTryPlayPetId));
            ViewBaseData.getInstance().nowTryPlayPetId = 0;
        } else {
            parent[0].GetComponent<UI_Control_ScrollFlow>().Refresh(petLayout.GetNowSelectIndex());
        }
    }

  
    void OpenSkillHandler(GameObject go) {
        GlobalEvent.Dispatch(GlobalEventName.ShowSkillView, new object[] { false, nowPet });
    }

    void ShowNextView() {
        GlobalEvent.Dispatch(GlobalEventName.ShowSkillView, new object[] { false, nowPet });
    }

    public void OpenPet(DKHero hero) {

    }

    public void UpdateUnlockInfo() {
        ChangeTryPlayUI();
    }

    public void ChangePet(params object[] arges) {
        // Selections are ignored unless the parent RoleView is on the PET tab.
        if (parentRoleView.nowUiType != RoleView.ItemType.PET) {
            return;
        }
        nowPet = (DKPet)arges[0];
        // Parsing via ToString accepts either a boxed int or a numeric string.
        nowIndex = int.Parse(arges[1].ToString());
        indexView.setObjectIndex(nowIndex);
        StartCoroutine(ChangePetIenumerable());
    }

    /// <summary>
    /// One frame passes, then 0.03 seconds between steps, so the three updates land on separate
    /// frames.
    /// </summary>
    IEnumerator ChangePetIenumerable() {
        yield return null;
        ChangePetBaseInfo();
        yield return new WaitForSeconds(0.03f);
        ChangePetUnlockInfo();
        yield return new WaitForSeconds(0.03f);
        ChangeSkilListIcon();
        yield return new WaitForSeconds(0.03f);
    }

    public void ChangeSkilListIcon(params object[] arges) {
        List<int> skills = nowPet.skillList;
        // A pet with no skill list hides list 1. If the lookup returns null, the list keeps its
        // previous contents.
        if (skills != null) {
            List <DKSkill> skillList = Facade.getInstance().GetModule<SkillViewController>().getSkillListByIds(skills, true);
            if (skillList != null) {
                SetViewList<DKSkill>(1, skillList);
                UpdateList<DKSkill>(1);
            }
        } else {
            HideAll(1);
        }
    }

    void ChangePetBaseInfo() {
        stars.setObject(nowPet.star);
        clotehsNameText.text = nowPet.showName;
    }

    public void ChangePetUnlockInfo(params object[] arges) {
        // Unlocked pets hide the price image and text.
        bool _isThatUnlockType = nowPet.isUnlock == 1;
        unlockPriceImage.gameObject.SetActive(!_isThatUnlockType);
        unlockPriceText.gameObject.SetActive(!_isThatUnlockType);
        ChangeTryPlayUI();
        
        if (_isThatUnlockType) {
            // Compared with PetModel's NowSelectPetId to tell "selected" from "select".
            bool _isOnUse = Facade.getInstance().GetModuleModel<PetController, PetModel>().NowSelectPetId == nowPet.id;
            if (_isOnUse) {
                buttonText.text = "已选用";
                unlockType = 7;
            } else {
                buttonText.text = "选用";
                unlockType = 8;
            }
        } else {
            // _isCanTryPlay is fixed at false, so this branch always reaches the locked case with
            // unlockType 10.
            bool _isCanTryPlay = false;
            unlockPriceText.gameObject.SetActive(!_isCanTryPlay);
            unlockPriceImage.gameObject.SetActive(!_isCanTryPlay);
            if (_isCanTryPlay) {
                unlockType = 9;
                buttonText.text = "试玩宠物";
            } else {
                unlockType = 10;
                buttonText.text = "解锁宠物";
                // Locked pets show their cost, so cost must be non-null for them.
                unlockPriceText.text = MyMathUtil.GetUnlockShowPriceStr(nowPet.cost);
                unlockPriceImage.ChangeImageByObjectId(nowPet.cost.key);

            }

        }
    }

    void UnlockHandler(GameObject go) {
        switch (unlockType) {
            case 7:
            // The pet is already selected, so the button only closes the role view.
            parentRoleView.OnClose();
            break;
            case 8:
            // The button text and state change before the event is dispatched, so the UI reads
            // "selected" even before the model is updated.
            buttonText.text = "已选用";
            unlockType = 7;
            parentRoleView.DispatchEvent(RoleEventName.SetNowSelectPet, nowPet);
            parentRoleView.OnClose();
            break;
            case 9:
            break;
            case 10:
            // Only requests the unlock by pet id; this handler does not change the button state.
            parentRoleView.DispatchEvent(RoleEventName.UnlockPet, nowPet.id);
            break;
            default:
            break;

        }
    }

    void ChangeTryPlayUI() {
        try {
            if (nowPet == null) {
                return;
            }
            if (tryPlayButton != null) {
                // Try play is offered only when the pet is both untried (isTrial 0) and locked.
                tryPlayButton.gameObject.SetActive(nowPet.isTrial == 0 && nowPet.isUnlock == 0);
            } else {
                Debug.LogError("try play button is null");
            }

        } catch (Exception e) {
            // Errors here are logged and swallowed so the rest of the unlock update continues.
            Debug.LogError(e.StackTrace);
        }
    }

    private void TryPlayHandler(GameObject go) {

    }
}
