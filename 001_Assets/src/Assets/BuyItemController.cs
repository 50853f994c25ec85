/*
 * Loads the BuyItemModel store list once at construction and finds DKStore entries by id with a
 * linear scan.
 */
using DKPro;
using System.Collections.Generic;
using UnityEngine;

public class BuyItemController : BaseController
{
	
	private List<DKStore> list = new List<DKStore>();
	
	public BuyItemController():base()
	{
		SetModel<BuyItemModel>() ;
		list = baseModel.GetList<DKStore>();
	}
	
	public DKStore getModelById(int id)
	{
		for (int i = 0; i < list.Count; i++) {
			if(list[i].id == id)
			{
				
				return list[i];
			}
		}
		// A missing id logs an error and yields null instead of throwing.
		Debug.LogError("can not find DKStore where id = "+ id);
		return null;
	}


    

}
