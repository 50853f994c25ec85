/*
 * Holds one buy entry: id, name, desc and two SaveItemCount values, consumeCoin and buyDaoJu.
 */
using UnityEngine;
public class BuyDaoJuIcon
{
	public int buyId;
	public string name;
	public string desc;
	public SaveItemCount consumeCoin;
	public SaveItemCount buyDaoJu;

	public BuyDaoJuIcon()
	{
	}

}
