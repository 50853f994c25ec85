/*
 * Holds one bag entry's bagId, price, buyTimes and two URL strings as public fields.
 */
using UnityEngine;


public class BagIcon
{
	public int bagId;
	public int price;
	public int buyTimes;
	public string shopurl;
	public string btnUrl;

	public BagIcon()
	{
	}

}
