/*
 * Indexes the PetIconPrefab children of this object and gives each the same reset callback, so one
 * icon can return every icon to its base model. Init must run before the lookups. The lookups map
 * a pet id, or the selected pet id saved in PetModel, to that icon's child-order index.
 */
using UnityEngine;

public class My_P_Layout : MonoBehaviour
{
    public delegate void BackToModel();

    PetIconPrefab[] PetIconPrefab;

    public void Init()
    {
        PetIconPrefab = GetComponentsInChildren<PetIconPrefab>();

        for (int i = 0; i < PetIconPrefab.Length; i++)
        {
            // The index is the child order from GetComponentsInChildren, and GetHeroIndexByHeroId
            // returns it.
            PetIconPrefab[i].index = i;
            PetIconPrefab[i].layotCheckBackModel = checkBackModel;
        }
    }


    void checkBackModel()
    {
        for (int i = 0; i < PetIconPrefab.Length; i++)
        {
            PetIconPrefab[i].BackPetModel();
        }
    }

    public int GetNowSelectIndex()
    {
        return GetHeroIndexByHeroId(Facade.getInstance().GetModuleModel<PetController, PetModel>().NowSelectPetId);
    }

    public int GetHeroIndexByHeroId(int petId)
    {
        if (PetIconPrefab != null && PetIconPrefab.Length > 0)
        {
            for (int i = 0; i < PetIconPrefab.Length; i++)
            {
                if (PetIconPrefab[i] != null)
                {
                    if (PetIconPrefab[i].petId == petId)
                    {
                        return PetIconPrefab[i].index;
                    }
                }
            }
        }
        // Reached for an unknown id or before Init has run; logs an error and returns -1 to mean
        // not found.
        Debug.LogError("Error heroId =" + petId);
        return -1;
    }
}
