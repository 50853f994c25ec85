/*
 * Extension methods on DKRecharge. Copy merges a server record into the client record and stores
 * the per-good change in deltaGoods. IsGotDeltaGoods reports whether that merge has produced any
 * deltas. BagUI and RechargeNormalUI render the sale badge, the "+N" bonus texts and a promotional
 * description from the merged fields. Both return immediately until deltaGoods is populated, so
 * Copy must run before either has any effect.
 */
using DKPro;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expand DKRecharge
/// 一些扩展工具
/// </summary>
public static class ExpandDKRecharge
{
    public static List<DKRecharge> normalList;
    public static List<DKRecharge> bagList = null;

    //复制一份数据
    public static void Copy(this DKRecharge targetFromClient, DKRecharge sourceFromServer) {

        List<DKKeyValue<int, int>> temp2 = sourceFromServer.goods;

        // A fresh delta list is built on every Copy, pairing client and server goods by index. The
        // client goods list must therefore have at least as many entries as the server's.
        targetFromClient.deltaGoods = new List<DKKeyValue<int, int>>();
        for (int i = 0; i < sourceFromServer.goods.Count; i++){
            DKKeyValue<int, int> td = new DKKeyValue<int, int>();
            td.key = sourceFromServer.goods[i].key;
            td.value = sourceFromServer.goods[i].value - targetFromClient.goods[i].value;
            targetFromClient.deltaGoods.Add(td);
        }

        // Reference assignment: the client record now points at the server's goods list itself.
        targetFromClient.goods = sourceFromServer.goods;
        targetFromClient.discountStr = sourceFromServer.discountStr;
        targetFromClient.Expandstring1 = sourceFromServer.Expandstring1;
        targetFromClient.Expandstring2 = sourceFromServer.Expandstring2;
        targetFromClient.Expandstring3 = sourceFromServer.Expandstring3;
        targetFromClient.Expandstring4 = sourceFromServer.Expandstring4;
        targetFromClient.Expandstring5 = sourceFromServer.Expandstring5;

    }

   
    //此函数修改组件
    //为传过来的参数赋值
    public static void BagUI(this DKRecharge targetFromClient, Sales otherSales, Sales disCountSales, Text saleDesc, params Text[] moreSaleSet) {
        // Without deltas the method returns before touching any component.
        if (!targetFromClient.IsGotDeltaGoods()) {
            return;
        }
        // Both badges are hidden first so that at most one is visible afterwards.
        otherSales.salePic.gameObject.SetActive(false);
        disCountSales.salePic.gameObject.SetActive(false);

        // Expandstring4 selects the badge: "OTHERSALES" shows Expandstring2 and "DISCOUNTSALES"
        // shows discountStr. Any other value leaves both hidden.
        if (targetFromClient.Expandstring4.Equals("OTHERSALES")) {
            string saleDesc2 = targetFromClient.Expandstring2;
            otherSales.saleDesc.text = saleDesc2; 
            otherSales.salePic.gameObject.SetActive(true);

        } else if (targetFromClient.Expandstring4.Equals("DISCOUNTSALES")) {
            disCountSales.saleDesc.text = targetFromClient.discountStr;
            disCountSales.salePic.gameObject.SetActive(true);

        }

        if (moreSaleSet != null) {

            // The loop is bounded by the smaller of the goods count and the text count. Example:
            // three goods and two texts give two iterations. deltaGoods is indexed in step with
            // goods, which matches after Copy.
            int cnt = Mathf.Min(targetFromClient.goods.Count, moreSaleSet.Length);
            for (int i = 0; i < cnt; i++) {
                DKKeyValue<int, int> dt = targetFromClient.deltaGoods[i];
                // Texts whose delta is zero or negative, or that are null, are not touched, so
                // they keep whatever state they had.
                if(moreSaleSet[i] != null && dt.value > 0) {
                    moreSaleSet[i].text = "+" + dt.value + "个";
                    moreSaleSet[i].gameObject.SetActive(true);
                }
                
            }
        }
        if (saleDesc != null) {
            string temp5 = targetFromClient.Expandstring5;
            string temp3 = targetFromClient.Expandstring3;
            // The description is Expandstring5, a carriage return, a tab, then Expandstring3.
            saleDesc.text = temp5 + "\r" +"\t" + temp3;
            saleDesc.gameObject.SetActive(true);
        }
        
    }
   

    //重要函数  判断是否有 向Server发生请求   获取  客服端参数
    public static bool IsGotDeltaGoods(this DKRecharge targetFromClient) {
        // Both a null and an empty delta list count as "no server data yet".
        if (targetFromClient.deltaGoods == null || targetFromClient.deltaGoods.Count == 0) {
            return false;
        }
        return true;
    }

	/// <summary>
	/// Same badge logic as BagUI, but only the first good's delta goes into a single moreSale text,
	/// and saleDesc is used without a null check.
	/// </summary>
	public static void RechargeNormalUI(this DKRecharge targetFromClient, Sales otherSales, Sales disCountSales, Text saleDesc,Text moreSale) {
        if (!targetFromClient.IsGotDeltaGoods()) {
            return;
        }
        otherSales.salePic.gameObject.SetActive(false);
        disCountSales.salePic.gameObject.SetActive(false);
        if (targetFromClient.Expandstring4.Equals("OTHERSALES")) {
            string saleDesc2 = targetFromClient.Expandstring2;
            otherSales.saleDesc.text = saleDesc2;
            otherSales.salePic.gameObject.SetActive(true); 
        } else if (targetFromClient.Expandstring4.Equals("DISCOUNTSALES")) {
            disCountSales.saleDesc.text =  targetFromClient.discountStr;      
            disCountSales.salePic.gameObject.SetActive(true);
        }

        //------增加数量
        if (targetFromClient.deltaGoods[0].value > 0) {
			moreSale.text = "+"+targetFromClient.deltaGoods[0].value +"个" ;
            moreSale.gameObject.SetActive(true);
        }
        //----增加宝石数量  更改最终宣传语 描述
        string temp5 = targetFromClient.Expandstring5;
        string temp3 = targetFromClient.Expandstring3;
        saleDesc.text = temp5 + "\r" +"\t" + temp3;
        saleDesc.gameObject.SetActive(true);
    }
	
}
