/*
 * Controls the role window: it binds the view's hero, clothes and pet events to handlers here and
 * in the clothes and pet controllers. It records the selected hero and the clothes of each hero
 * both in memory and in EncryptedPlayerPrefs. Hero lookups scan the list taken from the model when
 * the controller is built.
 */
using System.Collections.Generic;
using UnityEngine;
using DKPro;

public class RoleController : BaseController {

    public RoleController():base(typeof(RoleView), GlobalEventName.ShowRoleView, GlobalEventName.CloseRoleView)
    {
        SetModel<RoleModel>();
        // Replaces the empty list from the field initializer, which runs before this constructor
        // body.
        list = baseModel.GetList<DKHero>();
    }
    List<DKHero> list = new List<DKHero>();
    protected override void OnShow(params object[] args)
    {
        base.OnShow(args);
        view.AddEvent(RoleEventName.SetNowSelectHero, SetNowSelectHero);
        view.AddEvent(RoleEventName.SetModelNowClothesId, SetModelNowClothesId);
        view.AddEvent(RoleEventName.UnlockClothes, Facade.getInstance().GetModule<ClothesController>().CheckUnlockClothes);
        //宠物相关
        view.AddEvent(RoleEventName.SetNowSelectPet, Facade.getInstance().GetModule<PetController>().SetNowSelectPet);
        view.AddEvent(RoleEventName.UnlockPet, Facade.getInstance().GetModule<PetController>().CheckUnlockPet);

    }

    

    public void SetNowSelectHero(params object[] arges)
    {
        DKHero dkModel = (DKHero)arges[0];
        GetModel<RoleModel>().NowSelectedHeroId = dkModel.id;
        GetModel<RoleModel>().NowSelectedHeroClotheId = dkModel.nowClothesId;

        // These are the same keys RoleModel.InitModelData reads back on start.
        EncryptedPlayerPrefs.SetInt("xyy2_Hero_Headxyy2_Hero_NowClothesId", dkModel.nowClothesId);
        EncryptedPlayerPrefs.SetInt("xyy2_Hero_Headxyy2_Hero_NowSelectHeroId", dkModel.id);
    }


    public DKHero getModelById(int id)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if(list[i].id == id)
            {
                return list[i];
            }
        }
        // isHaveModelById goes through here, so a false answer from it also logs this error.
        Debug.LogError("can not find DKHero where id = " + id);
        return null;
    }
    public bool isHaveModelById(int id)
    {
        DKHero temp = getModelById(id);
        if(temp == null)
        {
            return false;
        }
        return true;
    }
    public void SetModelNowClothesId(params object[] arges)
    {
        // Both arguments go through ToString and int.Parse, so boxed ints and numeric strings are
        // accepted and anything else throws a FormatException.
        int heroId = int.Parse(arges[0].ToString());
        int clothesId = int.Parse(arges[1].ToString());
        if (isHaveModelById(heroId))
        {
            getModelById(heroId).nowClothesId = clothesId;
            // The per-hero key is the shared clothes key with the hero id appended, e.g. id 7
            // gives the key ending in NowClothesId7, which keeps it apart from the unsuffixed key
            // for the selected hero.
            EncryptedPlayerPrefs.SetInt("xyy2_Hero_Headxyy2_Hero_NowClothesId" + heroId, clothesId);
        }
    }
}
