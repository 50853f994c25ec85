/*
 * Holds one hero's id, name, select icon URL and the ids in clothesIdArray.
 */
using UnityEngine;


public class HeroIcon
{
    public int heroId;
    public string name;
    public string uiSelectIconUrl;
    public int[] clothesIdArray;

	public HeroIcon()
	{
	}


}
