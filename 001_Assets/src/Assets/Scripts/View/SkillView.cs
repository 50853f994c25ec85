/*
 * Shows a hero's or pet's name, description, stars, 3D model and skills. The first show argument
 * picks the mode: true expects a DKHero and DKClothes, false expects a DKPet. Skills come from
 * SkillViewController by the entity's skill ids and fill the scroll list, which is hidden when
 * there are none. ClosePop hides the model and text that myOnShow turned on.
 */
using System.Collections.Generic;
using DG.Tweening;
using DKPro;
using UnityEngine;
using UnityEngine.UI;

public class SkillView : BaseScrollView
{
    public DKButton shopButton;
    public DKButton roleButton;
    public DKButton labButton;
    public Text heroNameText;
    public Text heroDescText;
    public MyHpCountView stars;
    public MyHpCountView hps;
    public Transform heroModeParent;
    DKHero nowHero;
    public DKHero NowHero
    {
        get { return nowHero; }
        set { nowHero = value; }
    }

    /// <summary>
    /// Only one drag overlay takes raycasts at a time, the one that matches the mode chosen in
    /// myOnShow.
    /// </summary>
    public Image dragChangeHero;

    public Image dragChangePet;

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
    }

    public void ClosePop()
    {
        disable3DModel();
        disableTextDesc();
    }

    private void ShowNextRoleView() {
        GlobalEvent.Dispatch(GlobalEventName.ShowRoleView);
    }

    private void ShowNextLabView() {
        GlobalEvent.Dispatch(LabViewController.LabViewEnum.ShowLabView);
    }

    private void ShowNextShopView() {
        GlobalEvent.Dispatch(GlobalEventName.ShowShop);
    }

    DKClothes nowClothes;
    DKPet nowPet;
    bool isMoRen = false;
    private bool isHero = false;
    /// <summary>
    /// Runs myOnShow each time the window is enabled, so ShowArgs must be set before enabling.
    /// </summary>
    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        myOnShow();
    }
    public void myOnShow()
    {
        dragChangePet.raycastTarget = false;
        dragChangeHero.raycastTarget = false;
        List<DKSkill> list = null;
        if (this.ShowArgs != null && this.ShowArgs.Length > 0)
        {
            this.isHero = (bool)this.ShowArgs[0];
            if ((bool) this.ShowArgs[0])
            {
                dragChangeHero.raycastTarget = true;
                NowHero = (DKHero) this.ShowArgs[1];
                nowClothes = (DKClothes) this.ShowArgs[2];
                ChangeHeroSkillInfo();
                // Whether the current clothes are the hero's default ones is passed as isMoRen, so
                // non-default clothes add the extra skill in getSkillListByIds.
                list = Facade.getInstance().GetModule<SkillViewController>().getSkillListByIds(NowHero.skillList,
                    nowClothes.id == NowHero.defaultClothesId);
            }
            else
            {
                dragChangePet.raycastTarget = true;
                
                nowPet = (DKPet) this.ShowArgs[1];
                ChangePetSkillInfo();
                // A pet with no skill ids leaves list null, and the code below then hides all
                // entries.
                if (nowPet.skillList != null)
                {
                    list = Facade.getInstance().GetModule<SkillViewController>().getSkillListByIds(nowPet.skillList);
                }

                HDebug.Log("now pet");
            }
        }
        else
        {
            // Returns before touching the scroll list, so entries from an earlier show are left as
            // they were.
            Debug.LogError("showarges is null");
            return;
        }

        if (list != null && list.Count > 0)
        {
            this.SetViewList(0, list);
            this.HideAll(0);
            this.UpdateList(0);
        }
        else
        {
            HideAll(0);
        }
    }

    /// <summary>
    /// 更换英雄的时候
    /// </summary>
    private void ChangeHeroSkillInfo()
    {
        hps.gameObject.SetActive(true);
        heroNameText.alignment = TextAnchor.MiddleLeft;
        heroNameText.text = nowClothes.showName;
        heroDescText.text = NowHero.desc;
        stars.setObject(nowClothes.star);
        hps.setObject(nowClothes.hp);
        // Hero models are scaled 200 and pet models 2.5 under the same parent. The model is kept
        // in _3dModel so that disable3DModel can hide it.
        heroModeParent.localScale = new Vector3(200,200,200);
        GameObject heroMode =  ViewBaseData.getInstance().GetHeroMode(nowClothes.id,heroModeParent, false);
        _3dModel = heroMode;
        heroMode.SetActive(true);
        enableTextDesc();
    }
    /// <summary>
    /// 更换宠物的时候
    /// </summary>
    private void ChangePetSkillInfo()
    {
        heroNameText.text =nowPet.showName;
        heroNameText.alignment = TextAnchor.MiddleCenter;
        heroDescText.text = nowPet.skillDesc;
        stars.setObject(nowPet.star);
        // The hp counter is hidden for pets and shown again in hero mode.
        hps.gameObject.SetActive(false);
        heroModeParent.localScale = new Vector3(2.5f,2.5f,2.5f);
        GameObject heroMode =  ViewBaseData.getInstance().GetHeroMode(nowPet.id,heroModeParent, false);
        _3dModel = heroMode;
        heroMode.SetActive(true);
        enableTextDesc();
    }

    private void enableTextDesc()
    {
        heroNameText.gameObject.SetActive(true);
        heroDescText.gameObject.SetActive(true);
        stars.gameObject.SetActive(true);
    }
    private void disableTextDesc()
    {
        heroNameText.gameObject.SetActive(false);
        heroDescText.gameObject.SetActive(false);
        stars.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Only the most recently shown model is tracked; it is null before the first show.
    /// </summary>
    private void disable3DModel()
    {
        if (_3dModel != null)
        {
            _3dModel.SetActive(false);
        }
    }
    private GameObject _3dModel;
}
