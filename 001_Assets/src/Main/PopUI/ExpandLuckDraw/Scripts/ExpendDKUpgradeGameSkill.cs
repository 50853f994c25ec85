/*
 * Extension methods that save, load, price and level up a DKUpgradeGameSkill. Id, Currentlevel and
 * Currentplus are persisted as a stub string under the skill id in EncryptedPlayerPrefs, so id
 * must be set before LoadMe. Upgrading pays a PriceModel chosen by CaculateProperPriceModel,
 * advances Currentplus from PlusValues together with Currentlevel, and then saves.
 */
using UnityEngine;
using DKPro;


public static class ExpandDKUpgradeGameSkill
{
    public static object[] GetValuesTobeSaved(this DKUpgradeGameSkill skill)
    {

        // ModifyMe reads this id, level, plus order back by index, so both methods must change
        // together.
        return new object[] { 
          skill.id,
        skill.Currentlevel,
        skill.Currentplus
        };
    }

    private static void ModifyMe(this DKUpgradeGameSkill skill, object[] o) {
        skill.id = int.Parse(o[0] + string.Empty);
        skill.Currentlevel = int.Parse(o[1] + string.Empty);
        skill.Currentplus = o[2] + string.Empty;



    }

    public static void SaveMe(this DKUpgradeGameSkill skill) {
        EncryptedPlayerPrefs.SetString(skill.id + string.Empty, ModelSaveUtil.GetStubString(skill.GetValuesTobeSaved()));
    }

    public static void LoadMe(this DKUpgradeGameSkill skill) {
        // The key is the id alone, so two skills with the same id overwrite each other's saved
        // data.
        ModelStub linfo = new ModelStub(EncryptedPlayerPrefs.GetString(skill.id.ToString()));

        // Invalid or missing saved data leaves the skill unchanged.
        if(linfo.IsValid)
        {
            //保存修改前的值
            object[] o = skill.GetValuesTobeSaved();
            //把已保存的值放入到的对象数组中
            ModelSaveUtil.Session2ModifyModel(ref o, linfo);
            //修改该对象的值
            skill.ModifyMe(o);
        }
    }
    /**
     *当前等级的升级所需 
     * */
    public static string GetUpGradePriceInXML(this DKUpgradeGameSkill skill) {
        return skill.Prices;
    }

    /***
     * 检测该对象是否可以进行升级
     * */
    public static bool IsModelCanUpGrade(this DKUpgradeGameSkill skill)
    {
        bool candoBoolean = true;

        return candoBoolean && skill.Currentlevel<skill.MaxLevel;
    }

    public static bool IsModelTopGrade(this DKUpgradeGameSkill skill) {
        return skill.Currentlevel == skill.MaxLevel;   
    
    }
    /**
     * 返回该对象当前等级的升级价格对象集*/
    public static PriceModel[] GetUpGradePriceModel(this DKUpgradeGameSkill skill) {
        string currentPrice = GetUpGradePriceInXML(skill);
        ModelStub childStub = new ModelStub(currentPrice);

        PriceModel[] priceModels;
        ModelStubFactory.GeneratePriceModel(childStub, out priceModels);
        return priceModels;
    }
    /**
     * 返回当前最合适的金钱支付方式 */
    public static PriceModel GetProperUpGradePriceModel(this DKUpgradeGameSkill skill)
    {
        PriceModel[] priceModels = skill.GetUpGradePriceModel();
        // 100 is the default key, the same value PayAndUpGradeModel treats as a single-level
        // upgrade.
        PriceModel propPriceModels = CaculateProperPriceModel.GetInstance().CaculateByLevel(priceModels,skill,100);
        return propPriceModels;

    }

    public static PriceModel GetProperUpGradePriceModel(this DKUpgradeGameSkill skill,int OneKeyPriceModel_key)
    {
        PriceModel[] priceModels = skill.GetUpGradePriceModel();
        PriceModel propPriceModels = CaculateProperPriceModel.GetInstance().CaculateByLevel(priceModels, skill, OneKeyPriceModel_key);
        return propPriceModels;

    }

    /**
     * 支付并且升级
     * */
    public static void PayAndUpGradeModel(this DKUpgradeGameSkill skill,PriceModel price) {
        PriceModelRemote priceModel = price;
        priceModel.Pay();
        skill.upGradeAfterPay();

        skill.SaveMe();
    }

    public static void PayAndUpGradeModel(this DKUpgradeGameSkill skill, PriceModel price, int OneKeyPriceModel_key)
    {
        // Key 100 upgrades one level, and key 200 pays once then raises the skill to MaxLevel; any
        // other key neither pays nor upgrades.
        if (OneKeyPriceModel_key == 100)
        {
            skill.PayAndUpGradeModel(price);
        }
        else if (OneKeyPriceModel_key == 200) {
            PriceModelRemote priceModel = price;
            priceModel.Pay();
            while (skill.Currentlevel < skill.MaxLevel) {
                skill.upGradeAfterPay();
            }
            skill.SaveMe();
        }
        
    }

    static void upGradeAfterPay(this DKUpgradeGameSkill skill) {

        // Plus is read before the level rises because GetNextPlusValue indexes by the current
        // level.
        skill.Currentplus = skill.GetNextPlusValue();
        skill.Currentlevel++;
    }
    /**
     * 当前等级应得的plus值 */
    public static string GetNextPlusValue(this DKUpgradeGameSkill skill)
    {
        ModelStub childStub = new ModelStub(skill.PlusValues);
        string[] result = childStub.AllElements;
        // The -1 and +1 cancel, so the index is Currentlevel capped at the list length; at level 1
        // the second element of PlusValues is returned.
        int index = Mathf.Min(skill.Currentlevel-1 + 1, result.Length);
        return result[index];


    }


}
