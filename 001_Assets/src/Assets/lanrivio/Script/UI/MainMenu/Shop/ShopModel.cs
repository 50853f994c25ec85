/// <summary>
/// Shop model that adds no data to what BaseModel initialises.
/// </summary>
public class ShopModel : BaseModel
{
    public ShopModel() : base(typeof(ShopModel)) { }

    public override void InitModelData()
    {
        base.InitModelData();
    }
}
