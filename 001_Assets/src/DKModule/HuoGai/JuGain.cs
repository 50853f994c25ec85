/*
 * Parses the player's UU string as a JSON array of activity records into DKActivity objects, then
 * hands the filled list to the base model through SetList during InitModelData. Each record's
 * short keys map to fields. Type 3 records also read their prize pairs and their claimed flag from
 * encrypted prefs. Any parse error skips SetList and is only logged.
 */
using System.Collections.Generic;
using UnityEngine;


using LitJson;
using System;
using DKPro;
public class ActivityModel : BaseModel {

	

	/// <summary>
	/// Filled by SerJson and never cleared here, so each SerJson call appends to what is already in
	/// it.
	/// </summary>
	List<DKActivity> list = new List<DKActivity>();

	public ActivityModel():base(typeof(ActivityModel)){}

	public override void InitModelData ()
	{
		base.InitModelData ();
        try
        { 
        
        SerJson(DKSocialPlayer.PlayerSelf.UU);
        this.SetList(list);
        }
		catch(Exception e)
        {
			Debug.LogError(e.StackTrace);
			Debug.LogError("date <color='green'>UU</color> is Error :" +DKSocialPlayer.PlayerSelf.UU);
		}

	}

	public void SerJson(string data)
	{
		if(string.IsNullOrEmpty(data))
			return ;
		
		JsonData jd = JsonMapper.ToObject(data);
		int count = jd.Count;
	

		for(int i = 0 ; i < count ; i++){
			DKActivity newModel = new DKActivity();
			newModel.id = (int)jd[i]["id"];
			newModel.name = (string)jd[i]["n"];
			newModel.platform = (string)jd[i]["a"];
			string newStartTime = (string)jd[i]["b"];
			// Keeps only the first ten characters and turns every dash into a slash; a shorter
			// string throws, which InitModelData catches and logs.
			newModel.startTime = newStartTime.Substring(0,10).Replace("-","/");
			string newEndTime = (string)jd[i]["c"];
			newModel.endTime =newEndTime.Substring(0,10).Replace("-","/");
			newModel.type = (int)jd[i]["d"];
			newModel.desc = (string)jd[i]["e"];
			if(newModel.type == 3){
				for(int j = 0 ; j < jd[i]["ag"].Count ; j++){
					DKKeyValue<int,int> newPrize = new DKKeyValue<int, int>();
					// Prize key and count arrive as JSON strings, so they are cast to string and
					// parsed; a non-numeric value throws.
					newPrize.key = int.Parse((string)jd[i]["ag"][j]["a"]);
					newPrize.value = int.Parse((string)jd[i]["ag"][j]["b"]);
					newModel.activityPrize.Add(newPrize);
				}
				// The claimed flag is stored per activity id under the same key prefix
				// ActivityController.SetPrizeHaveGet writes 1 to; a missing entry reads as 0,
				// unclaimed.
				newModel.isGetPrize = EncryptedPlayerPrefs.GetInt("xyy2_Activity_Headxyy2_Activity_IsGetPrize"+newModel.id,0);
			}
			list.Add(newModel);
		}
	}

	
}
