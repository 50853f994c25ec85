/*
 * Pairs each basic item's id, name and two URLs with lifeArray, where each InLerpBasicItem joins
 * an int life to a SaveItemCount cost.
 */
using UnityEngine;

public class InLerpBasicItem
{
	public int life;
	public SaveItemCount cost;

	public InLerpBasicItem()
	{
	}

	public InLerpBasicItem(int _life, SaveItemCount _cost)
	{
		this.life = _life;
		this.cost = _cost;
	}

}

public class BasicItemIcon
{
	public int basicItemId;
	public string name;
	public string uiUrl;
	public string cdUrl;
	public InLerpBasicItem[] lifeArray;

	public BasicItemIcon()
	{
	}

}
