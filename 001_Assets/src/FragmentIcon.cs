/*
 * Holds one fragment's id, name, url and an InLerpHash in lockRole.
 */
using UnityEngine;


public class FragmentIcon
{
	public int fragmentId;
	public string name;
	public InLerpHash lockRole;
	public string url;

	public FragmentIcon()
	{
	}

}
