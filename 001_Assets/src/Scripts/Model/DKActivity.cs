/*
 * Data for one activity, filled by ActivityModel; DisPlay logs its fields and, for type 3 only,
 * its prize key and count pairs.
 */
using UnityEngine;
using System.Collections.Generic;
using DKPro;

public class DKActivity : DKObject{

	public int isGetPrize;//0表示没领奖。1表示已经领过了。
	public string name;
	public string platform;
	public string startTime;
	public string endTime;
	public int type;
	public string desc;

	/// <summary>
	/// Prize key and count pairs; ActivityModel fills them only for type 3 activities.
	/// </summary>
	public List<DKKeyValue<int,int>> activityPrize = new List<DKKeyValue<int, int>>();





	public void DisPlay(){
		Debug.Log("id = "+ id +",name="+name+",platform="+platform+",startTime = "+startTime+",endTime = "+endTime+",type="+type+",desc="+desc);
		
		string a = string.Empty;
		if(type == 3){
			for(int i = 0; i <activityPrize.Count;i++){
				a += "  key = "+activityPrize[i].key+",value = "+activityPrize[i].value;
			}
			
			Debug.Log(a);
		}
	}
}
