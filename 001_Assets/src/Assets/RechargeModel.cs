/*
 * On InitModelData, deserializes the normal recharge list from Data/RechargeNormal and stores it
 * with SetList for RechargeController.
 */
using System.Collections.Generic;
using DKPro;


public class RechargeModel : BaseModel {

    public RechargeModel()
        : base(typeof(RechargeModel)) {

    }

    public override void InitModelData() {
        base.InitModelData();
        List<DKRecharge> _list = SerializeUtil.DeSerializeList<DKRecharge>("Data/RechargeNormal");
        SetList<DKRecharge>(_list);
    }

}
