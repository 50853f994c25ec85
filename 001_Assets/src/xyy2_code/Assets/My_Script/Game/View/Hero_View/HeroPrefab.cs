/*
 * Numbers the HeroPrefab components found under this object in child order and maps hero ids back
 * to those numbers, so the hero selected in the role model can be turned into a layout position.
 * Init must run first, since the other methods read the array it fills.
 */
using UnityEngine;

public class My_H_Layout : MonoBehaviour {


    HeroPrefab[] heroPrefab;
	// Use this for initialization
	public void Init () {
        heroPrefab = GetComponentsInChildren<HeroPrefab>();
        for (int i = 0; i < heroPrefab.Length; i++)
        {
            heroPrefab[i].index = i;
        }

    }

    public int GetNowSelectIndex()
    {
        return GetHeroIndexByHeroId(Facade.getInstance().GetModuleModel<RoleController, RoleModel>().NowSelectedHeroId);
    }

    public int GetHeroIndexByHeroId(int heroId)
    {
        if (heroPrefab != null && heroPrefab.Length > 0)
        {
            for (int i = 0; i < heroPrefab.Length; i++)
            {
                if(heroPrefab[i] != null && heroPrefab[i].heroId == heroId)
                {
                    return heroPrefab[i].index;
                }
            }
        }
        // Reached when Init has not run, when no child has this heroId, or when a matching child
        // is null; callers get -1 and must check for it before using the result as an index.
        Debug.LogError("Error heroId =" + heroId);
        return -1;
    }


    //设置界面效果是否开启
    public void heroSpecialEffect(bool flag)
    {
        if (heroPrefab != null && heroPrefab.Length > 0)
        {
            for (int i = 0; i < heroPrefab.Length; i++)
            {
                heroPrefab[i].specialEffect(flag);
            }
        }
    }
}
