/*
 * Holds one popup entry's int flags, name, buyTips, two URLs and an array of SaveItemCount values.
 */
using UnityEngine;


public class NewPopIcon
{
	public int popId;
	public int ischarge;
	public int isSmall;
	public string name;
	public string buyTips;
	public string url;
    public string christmasPopUrl;
	public SaveItemCount[] saveItemArray;

	public NewPopIcon()
	{
	}
    
}
