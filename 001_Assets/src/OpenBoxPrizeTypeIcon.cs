/*
 * Has the same shape as OpenBoxPrizeCountIcon but no count: a box type, a prize type and a gailv,
 * set directly or through the three-argument constructor.
 */
using UnityEngine;

using lanrivio;

public class OpenBoxPrizeTypeIcon
{
	public BoxTypeEnum boxType;
	public BoxPrizeType boxPrizeType;
	public int gailv;

	public OpenBoxPrizeTypeIcon()
	{
	}

	public OpenBoxPrizeTypeIcon(BoxTypeEnum _boxType, BoxPrizeType _boxPrizeType, int _gailv)
	{
		this.boxType = _boxType;
		this.boxPrizeType = _boxPrizeType;
		this.gailv = _gailv;
	}

}
