/*
 * Holds one task requirement: a taskId, a count and a SaveItemCount jumpCost, set field by field
 * or through the three-argument constructor.
 */
using UnityEngine;

public class InLerpTask
{
	public int taskId;
	public int count;
	public SaveItemCount jumpCost; //跳转需要花费的金钱(或者补给)

	public InLerpTask()
	{
	}

	public InLerpTask(int _taskId, int _count, SaveItemCount _jumpCost)
	{
		this.taskId = _taskId;
		this.count = _count;
		this.jumpCost = _jumpCost;
	}

}
