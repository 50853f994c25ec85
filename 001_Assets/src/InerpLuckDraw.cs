/*
 * Holds one draw entry: itemId, count, weight and steadCount. The four-argument constructor copies
 * them in that order; the empty one leaves every int at 0.
 */
using UnityEngine;

public class InerpLuckDraw
{
	public int itemId;
	public int count;
	public int weight;//权值
	public int steadCount;

	public InerpLuckDraw()
	{
	}

	public InerpLuckDraw(int _itemId, int _count, int _weight, int _steadCount)
	{
		this.itemId = _itemId;
		this.count = _count;
		this.weight = _weight;
		this.steadCount = _steadCount;
	}
}
