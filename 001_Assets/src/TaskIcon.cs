/*
 * Holds one task definition: the once flag, a taskId and desc, set directly or through the
 * constructor.
 */
using UnityEngine;

public class TaskIcon
{
	public int once; //0day 1 once
	public int taskId;
	public string desc;

	public TaskIcon()
	{
	}

	public TaskIcon(int _once, int _taskId, string _desc)
	{
		this.once = _once;
		this.taskId = _taskId;
		this.desc = _desc;
	}

}
