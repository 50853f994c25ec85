/*
 * Holds one player head's id, image URL and an InLerpHash price, set directly or through the
 * three-argument constructor.
 */
using UnityEngine;


public class PlayerHeadIcon
{
	public int headId;
	public string headUrl;
	public InLerpHash price;

	public PlayerHeadIcon()
	{
	}

	public PlayerHeadIcon(int _id, string url, InLerpHash _price)
	{
		this.headId = _id;
		this.headUrl = url;
		this.price = _price;
	}

}
