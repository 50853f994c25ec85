/*
 * Holds clothes data. InLerpHash is a plain pair of int key and value. ClothesIcon gathers a
 * clothes entry's heroId, unlock mode, HP, skill ids, throwItemId, URLs, tip texts and an
 * InLerpHash of unlock conditions. Neither class checks the values it stores.
 */
using UnityEngine;
using lanrivio;

public class InLerpHash
{
	public int key;
	public int value;

	public InLerpHash()
	{
	}

	/// <summary>
	/// Stores both ints as given; the parameterless constructor leaves both at 0.
	/// </summary>
	public InLerpHash(int _key, int _value)
	{
		this.key = _key;
		this.value = _value;
	}

}

public class ClothesIcon
{
	public int clothesId;
	public int heroId;
	public int unlock;//-1 免费 0钻石 1关联钻石的祭贡炸弹 2关联金币的祭贡炸弹 3关联赠送的祭贡炸弹 ....其他以后再加 7男主专属
	public int tryPlay;
	public int HP;
    public int[] skillIdArray;
    public int throwItemId;
	public string name;
	public string clothesUrl;
	public string heroUrl;
	public string model3DUrl;
	public string unLockDefaultClothesTips;//如果是砸蛋的话说明解锁方式。
	public string unLockSelfClothesTips;
	public InLerpHash unLockContionals;
	public int clotheLevel;

	public ClothesIcon()
	{
	}

}
