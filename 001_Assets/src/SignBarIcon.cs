/*
 * Holds one sign bar entry: id, an InLerpHash prize, three description strings and steadCount.
 */
using UnityEngine;


public class SignBarIcon
{
	public int signbarId;
	public InLerpHash prize;
	public string gaiKuoDesc;
	public string xiangXiDesc;
	public string steadDesc;
	public int steadCount;
	public SignBarIcon()
	{
	}

	/// <summary>
	/// The three strings go in the order gaiKuoDesc, xiangXiDesc, steadDesc, so arguments passed in
	/// another order swap the texts without any error.
	/// </summary>
	public SignBarIcon(int _signBarId, InLerpHash _prize, string _gaikuodesc, string _xiagnxidesc, string _steadDesc, int _steadCount)
	{
		this.signbarId = _signBarId;
		this.prize = _prize;
		this.gaiKuoDesc = _gaikuodesc;
		this.xiangXiDesc = _xiagnxidesc;
		this.steadDesc = _steadDesc;
		this.steadCount = _steadCount;
	}
}
