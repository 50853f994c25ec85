/*
 * Loads the DKPet list from Data/Pet. On the first run it seeds per-pet unlock and trial flags and
 * the selected pet id into EncryptedPlayerPrefs. On every init it reads those flags back into the
 * list, along with the current selection.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DKPro;

public class PetModel : BaseModel
{


    private int nowSelectPetId;

    /// <summary>
    /// The setter only changes the in-memory value; nothing here writes it back to the prefs.
    /// </summary>
    public int NowSelectPetId {
        set { nowSelectPetId = value; }
        get { return nowSelectPetId; }
    }

    public PetModel() : base(typeof(PetModel)) {

    }


    public override void InitModelData()
    {
        base.InitModelData();
        List<DKPet> _list = SerializeUtil.DeSerializeList<DKPet>("Data/Pet");
        // The FirstPet flag makes the seeding run once; later inits only read the stored values.
        if (EncryptedPlayerPrefs.GetInt("FirstPet", 0) == 0) {
            InitPlayerInfoData(_list);
            EncryptedPlayerPrefs.SetInt("FirstPet", 1);
        }
        // Falls back to pet 7000001 when no selection is stored.
        NowSelectPetId = EncryptedPlayerPrefs.GetInt("xyy2_Pet_Headxyy2_Pet_NowSelectPetId", 7000001);
        for (int i = 0; i < _list.Count; i++) {
            _list[i].isUnlock = EncryptedPlayerPrefs.GetInt("xyy2_Pet_Headxyy2_Pet_IsUnlock" + _list[i].id, 0);
            _list[i].isTrial = EncryptedPlayerPrefs.GetInt("xyy2_Pet_Headxyy2_Pet_IsTrial" + _list[i].id, 0);
        }
        SetList<DKPet>(_list);
    }


    private void InitPlayerInfoData(List<DKPet> baseList) {
        for (int i = 0; i < baseList.Count; i++) {
            int isUnlockNum = 0;
            // Pets with no cost are seeded as unlocked.
            if (baseList[i].cost == null) {//免费的
                 isUnlockNum = 1;
            }
            EncryptedPlayerPrefs.SetInt("xyy2_Pet_Headxyy2_Pet_IsUnlock" + baseList[i].id, isUnlockNum);
            // The stored trial flag is the inverse: isDefaultTrial 1 stores 0, and any other value
            // stores 1.
            EncryptedPlayerPrefs.SetInt("xyy2_Pet_Headxyy2_Pet_IsTrial" + baseList[i].id, baseList[i].isDefaultTrial == 1 ? 0 : 1);
        }
        EncryptedPlayerPrefs.SetInt("xyy2_Pet_Headxyy2_Pet_NowSelectPetId", 7000001);
    }

}
