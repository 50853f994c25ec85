/*
 * Takes the normal recharge list from RechargeModel at construction and finds DKRecharge entries
 * by id with a linear scan.
 */
using DKPro;
using System.Collections.Generic;
using UnityEngine;

public class RechargeController : BaseController {

    private List<DKRecharge> list = new List<DKRecharge>();

    public RechargeController()
        : base() {
        SetModel<RechargeModel>();
        list = baseModel.GetList<DKRecharge>();
    }

    public DKRecharge getModelById(int id) {
        for (int i = 0; i < list.Count; i++) {
            if (list[i].id == id) {
                return list[i];
            }
        }
        // A missing id logs an error and returns null instead of throwing.
        Debug.LogError("can not find DKRecharge where id = " + id);
        return null;
    }


}
