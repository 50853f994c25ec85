/*
 * Chooses one price model from an array, through a lazily created singleton. CaculateByPriority
 * sorts the array in place by priority, which also reorders the caller's array, and then scans it.
 * CaculateByLevel instead indexes the array by a skill's current level.
 */
using DKPro;
using System;
using System.Collections.Generic;
public class CaculateProperPriceModel
{
    public static CaculateProperPriceModel _instance;

    private static Dictionary<string, int> gk;
    private CaculateProperPriceModel()
    {
    }
    public static CaculateProperPriceModel GetInstance()
    {
        if (_instance == null)
        {
            _instance = new CaculateProperPriceModel();
        }
        return _instance;
    }

    /// <summary>
    /// Sorts ascending by GetPriority(): sort_pm_s tracks the entry at slot i, and any later entry
    /// with a smaller priority is swapped into that slot.
    /// </summary>
    private void SortPriorityofPriceModel(ref PriceModel[] prices)
    {
        for (int i = 0; i < prices.Length; i++)
        {
            PriceModelRemote sort_pm_s = prices[i];
            for (int j = i + 1; j < prices.Length - i; j++)
            {
                PriceModelRemote sort_pm_j = prices[j];
                if (sort_pm_s.GetPriority() > sort_pm_j.GetPriority())
                {
                    sort_pm_s = prices[j];
                    prices[j] = prices[i];
                    prices[i] = sort_pm_s as PriceModel;
                }
            }
        }
    }
    public PriceModel CaculateByPriority(PriceModel[] priceModel)
    {
        SortPriorityofPriceModel(ref priceModel);
        // ANYBYRMB wins outright only when sorting has left it first; an empty array throws here.
        if (priceModel[0] == PriceModel.ANYBYRMB)
        {
            return PriceModel.ANYBYRMB;
        }
        PriceModel pml = null;
        PriceModelPriority maxpore = PriceModelPriority.other;
        // The first entry whose IsWealthUponPrice() is true returns at once. Otherwise the highest
        // priority strictly above other is kept, the earliest winning on ties, and null comes back
        // if none exceeds it.
        foreach (PriceModel pm in priceModel)
        {
            PriceModelRemote pmr = pm as PriceModelRemote;
            if (pmr.IsWealthUponPrice())
            {
                return pm;
            }
            else if (maxpore < pmr.GetPriority())
            {
                maxpore = pmr.GetPriority();
                pml = pm;
            }
        }
        return pml;
    }

    public PriceModel CaculateByLevel(PriceModel[] priceModel, DKObject modelCanLvlUp, int onekeycode)
    {
        PriceModel pmrLU = null;
        Type t = modelCanLvlUp.GetType();
        string typename = t.Name;
        if (onekeycode == 200)
        {
            return priceModel[0];
        }
        // The runtime class name picks the case. A skill's level indexes the array, capped at the
        // end: with three prices, level 1 gives [1] and level 5 gives [2].
        switch (typename)
        {
            case "DKUpgradeGameSkill":
                DKUpgradeGameSkill dkugs = modelCanLvlUp as DKUpgradeGameSkill;
                if (priceModel.Length > dkugs.Currentlevel)
                {
                    pmrLU = priceModel[dkugs.Currentlevel];
                }
                else
                {
                    pmrLU = priceModel[priceModel.Length - 1];
                }
                break;
            default:
                pmrLU = priceModel[0];
                break;


        }
        return pmrLU;
    }
}
