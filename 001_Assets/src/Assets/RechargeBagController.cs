/*
 * Holds the gift-bag DKRecharge list from RechargeBagModel. It looks entries up by id and updates
 * their isShow flag both in memory and in EncryptedPlayerPrefs.
 */
using DKPro;
using System.Collections.Generic;
using UnityEngine;

public class RechargeBagController : BaseController {

    private List<DKRecharge> _list = new List<DKRecharge>();

    public RechargeBagController()
        : base() {
        SetModel<RechargeBagModel>();
        _list = baseModel.GetList<DKRecharge>();
    }

    public bool isHaveById(int id) {
        DKRecharge temp = getModelById(id);
        // Because this goes through getModelById, a missing id also logs an error.
        return temp == null ? false : true;
    }

    public DKRecharge getModelById(int id) {
        for (int i = 0; i < _list.Count; i++) {
            if (_list[i].id == id) {
                return _list[i];
            }
        }
        Debug.LogError("can not find DKRecharge where id = " + id);
        return null;
    }



    /// <summary>
    /// An unknown id only logs, with nothing changed or stored. A known id is stored under the key
    /// that RechargeBagModel reads on its next init.
    /// </summary>
    public void SetModelIsShow(int giftBagId, int isShow) {
        if (isHaveById(giftBagId)) {
            DKRecharge tempModel = getModelById(giftBagId);
            tempModel.isShow = isShow;
            EncryptedPlayerPrefs.SetInt("xyy2_Bag_Headxyy2_Bag_IsShow" + giftBagId, isShow);
        } else {
            Debug.Log("no giftBagId");
        }
        
    }

}
