/*
 * Holds one throw item's id, name, cdTime, sceneItem mode, gailv, UI URL and desc as public
 * fields.
 */
using UnityEngine;

public class ThrowItemIcon
{
    public int throwItemId;
    public string name;
    public int cdTime;
    public int sceneItem;  //场景物体 -1 用不到 0 std  > 0 可以放到场景里面
    public int gailv;
    public string uiUrl;
    public string desc;

	public ThrowItemIcon()
	{
	}


}
