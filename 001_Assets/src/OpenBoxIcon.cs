/*
 * Links one BoxTypeEnum value to a box name, a 3D model URL and a UI URL.
 */
using UnityEngine;
using lanrivio;

public class OpenBoxIcon
{
	public BoxTypeEnum boxType;
	public string boxName;
	public string model3Durl;
	public string uiUrl;

	public OpenBoxIcon()
	{
	}

}
