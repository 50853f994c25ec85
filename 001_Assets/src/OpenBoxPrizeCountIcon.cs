/*
 * Holds one row keyed by a box type and a prize type, with an int gailv and a count. The
 * constructor copies its four arguments straight into the fields without checks.
 */
using UnityEngine;

using lanrivio;


public class OpenBoxPrizeCountIcon
{
	public BoxTypeEnum boxType;
	public BoxPrizeType boxPrizeType;
	public int gailv;
	public int count;

	public OpenBoxPrizeCountIcon()
	{
	}

	public OpenBoxPrizeCountIcon(BoxTypeEnum _boxType, BoxPrizeType _boxPrizeType, int _gailv, int _count)
	{
		this.boxType = _boxType;
		this.boxPrizeType = _boxPrizeType;
		this.gailv = _gailv;
		this.count = _count;
	}

}
