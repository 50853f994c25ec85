/*
 * Activity list window. On start it rebuilds one ActivityDetailBar per activity in ActivityModel
 * by cloning a hidden template row under the same parent. When a row is clicked, DDD collapses
 * every other row and dispatches the show-detail event with the activity at that row's index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ActivityView : UIBaseWindow {
	public GameObject closeBtn;

    public ActivityDetailBar barModel;



	List<ActivityDetailBar> barList = new List<ActivityDetailBar>();

	/// <summary>
	/// Row ids are list indices set in ShowActivityList, so id picks the matching activity from the
	/// model list; the clicked row is left to toggle itself.
	/// </summary>
	public void DDD(int id){
		foreach(ActivityDetailBar go in barList){
			if(go.id != id){
				go.ShowDesc();
			}
		}
		GlobalEvent.Dispatch(GlobalEventName.ShowActivityDetailView, Facade.getInstance().GetModuleModel<ActivityController,ActivityModel>().GetList<DKActivity>()[id]);
	}

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();

		EventTriggerListener.Get(closeBtn).onClick += CloseEvent;

		ShowActivityList();
    }

	void CloseEvent(GameObject sender)
	{
		DestroyWindow();
	}

	void ShowActivityList()
	{
		// The template stays hidden; only its clones are shown.
		barModel.gameObject.SetActive(false);


		// Removes rows from an earlier build so rows are not duplicated.
		if(barList.Count > 0){
			foreach(ActivityDetailBar go in barList){
				Destroy(go.gameObject);
			}
		}

		barList.Clear();

		List<DKActivity> list = Facade.getInstance().GetModuleModel<ActivityController,ActivityModel>().GetList<DKActivity>();

		int index = 0;
		if(list != null && list.Count > 0){
			foreach(DKActivity go in list){
				ActivityDetailBar ww = GameObject.Instantiate(barModel);
				ww.parentView = this;
				// Ids run 0, 1, 2 in list order, matching the indices DDD reads.
				ww.id = index++;
				ww.transform.SetParent(barModel.transform.parent);
				ww.transform.localPosition = Vector3.zero;
				ww.transform.localScale = Vector3.one;
				ww.titleText.text = go.name;
				ww.saveDesc = go.desc;
                ww.ShowDesc();
				ww.gameObject.SetActive(true);
				barList.Add(ww);
			}
		}
	}
}
