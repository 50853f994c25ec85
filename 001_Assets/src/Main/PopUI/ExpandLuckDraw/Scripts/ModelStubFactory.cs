/*
 * Turns a parsed ModelStub into typed lists, either int key/value pairs or PriceModel entries,
 * skipping every element whose first value is empty.
 */
using System.Collections.Generic;
using DKPro;

/// <summary>
/// 把 ModelStub 的 "id,数量;id,数量" 元素转成数据对象
/// </summary>
public static class ModelStubFactory
{
    public static void GenerateDKValue(ModelStub stub, out List<DKKeyValue<int, int>> values)
    {
        values = new List<DKKeyValue<int, int>>();
        if (!stub.IsValid)
        {
            return;
        }
        foreach (string[] element in stub.SingleElements)
        {
            if (element[0].Length == 0)
            {
                continue;
            }
            DKKeyValue<int, int> kv = new DKKeyValue<int, int>();
            kv.key = int.Parse(element[0]);
            // A missing count defaults to 1, so "3000002" gives key 3000002 and value 1;
            // non-numeric text makes int.Parse throw.
            kv.value = element.Length > 1 ? int.Parse(element[1]) : 1;
            values.Add(kv);
        }
    }

    /// <summary>
    /// 元素是 "货币 id,价格"
    /// </summary>
    public static void GeneratePriceModel(ModelStub stub, out PriceModel[] priceModels)
    {
        List<PriceModel> prices = new List<PriceModel>();
        if (stub.IsValid)
        {
            foreach (string[] element in stub.SingleElements)
            {
                if (element[0].Length == 0)
                {
                    continue;
                }
                // Unlike GenerateDKValue, the second value is required here: an element without a
                // comma throws IndexOutOfRangeException.
                prices.Add(new PriceModel(int.Parse(element[0]), int.Parse(element[1])));
            }
        }
        // An invalid stub yields an empty array rather than null.
        priceModels = prices.ToArray();
    }
}
