/*
 * Holds one recharge entry: id, name, int price, a SaveItemCount buyItem, description and
 * background URL.
 */
using UnityEngine;


public class RechargeIcon
{
	public int rechargeId;
	public string name;
	public int price;
	public SaveItemCount buyItem;
	public string buyDesc;
	public string bgUrl;

	public RechargeIcon()
	{
	}

}
