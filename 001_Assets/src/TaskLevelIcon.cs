/*
 * Groups one level's InLerpTask entries. The constructor keeps the passed array itself, not a
 * copy.
 */
using UnityEngine;

public class TaskLevelIcon
{
	public int level;
	public InLerpTask[] taskArray;

	public TaskLevelIcon()
	{
	}

	public TaskLevelIcon(int _level, InLerpTask[] _taskArray)
	{
		this.level = _level;
		this.taskArray = _taskArray;
	}

}
