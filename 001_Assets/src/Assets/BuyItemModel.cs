/*
 * On InitModelData, deserializes the DKStore list from the Data/Store resource and stores it with
 * SetList, where BuyItemController reads it.
 */
using System.Collections.Generic;
using DKPro;


public class BuyItemModel : BaseModel {

    public BuyItemModel()
        : base(typeof(BuyItemModel)) {

    }

    public override void InitModelData() {
        base.InitModelData();
        List<DKStore> _list = SerializeUtil.DeSerializeList<DKStore>("Data/Store");
        SetList<DKStore>(_list);
    }

}
