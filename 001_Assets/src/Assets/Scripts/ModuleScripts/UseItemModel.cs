/*
 * Runs the base setup, then fills the model's list with the DKUseItem rows from the Data/UseItem
 * table.
 */
using System.Collections.Generic;
using DKPro;

/// <summary>
/// 道具表（星星、宝石、铃铛、道具、碎片……的 id、名字、图标）
/// </summary>
public class UseItemModel : BaseModel
{
    public UseItemModel()
        : base(typeof(UseItemModel))
    { }

    public override void InitModelData()
    {
        base.InitModelData();
        SetList(SerializeUtil.DeSerializeList<DKUseItem>("Data/UseItem"));
    }
}
