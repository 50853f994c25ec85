/*
 * Loads gift bags from Data/RechargeBag. On the first run it stores isShow 1 for every bag, then
 * sets each bag's isShow on every init. Bag 4001001 is shown only while clothes 2000501 is locked;
 * the others read the stored flag, defaulting to shown.
 */
using System.Collections.Generic;
using DKPro;

public class RechargeBagModel : BaseModel {

    public RechargeBagModel()
        : base(typeof(RechargeBagModel)) {

    }

    public override void InitModelData() {
        base.InitModelData();
        List<DKRecharge> _list = SerializeUtil.DeSerializeList<DKRecharge>("Data/RechargeBag");
        if (EncryptedPlayerPrefs.GetInt("FirstBag", 0) == 0) {
            InitPlayerInfoData(_list);
            EncryptedPlayerPrefs.SetInt("FirstBag", 1);
        }
        for (int i = 0; i < _list.Count; i++) {
            if (_list[i].id == 4001001) {
                // Requires ClothesController to be registered with its data loaded, and clothes
                // 2000501 to exist, before this model initialises.
                DKClothes clothes = Facade.getInstance().GetModule<ClothesController>().getModelById(2000501);
                _list[i].isShow = clothes.isUnlock == 1 ? 0 : 1;
            } else {
                // These values are written by RechargeBagController.SetModelIsShow.
                _list[i].isShow = EncryptedPlayerPrefs.GetInt("xyy2_Bag_Headxyy2_Bag_IsShow" + _list[i].id, 1);
            }
        }
        SetList<DKRecharge>(_list);
    }

    private void InitPlayerInfoData(List<DKRecharge> baseList) {
        for (int i = 0; i < baseList.Count; i++) {
            EncryptedPlayerPrefs.SetInt("xyy2_Bag_Headxyy2_Bag_IsShow" + baseList[i].id, 1);
        }
    }

}
