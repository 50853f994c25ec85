/*
 * Deserializes the hero list from Data/Hero and fills it with saved choices. On the first run it
 * seeds each hero's clothes and level keys. It then reads the selected hero and clothes ids, using
 * fixed defaults when they are unset, and each hero's current clothes, falling back to that hero's
 * defaultClothesId.
 */
using System.Collections.Generic;
using DKPro;

public class RoleModel:BaseModel
{
    public RoleModel():base(typeof(RoleModel)){}
    
    //角色当前衣服Id
    private int nowSelectedHeroClotheId;
    public int NowSelectedHeroClotheId
    {
        get { 
            return nowSelectedHeroClotheId;
        }
        set{ 
            nowSelectedHeroClotheId=value; 
        }
    }

    //当前角色Id
    private int nowSelectedHeroId;
    public int NowSelectedHeroId
    {
        get
        {
            return nowSelectedHeroId;
        }
        set
        {
            nowSelectedHeroId = value;
        }
    }

    public override void InitModelData()
    {
         base.InitModelData();
        List<DKHero> baseList = SerializeUtil.DeSerializeList<DKHero>("Data/Hero");
        // FirstRole stays 0 until seeding has run once, so seeding happens only on the first call;
        // it runs before the reads so that they find the seeded values.
        if (EncryptedPlayerPrefs.GetInt("FirstRole",0) == 0)
        {
            InitPlayerInfoData(baseList);
            EncryptedPlayerPrefs.SetInt("FirstRole", 1);
        }
        NowSelectedHeroClotheId = EncryptedPlayerPrefs.GetInt("xyy2_Hero_Headxyy2_Hero_NowClothesId", 2000101);
        NowSelectedHeroId = EncryptedPlayerPrefs.GetInt("xyy2_Hero_Headxyy2_Hero_NowSelectHeroId", 1000001);
        for (int i = 0; i < baseList.Count; i++)
        {
            // Each hero has its own clothes key, the shared key plus the hero id, which
            // RoleController.SetModelNowClothesId also writes.
            baseList[i].nowClothesId = EncryptedPlayerPrefs.GetInt("xyy2_Hero_Headxyy2_Hero_NowClothesId" + baseList[i].id, baseList[i].defaultClothesId);
        }
        SetList<DKHero>(baseList);
    }

    private void InitPlayerInfoData(List<DKPro.DKHero> baseList)
    {
        for (int i = 0; i < baseList.Count; i++)
        {
            EncryptedPlayerPrefs.SetInt("xyy2_Hero_Headxyy2_Hero_NowClothesId" + baseList[i].id, baseList[i].defaultClothesId);
            EncryptedPlayerPrefs.SetInt("xyy2_Hero_Headxyy2_Hero_Level" + baseList[i].id, 0);
        }
        EncryptedPlayerPrefs.SetInt("xyy2_Hero_Headxyy2_Hero_NowClothesId", 2000101);
        EncryptedPlayerPrefs.SetInt("xyy2_Hero_Headxyy2_Hero_NowSelectHeroId", 1000001);
    }
}
